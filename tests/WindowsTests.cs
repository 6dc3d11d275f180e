using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LORVITRA.UI.Windows;
using LORVITRA.UI.Windows.Forms;
using LORVITRA.Win32;
using LORVITRA.Win32.Interop;
using Xunit;

namespace Tests
{
	public class WindowsTests
	{
		/// <summary>
		/// Runs the message loop on this thread until the time is up or until returns true; the
		/// short sleep keeps the wait from spinning.
		/// </summary>
		internal static void Pump(int milliseconds, Func<bool> until = null)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < milliseconds && (until == null || !until()))
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Runs xdotool and returns what it printed.
		/// </summary>
		internal static string Xdotool(string arguments)
		{
			using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				// Reading all output before WaitForExit keeps a full pipe from blocking the child.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		[Fact]
		public void HotKeyFiresUntilDisposed()
		{
			int pressed = 0;
			HotKey hotKey = new HotKey(Keys.D1, HotKeyModifiers.CONTROL | HotKeyModifiers.ALT);
			hotKey.HotKeyPressed += (sender, e) => pressed++;
			hotKey.Enable();
			Xdotool("key ctrl+alt+1");
			// Waits up to 3 s but stops as soon as the press arrives.
			Pump(3000, () => pressed > 0);
			Assert.Equal(1, pressed);
			// Ctrl without Alt must not match the hot key.
			Xdotool("key ctrl+1");
			Pump(300);
			Assert.Equal(1, pressed);

			hotKey.Dispose();
			Xdotool("key ctrl+alt+1");
			Pump(300);
			Assert.Equal(1, pressed);
		}

		[Fact]
		public void BusyFormShowsAboveAFormAndCloses()
		{
			using (Form owner = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 600, 400) })
			{
				owner.Show();
				Pump(200);
				BusyForm busyForm = new BusyForm();
				busyForm.CentreAboveForm(owner);
				busyForm.Title = "Busy title";
				busyForm.Text = "Busy text";
				busyForm.AllowAbort = false;
				busyForm.Show();
				Form shown = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Busy title");
				Rectangle bounds = (Rectangle)shown.Invoke((Func<Rectangle>)(() => shown.Bounds));
				// The owner spans 100–700 by 100–500, so its centre is (400, 300); 2 pixels either
				// way allow for rounding.
				Assert.InRange(bounds.Left + bounds.Width / 2, 398, 402);
				Assert.InRange(bounds.Top + bounds.Height / 2, 298, 302);
				// The window's controls are read through Invoke, on the thread that owns it.
				Assert.Equal("Busy text", (string)shown.Invoke((Func<string>)(() => shown.Controls.Find("lblWaitMessage", true)[0].Text)));
				Assert.False((bool)shown.Invoke((Func<bool>)(() => shown.Controls.Find("btAbort", true)[0].Visible)));
				busyForm.Close();
				Assert.True(shown.IsDisposed);
				busyForm.Dispose();
			}
		}
	}
}
