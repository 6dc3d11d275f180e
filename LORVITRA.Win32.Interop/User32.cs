using System;
using System.Runtime.InteropServices;

namespace LORVITRA.Win32.Interop
{
    /// <summary>
    /// Calls into user32.dll
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// Actions for SystemParametersInfo: whether font smoothing is on, and which type.
        /// FE_FONTSMOOTHINGCLEARTYPE is the ClearType result.
        /// </summary>
        public const int SPI_GETFONTSMOOTHING = 0x004A;
        public const int SPI_GETFONTSMOOTHINGTYPE = 0x200A;
        public const int FE_FONTSMOOTHINGCLEARTYPE = 0x0002;
        public const int CURSOR_SHOWING = 0x00000001;
        /// <summary>
        /// Posted to the window passed to RegisterHotKey, with the hot key id in wParam.
        /// </summary>
        public const int WM_HOTKEY = 0x0312;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int processId);

        /// <summary>
        /// The get actions write their result into value, hence ref int.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SystemParametersInfo(int action, int param, ref int value, int winIni);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetCursorInfo(out CURSORINFO pci);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, int virtualKey);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
