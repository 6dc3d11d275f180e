namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A 150x150 see-through surface centred on the pointer that draws circles shrinking towards
    /// its centre, then closes itself. A margin is how far the form reaches past the edge of its
    /// display on that side; nothing is drawn there.
    /// </summary>
    public class LocateMouseForm : Form
    {
        private const int WS_EX_TOOLWINDOW = 0x80;
        /// <summary>
        /// 20 steps at 40 ms each run the animation for about 0.8 seconds.
        /// </summary>
        private const int STEPS = 20;

        private Timer _Timer;
        private int _Step;
        private int _LeftMargin;
        private int _RightMargin;
        private int _TopMargin;
        private int _BottomMargin;

        public LocateMouseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Size = new Size(150, 150);
            BackColor = SystemColors.Control;
            TransparencyKey = SystemColors.Control;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            _Timer = new Timer { Interval = 40 };
            _Timer.Tick += delegate {
                _Step++;
                // Closes once step 20 is reached, so steps 0 to 19 are drawn.
                if (_Step >= STEPS)
                {
                    _Timer.Stop();
                    Close();
                }
                else
                {
                    Invalidate();
                }
            };
        }

        public int LeftMargin
        {
            get { return _LeftMargin; }
            set { _LeftMargin = value; }
        }

        public int RightMargin
        {
            get { return _RightMargin; }
            set { _RightMargin = value; }
        }

        public int TopMargin
        {
            get { return _TopMargin; }
            set { _TopMargin = value; }
        }

        public int BottomMargin
        {
            get { return _BottomMargin; }
            set { _BottomMargin = value; }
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

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Started on Shown so the animation begins once the form is visible.
            _Timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing to the transparency key leaves everything but the rings see-through.
            e.Graphics.Clear(BackColor);
            int left = Math.Max(0, LeftMargin);
            int top = Math.Max(0, TopMargin);
            // Negative margins count as zero, so the clip never grows past the form.
            e.Graphics.SetClip(Rectangle.FromLTRB(left, top, Width - Math.Max(0, RightMargin), Height - Math.Max(0, BottomMargin)));
            Point centre = new Point(Width / 2, Height / 2);
            using (Pen pen = new Pen(Color.Red, 4))
            {
                for (int ring = 0; ring < 3; ring++)
                {
                    // Rings sit 20 apart and shrink 3 per step, wrapping back to 70; step 0 gives
                    // 70, 50 and 30, step 5 gives 55, 35 and 15. The radius stays between 1 and
                    // 70, so a ring fits the 150 pixel form.
                    int radius = 70 - (_Step * 3 + ring * 20) % 70;
                    e.Graphics.DrawEllipse(pen, centre.X - radius, centre.Y - radius, radius * 2, radius * 2);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer belongs to no container, so it is disposed here.
            if (disposing)
                _Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
