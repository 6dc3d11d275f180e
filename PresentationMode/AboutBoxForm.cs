namespace PresentationMode
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The program's name, version and copyright, read from the assembly.
    /// </summary>
    public class AboutBoxForm : Form
    {
        public AboutBoxForm()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string product = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            string copyright = ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            Label lblProduct = new Label { Text = product, Location = new Point(12, 12), AutoSize = true, Font = new Font(Font.FontFamily, 14, FontStyle.Bold) };
            Label lblVersion = new Label { Text = "Version " + assembly.GetName().Version, Location = new Point(12, 46), AutoSize = true };
            Label lblCopyright = new Label { Text = copyright, Location = new Point(12, 68), AutoSize = true };
            Button btOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(217, 100) };
            Controls.AddRange(new Control[] { lblProduct, lblVersion, lblCopyright, btOK });
            AcceptButton = btOK;
            // OK is both accept and cancel button, so Enter and Escape both close with
            // DialogResult.OK.
            CancelButton = btOK;
            ClientSize = new Size(304, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Location is not set here, so the caller must place the box before showing it.
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = "About " + product;
        }
    }
}
