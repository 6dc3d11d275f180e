namespace PresentationMode.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits one KeyboardShortCut: a title above a main-key list (with None) and the Ctrl, Alt,
    /// Shift and Win boxes. Edits change the KeyboardShortCut object the control holds.
    /// </summary>
    public class KeyboardShortCutControl : UserControl
    {
        private Label lblTitle;
        private ComboBox cbMainKey;
        private CheckBox chkControl;
        private CheckBox chkAlt;
        private CheckBox chkShift;
        private CheckBox chkWindows;
        private KeyboardShortCut _KeyboardShortCut = new KeyboardShortCut();
        /// <summary>
        /// Set while UpdateControls writes into the boxes. Each write fires ValueChanged, which
        /// would otherwise copy the boxes not yet updated back into the shortcut and overwrite its
        /// values.
        /// </summary>
        private bool _Updating;

        public KeyboardShortCutControl()
        {
            lblTitle = new Label { Location = new Point(3, 3), AutoSize = true };
            cbMainKey = new ComboBox { Location = new Point(3, 19), Size = new Size(110, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            chkControl = new CheckBox { Location = new Point(125, 21), Size = new Size(50, 17), Text = "Ctrl" };
            chkAlt = new CheckBox { Location = new Point(180, 21), Size = new Size(50, 17), Text = "Alt" };
            chkShift = new CheckBox { Location = new Point(235, 21), Size = new Size(55, 17), Text = "Shift" };
            chkWindows = new CheckBox { Location = new Point(295, 21), Size = new Size(50, 17), Text = "Win" };

            // None comes first, then 48 more: 10 digits, 26 letters and 12 function keys. The
            // loops rely on each range being contiguous in Keys.
            List<Keys> keys = new List<Keys> { Keys.None };
            for (Keys key = Keys.D0; key <= Keys.D9; key++)
                keys.Add(key);
            for (Keys key = Keys.A; key <= Keys.Z; key++)
                keys.Add(key);
            for (Keys key = Keys.F1; key <= Keys.F12; key++)
                keys.Add(key);
            foreach (Keys key in keys)
                cbMainKey.Items.Add(key);

            cbMainKey.SelectedIndexChanged += ValueChanged;
            chkControl.CheckedChanged += ValueChanged;
            chkAlt.CheckedChanged += ValueChanged;
            chkShift.CheckedChanged += ValueChanged;
            chkWindows.CheckedChanged += ValueChanged;

            Controls.AddRange(new Control[] { lblTitle, cbMainKey, chkControl, chkAlt, chkShift, chkWindows });
            Size = new Size(352, 45);
            // ValueChanged unboxes SelectedItem, so an item must be selected before the user can
            // tick a box. UpdateControls always selects one.
            UpdateControls();
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Setting null clears the editor to no hotkey.
        /// </summary>
        public KeyboardShortCut KeyboardShortCut
        {
            get { return _KeyboardShortCut; }
            set
            {
                // The object is stored, not copied, so edits in the control change the caller's
                // instance.
                _KeyboardShortCut = value ?? new KeyboardShortCut();
                UpdateControls();
            }
        }

        private void UpdateControls()
        {
            _Updating = true;
            // A key outside the list is appended so it can be selected and shown. The Contains
            // check keeps repeated assignments from adding duplicates.
            if (!cbMainKey.Items.Contains(_KeyboardShortCut.MainKey))
                cbMainKey.Items.Add(_KeyboardShortCut.MainKey);
            cbMainKey.SelectedItem = _KeyboardShortCut.MainKey;
            chkControl.Checked = _KeyboardShortCut.Control;
            chkAlt.Checked = _KeyboardShortCut.Alt;
            chkShift.Checked = _KeyboardShortCut.Shift;
            chkWindows.Checked = _KeyboardShortCut.Windows;
            _Updating = false;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (_Updating)
                return;
            _KeyboardShortCut.MainKey = (Keys)cbMainKey.SelectedItem;
            _KeyboardShortCut.Control = chkControl.Checked;
            _KeyboardShortCut.Alt = chkAlt.Checked;
            _KeyboardShortCut.Shift = chkShift.Checked;
            _KeyboardShortCut.Windows = chkWindows.Checked;
        }
    }
}
