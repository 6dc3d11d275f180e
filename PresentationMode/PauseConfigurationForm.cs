namespace PresentationMode
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the pause screen's title and information text.
    /// </summary>
    public class PauseConfigurationForm : Form
    {
        private TextBox ePauseTitle;
        private TextBox ePauseInformation;

        public PauseConfigurationForm()
        {
            Label lblTitle = new Label { Text = "Title:", Location = new Point(12, 12), AutoSize = true };
            ePauseTitle = new TextBox { Location = new Point(12, 30), Size = new Size(360, 20) };
            Label lblInformation = new Label { Text = "Information:", Location = new Point(12, 60), AutoSize = true };
            ePauseInformation = new TextBox { Location = new Point(12, 78), Size = new Size(360, 120), Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
            Button btOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 210) };
            Button btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 210) };
            Controls.AddRange(new Control[] { lblTitle, ePauseTitle, lblInformation, ePauseInformation, btOK, btCancel });
            // In the multiline box AcceptsReturn makes Enter insert a line break. In the title box
            // Enter triggers OK.
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(384, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // The caller sets Location before showing the form.
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = "Configure pause";
        }

        public string PauseTitle
        {
            get { return ePauseTitle.Text; }
            set { ePauseTitle.Text = value ?? string.Empty; }
        }

        public string PauseInformation
        {
            get { return ePauseInformation.Text; }
            // Existing "\r\n" pairs are first reduced to "\n" so they don't become "\r\r\n". Every
            // "\n" is then made "\r\n", the only break a multiline TextBox shows. The getter
            // returns text with "\r\n".
            set { ePauseInformation.Text = (value ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n"); }
        }
    }
}
