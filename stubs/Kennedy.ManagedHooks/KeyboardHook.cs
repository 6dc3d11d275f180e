// Stand-in for Kennedy.ManagedHooks (outside code, not served by NuGet): a global keyboard hook
// for X11. It polls the keyboard state of the X server (XQueryKeymap) on a Windows Forms timer,
// so its events arrive on the UI thread like a real low-level hook's; only the members the
// program calls are here.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Kennedy.ManagedHooks
{
	public enum KeyboardEvents
	{
		KeyDown,
		KeyUp,
		SystemKeyDown,
		SystemKeyUp
	}

	public class KeyboardHook : IDisposable
	{
		public delegate void KeyboardEventHandler(KeyboardEvents kEvent, Keys key);

		public event KeyboardEventHandler KeyboardEvent;

		[DllImport("libX11")]
		private static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")]
		private static extern int XCloseDisplay(IntPtr display);
		[DllImport("libX11")]
		private static extern int XQueryKeymap(IntPtr display, byte[] keys);
		[DllImport("libX11")]
		private static extern IntPtr XkbKeycodeToKeysym(IntPtr display, byte keycode, int group, int level);

		private IntPtr _Display = IntPtr.Zero;
		private Timer _Timer;
		private byte[] _Keymap = new byte[32];

		public bool IsHooked
		{
			get { return _Timer != null; }
		}

		public void InstallHook()
		{
			if (_Timer != null)
				return;
			_Display = XOpenDisplay(IntPtr.Zero);
			if (_Display == IntPtr.Zero)
				throw new InvalidOperationException("Unable to open the X display for the keyboard hook");
			XQueryKeymap(_Display, _Keymap);
			_Timer = new Timer();
			_Timer.Interval = 10;
			_Timer.Tick += Poll;
			_Timer.Start();
		}

		public void UninstallHook()
		{
			if (_Timer == null)
				return;
			_Timer.Dispose();
			_Timer = null;
			XCloseDisplay(_Display);
			_Display = IntPtr.Zero;
		}

		public void Dispose()
		{
			UninstallHook();
		}

		private void Poll(object sender, EventArgs e)
		{
			byte[] keymap = new byte[32];
			XQueryKeymap(_Display, keymap);
			byte[] previous = _Keymap;
			_Keymap = keymap;
			// Keys that changed together are reported as a person presses them: modifiers down
			// first, then the other keys down, the other keys up, and modifiers up last.
			for (int pass = 0; pass < 4; pass++)
			{
				for (int keycode = 8; keycode < 256; keycode++)
				{
					bool wasDown = (previous[keycode / 8] & (1 << (keycode % 8))) != 0;
					bool isDown = (keymap[keycode / 8] & (1 << (keycode % 8))) != 0;
					if (wasDown == isDown || isDown != (pass < 2))
						continue;
					Keys key = ToKeys(XkbKeycodeToKeysym(_Display, (byte)keycode, 0, 0).ToInt64());
					bool modifier = key == Keys.ShiftKey || key == Keys.ControlKey || key == Keys.Alt || key == Keys.LWin || key == Keys.RWin;
					if (key == Keys.None || KeyboardEvent == null || modifier != (pass == 0 || pass == 3))
						continue;
					// Like Windows, keys typed while Alt is held (and Alt itself) are system keys.
					bool system = key == Keys.Alt || IsAltDown(keymap);
					KeyboardEvent(isDown ? (system ? KeyboardEvents.SystemKeyDown : KeyboardEvents.KeyDown) : (system ? KeyboardEvents.SystemKeyUp : KeyboardEvents.KeyUp), key);
				}
			}
		}

		private bool IsAltDown(byte[] keymap)
		{
			for (int keycode = 8; keycode < 256; keycode++)
			{
				if ((keymap[keycode / 8] & (1 << (keycode % 8))) != 0 && ToKeys(XkbKeycodeToKeysym(_Display, (byte)keycode, 0, 0).ToInt64()) == Keys.Alt)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The Keys value of an X keysym: modifiers as the program's key display expects them
		/// (Shift as ShiftKey, Ctrl as ControlKey, Alt as Alt, Super as LWin/RWin).
		/// </summary>
		private static Keys ToKeys(long keysym)
		{
			if (keysym >= 'a' && keysym <= 'z') return Keys.A + (int)(keysym - 'a');
			if (keysym >= '0' && keysym <= '9') return Keys.D0 + (int)(keysym - '0');
			if (keysym >= 0xFFBE && keysym <= 0xFFD5) return Keys.F1 + (int)(keysym - 0xFFBE);
			if (keysym >= 0xFFB0 && keysym <= 0xFFB9) return Keys.NumPad0 + (int)(keysym - 0xFFB0);
			switch (keysym)
			{
				case 0xFFE1: case 0xFFE2: return Keys.ShiftKey;
				case 0xFFE3: case 0xFFE4: return Keys.ControlKey;
				case 0xFFE9: case 0xFFEA: case 0xFFE7: case 0xFFE8: case 0xFE03: return Keys.Alt;
				case 0xFFEB: return Keys.LWin;
				case 0xFFEC: return Keys.RWin;
				case 0xFF1B: return Keys.Escape;
				case 0xFF61: return Keys.Snapshot;
				case 0xFF13: return Keys.Pause;
				case 0xFF67: return Keys.Apps;
				case 0xFF0D: return Keys.Return;
				case 0xFF09: return Keys.Tab;
				case 0xFF08: return Keys.Back;
				case 0x0020: return Keys.Space;
				case 0xFF50: return Keys.Home;
				case 0xFF51: return Keys.Left;
				case 0xFF52: return Keys.Up;
				case 0xFF53: return Keys.Right;
				case 0xFF54: return Keys.Down;
				case 0xFF55: return Keys.PageUp;
				case 0xFF56: return Keys.PageDown;
				case 0xFF57: return Keys.End;
				case 0xFF63: return Keys.Insert;
				case 0xFFFF: return Keys.Delete;
			}
			return Keys.None;
		}
	}
}
