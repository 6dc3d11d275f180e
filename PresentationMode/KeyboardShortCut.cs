namespace PresentationMode
{
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// A hotkey: a main key with the modifier keys held with it. Keys.None as main key means no
    /// hotkey is assigned.
    /// </summary>
    [XmlType("keyboard_shortcut")]
    public class KeyboardShortCut
    {
        private Keys _MainKey = Keys.None;
        private bool _Shift;
        private bool _Control;
        private bool _Alt;
        private bool _Windows;

        public KeyboardShortCut()
        {
        }

        /// <summary>
        /// Takes the modifiers in the order control, alt, shift, windows, unlike ToString; callers
        /// must match it.
        /// </summary>
        public KeyboardShortCut(Keys mainKey, bool control, bool alt, bool shift, bool windows)
        {
            _MainKey = mainKey;
            _Control = control;
            _Alt = alt;
            _Shift = shift;
            _Windows = windows;
        }

        /// <summary>
        /// Keys is written by enum name, so the attribute holds names rather than numbers.
        /// </summary>
        [XmlAttribute("key")]
        public Keys MainKey
        {
            get { return _MainKey; }
            set { _MainKey = value; }
        }

        [XmlAttribute("shift")]
        public bool Shift
        {
            get { return _Shift; }
            set { _Shift = value; }
        }

        [XmlAttribute("control")]
        public bool Control
        {
            get { return _Control; }
            set { _Control = value; }
        }

        [XmlAttribute("alt")]
        public bool Alt
        {
            get { return _Alt; }
            set { _Alt = value; }
        }

        [XmlAttribute("windows")]
        public bool Windows
        {
            get { return _Windows; }
            set { _Windows = value; }
        }

        public KeyboardShortCut Clone()
        {
            // Shortcuts are mutable, so a copy lets one be edited without changing the original.
            return new KeyboardShortCut(_MainKey, _Control, _Alt, _Shift, _Windows);
        }

        /// <summary>
        /// The modifiers in the key display's order, then the main key, e.g. "Ctrl+Alt+D1".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (_Shift)
                sb.Append("Shift+");
            if (_Control)
                sb.Append("Ctrl+");
            if (_Alt)
                sb.Append("Alt+");
            if (_Windows)
                sb.Append("Win+");
            // With no main key assigned this ends in "None".
            sb.Append(_MainKey.ToString());
            return sb.ToString();
        }
    }
}
