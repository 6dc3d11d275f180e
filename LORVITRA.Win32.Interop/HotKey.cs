using System;
using System.ComponentModel;
using System.Windows.Forms;
using LORVITRA.Win32;
using LORVITRA.Win32.Interop;

namespace LORVITRA.Win32
{
    /// <summary>
    /// The modifier keys of a hot key, with the Win32 MOD_ values
    /// </summary>
    [Flags]
    public enum HotKeyModifiers
    {
        ALT = 0x0001,
        CONTROL = 0x0002,
        SHIFT = 0x0004,
        WIN = 0x0008
    }
}

namespace LORVITRA.UI.Windows
{
    /// <summary>
    /// A system-wide hot key. Enable registers it for a window of its own; HotKeyPressed is raised
    /// on the thread that enabled it whenever the key is pressed, until Dispose.
    /// </summary>
    public class HotKey : IDisposable
    {
        private static int _NextId = 1;

        private Keys _Key;
        private HotKeyModifiers _Modifiers;
        private int _Id;
        private HotKeyWindow _Window;

        public event EventHandler HotKeyPressed;

        public HotKey(Keys key, HotKeyModifiers modifiers)
        {
            _Key = key;
            _Modifiers = modifiers;
            _Id = _NextId++;
        }

        /// <summary>
        /// Throws Win32Exception when the key cannot be registered, for example when another
        /// program holds it.
        /// </summary>
        public void Enable()
        {
            if (_Window != null)
            {
                return;
            }
            _Window = new HotKeyWindow(this);
            if (!User32.RegisterHotKey(_Window.Handle, _Id, (int)_Modifiers, (int)(_Key & Keys.KeyCode)))
            {
                Win32Exception error = new Win32Exception();
                _Window.Dispose();
                _Window = null;
                throw error;
            }
        }

        public void Dispose()
        {
            if (_Window != null)
            {
                User32.UnregisterHotKey(_Window.Handle, _Id);
                _Window.Dispose();
                _Window = null;
            }
        }

        /// <summary>
        /// A hidden control whose window receives WM_HOTKEY. (Mono cannot destroy the handle of a
        /// plain NativeWindow, so a control owns it.)
        /// </summary>
        private class HotKeyWindow : Control
        {
            private HotKey _Owner;

            public HotKeyWindow(HotKey owner)
            {
                _Owner = owner;
                CreateHandle();
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == User32.WM_HOTKEY && m.WParam.ToInt32() == _Owner._Id && _Owner.HotKeyPressed != null)
                {
                    _Owner.HotKeyPressed(_Owner, EventArgs.Empty);
                }
                base.WndProc(ref m);
            }
        }
    }
}
