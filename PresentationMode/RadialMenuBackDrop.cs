namespace PresentationMode
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The dark square behind the radial menu; MainForm places it and sets its opacity.
    /// </summary>
    public class RadialMenuBackDrop : Form
    {
        public RadialMenuBackDrop()
        {
            BackColor = Color.Black;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Size = new Size(144, 144);
        }
    }
}
