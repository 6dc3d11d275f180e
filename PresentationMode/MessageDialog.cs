namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The program's message box: a title, a text whose "\n" break lines, an icon, and OK or
    /// Yes/No buttons.
    /// </summary>
    public class MessageDialog : Form
    {
        private PictureBox pbIcon;
        private Label lblMessage;
        private FlowLayoutPanel paButtons;
        private bool _YesNoDialog;

        public MessageDialog()
        {
            pbIcon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32) };
            lblMessage = new Label { Location = new Point(56, 12) };
            // RightToLeft flow puts the first button added at the right edge and each later one to
            // its left.
            paButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            Controls.AddRange(new Control[] { pbIcon, lblMessage, paButtons });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            // Builds the OK button at once, so a dialog that never sets YesNoDialog still has a
            // way to close.
            UpdateButtons();
        }

        public string MessageText
        {
            set
            {
                // A Label breaks lines only on Environment.NewLine, so each "\n" is converted.
                // Null shows as empty text.
                lblMessage.Text = (value ?? string.Empty).Replace("\n", Environment.NewLine);
                // Wraps at 400 px and lets the height grow, so long lines become several rows
                // rather than a wider dialog.
                Size text = TextRenderer.MeasureText(lblMessage.Text, lblMessage.Font, new Size(400, 0), TextFormatFlags.WordBreak);
                lblMessage.Size = text;
                // The dialog is never narrower than 300. For example, text measured at 200x50
                // gives a width of max(300, 56+200+12) = 300 and a height of max(50, 32) + 24 + 40
                // = 114.
                ClientSize = new Size(Math.Max(300, lblMessage.Left + text.Width + 12), Math.Max(text.Height, pbIcon.Height) + 24 + paButtons.Height);
            }
        }

        public MessageBoxIcon MessageIcon
        {
            set
            {
                switch (value)
                {
                    case MessageBoxIcon.Error:
                        pbIcon.Image = SystemIcons.Error.ToBitmap();
                        break;
                    case MessageBoxIcon.Warning:
                        pbIcon.Image = SystemIcons.Warning.ToBitmap();
                        break;
                    case MessageBoxIcon.Question:
                        pbIcon.Image = SystemIcons.Question.ToBitmap();
                        break;
                    case MessageBoxIcon.Information:
                        pbIcon.Image = SystemIcons.Information.ToBitmap();
                        break;
                    default:
                        pbIcon.Image = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Yes and No buttons instead of OK; ShowDialog then returns Yes or No.
        /// </summary>
        public bool YesNoDialog
        {
            set { _YesNoDialog = value; UpdateButtons(); }
        }

        private void UpdateButtons()
        {
            // Removes the previous set, so switching YesNoDialog never leaves OK and Yes/No
            // showing together.
            paButtons.Controls.Clear();
            if (_YesNoDialog)
            {
                Button btNo = new Button { Text = "&No", DialogResult = DialogResult.No };
                Button btYes = new Button { Text = "&Yes", DialogResult = DialogResult.Yes };
                // No is added first, so it sits rightmost and Yes sits to its left.
                paButtons.Controls.AddRange(new Control[] { btNo, btYes });
                AcceptButton = btYes;
                CancelButton = btNo;
            }
            else
            {
                Button btOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
                paButtons.Controls.Add(btOK);
                AcceptButton = btOK;
                // OK is also the cancel button, so Esc and the close box both give
                // DialogResult.OK.
                CancelButton = btOK;
            }
        }

        private static MessageDialog Create(string title, string text, MessageBoxIcon icon)
        {
            MessageDialog dialog = new MessageDialog();
            dialog.Text = title;
            dialog.MessageText = text;
            dialog.MessageIcon = icon;
            return dialog;
        }

        private static DialogResult ShowCentred(MessageDialog dialog, Rectangle area)
        {
            // Manual keeps the Location set in Load instead of having it replaced by the
            // CenterScreen rule.
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.Load += delegate
            {
                // For example, an area at (0,0) of 1920x1080 and a 300x150 dialog give (810, 465).
                dialog.Location = new Point(area.Left + (area.Width - dialog.Width) / 2, area.Top + (area.Height - dialog.Height) / 2);
            };
            return dialog.ShowDialog();
        }

        public static void Display(string title, string text, MessageBoxIcon icon)
        {
            using (MessageDialog dialog = Create(title, text, icon))
            {
                dialog.ShowDialog();
            }
        }

        public static void Display(IWin32Window owner, string title, string text, MessageBoxIcon icon)
        {
            using (MessageDialog dialog = Create(title, text, icon))
            {
                // CenterParent centres on the owner passed to ShowDialog.
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Shows the message centred on a screen area, e.g. the presenter's display.
        /// </summary>
        public static void Display(Rectangle area, string title, string text, MessageBoxIcon icon)
        {
            using (MessageDialog dialog = Create(title, text, icon))
            {
                ShowCentred(dialog, area);
            }
        }

        /// <summary>
        /// Asks a yes/no question centred on a screen area; Yes gives true.
        /// </summary>
        public static bool Prompt(Rectangle area, string title, string text, MessageBoxIcon icon)
        {
            using (MessageDialog dialog = Create(title, text, icon))
            {
                dialog.YesNoDialog = true;
                return ShowCentred(dialog, area) == DialogResult.Yes;
            }
        }
    }
}
