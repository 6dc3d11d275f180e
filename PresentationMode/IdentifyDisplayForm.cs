namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Covers one screen with its title in large type, so the user sees which display is which. A
    /// click or a key closes it.
    /// </summary>
    public class IdentifyDisplayForm : Form
    {
        private string _Title = string.Empty;

        public IdentifyDisplayForm()
        {
            BackColor = Color.Navy;
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            // KeyPreview lets a key close the form whichever control has focus.
            KeyPreview = true;
            DoubleBuffered = true;
        }

        public string Title
        {
            // Null shows as no title.
            set { _Title = value ?? string.Empty; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The type is an eighth of the client height, at least 12 pixels; 1080 pixels high
            // gives 135.
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(12, ClientSize.Height / 8), FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(_Title, font, brush, ClientRectangle, format);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Close();
        }
    }
}
