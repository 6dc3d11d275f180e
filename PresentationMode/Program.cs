/*
 * Starts the application as a single instance: a named mutex turns away a second launch, then the
 * UI thread is set up and MainForm runs until it closes.
 */
using LORVITRA;
using Microsoft.Win32;
using System;
using System.Threading;
using System.Windows.Forms;


namespace PresentationMode
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            bool isFirstInstance;

            // The mutex is owned from creation and stays held until Application.Run returns, so
            // any later launch gets isFirstInstance false.
            using ( var mutex = new Mutex( true, "PresentationMode.SingleInstance.Mutex", out isFirstInstance ) )
            {
                if ( !isFirstInstance )
                {
                    MessageDialog.Display( "Already running", "PresentationMode is already running. Check your tray icons for it.", MessageBoxIcon.Warning );
                    return;
                }

                Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                // Unhandled exceptions on the Windows Forms UI thread are routed to
                // ExceptionForm.HandleException.
                Application.ThreadException += ( sender, e ) => { ExceptionForm.HandleException( e.Exception ); };
                Application.EnableVisualStyles();
                // This must run before any window is created.
                Application.SetCompatibleTextRenderingDefault( false );

                Application.Run( new MainForm() );
            }
        }
    }
}
