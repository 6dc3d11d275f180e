namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The pause screen over the mirrored display: the pause background image (if it is set and
    /// loads) on the background colour, the title in large type and the information below it.
    /// Fadein shows it and raises its opacity, then raises FinishedFadein once; Fadeout lowers the
    /// opacity and closes it.
    /// </summary>
    public class PauseForm : Form
    {
        /// <summary>
        /// A tool window stays out of the taskbar and Alt+Tab.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x80;
        private const double STEP = 0.1;

        private string _PauseTitle = string.Empty;
        private string _PauseInformation = string.Empty;
        private Image _Image;
        private Timer _Timer;
        private bool _FadingIn;

        public event EventHandler FinishedFadein;

        public PauseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            string fileName = ApplicationSettings.Current.PauseBackgroundImageFileName;
            // An empty name or a missing file leaves _Image null, so only the background colour is
            // painted.
            if (fileName.Length > 0 && System.IO.File.Exists(fileName))
                try
                {
                    // Image.FromFile throws OutOfMemoryException for a file it can't read as an
                    // image. That case is ignored and the colour alone is shown.
                    _Image = Image.FromFile(fileName);
                }
                catch (OutOfMemoryException)
                {
                }
            // A step of 0.1 every 40 ms gives about 10 ticks, roughly 0.4 s per fade.
            _Timer = new Timer { Interval = 40 };
            _Timer.Tick += Timer_Tick;
        }

        public string PauseTitle
        {
            set { _PauseTitle = value ?? string.Empty; Invalidate(); }
        }

        public string PauseInformation
        {
            set { _PauseInformation = value ?? string.Empty; Invalidate(); }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                if (!DesignMode)
                    result.ExStyle |= WS_EX_TOOLWINDOW;
                return result;
            }
        }

        public void Fadein()
        {
            _FadingIn = true;
            // Opacity is set to 0 before Show, so the form never appears at full strength before
            // fading.
            Opacity = 0;
            Show();
            _Timer.Start();
        }

        public void Fadeout()
        {
            // Starts from the current opacity. Called during a fade-in, it reverses direction and
            // FinishedFadein is not raised.
            _FadingIn = false;
            _Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (_FadingIn)
            {
                // The clamp makes the test below reachable even if the sum overshoots 1.
                Opacity = Math.Min(1, Opacity + STEP);
                if (Opacity >= 1)
                {
                    _Timer.Stop();
                    if (FinishedFadein != null)
                        FinishedFadein(this, EventArgs.Empty);
                }
            }
            else
            {
                Opacity = Math.Max(0, Opacity - STEP);
                if (Opacity <= 0)
                {
                    _Timer.Stop();
                    Close();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (_Image != null)
            {
                Size size = Utilities.ShrinkSize(_Image.Size, ClientSize);
                e.Graphics.DrawImage(_Image, (ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2, size.Width, size.Height);
            }
            // Black text on a bright background, white on a dark one.
            Color textColor = BackColor.GetBrightness() > 0.5 ? Color.Black : Color.White;
            using (Brush brush = new SolidBrush(textColor))
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, Math.Max(12, ClientSize.Height / 10), FontStyle.Bold, GraphicsUnit.Pixel))
            using (Font informationFont = new Font(FontFamily.GenericSansSerif, Math.Max(10, ClientSize.Height / 25), GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
            {
                // Text uses the middle 90% of the width, e.g. 1728 px from x = 96 on a 1920-wide
                // form.
                int width = ClientSize.Width * 9 / 10;
                int left = (ClientSize.Width - width) / 2;
                int top = ClientSize.Height / 4;
                SizeF titleSize = e.Graphics.MeasureString(_PauseTitle, titleFont, width, format);
                e.Graphics.DrawString(_PauseTitle, titleFont, brush, new RectangleF(left, top, width, titleSize.Height), format);
                // The information starts half a title line below the title.
                top += (int)titleSize.Height + titleFont.Height / 2;
                e.Graphics.DrawString(_PauseInformation, informationFont, brush, new RectangleF(left, top, width, ClientSize.Height - top), format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Timer.Dispose();
                if (_Image != null)
                {
                    _Image.Dispose();
                    _Image = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
