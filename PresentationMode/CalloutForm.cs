namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A text bubble on the presenter's display with a pointer at its top or bottom left. The user
    /// edits its text, drags it by its border, and from its context menu flips the pointer, hides
    /// it from (or shows it on) the mirrored display, or closes it. Snapshot is how it looks, which
    /// MainForm paints onto the mirror.
    /// </summary>
    public class CalloutForm : Form
    {
        /// <summary>
        /// Win32 extended style that keeps the callout off the taskbar and out of Alt+Tab.
        /// CreateParams adds it outside design mode.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x80;
        /// <summary>
        /// Height of the pointer strip. The client area is the 200 x 80 bubble plus this strip, 200
        /// x 96 in all.
        /// </summary>
        private const int POINTER = 16;
        private static readonly Size BUBBLE = new Size(200, 80);

        private TextBox eText;
        private ToolStripMenuItem miPointOnTop;
        private ToolStripMenuItem miVisible;
        private bool _PointOnTop;
        private bool _Visible = true;
        private Bitmap _Snapshot;
        private Point _DragStart;
        private bool _Dragging;

        public CalloutForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            // Magenta is also the transparency key, so every pixel painted in it shows through.
            // Magenta drawn inside the bubble would show through too.
            BackColor = Color.Magenta;
            TransparencyKey = Color.Magenta;
            ClientSize = new Size(BUBBLE.Width, BUBBLE.Height + POINTER);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);

            eText = new TextBox { Multiline = true, BorderStyle = BorderStyle.None, BackColor = Color.LightYellow, Text = "Callout" };
            // Any edit drops the cached Snapshot and repaints.
            eText.TextChanged += delegate { Changed(); };
            Controls.Add(eText);

            miPointOnTop = new ToolStripMenuItem("Pointer on top");
            miPointOnTop.Click += delegate { PointOnTop = !_PointOnTop; };
            miVisible = new ToolStripMenuItem("Show on the mirrored display") { Checked = true };
            miVisible.Click += delegate { CalloutVisible = !_Visible; };
            ToolStripMenuItem miClose = new ToolStripMenuItem("Close");
            miClose.Click += delegate { Close(); };
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.AddRange(new ToolStripItem[] { miPointOnTop, miVisible, new ToolStripSeparator(), miClose });
            // Sharing the menu lets a right click on the text open it too.
            eText.ContextMenuStrip = ContextMenuStrip;
            LayoutText();
        }

        /// <summary>
        /// Each get returns a new Callout; X and Y are the form's screen location.
        /// </summary>
        public Callout State
        {
            get { return new Callout { Location = Location, Text = eText.Text, PointOnTop = _PointOnTop, Visible = _Visible }; }
            set
            {
                // Assigning through the setters keeps the menu checks, the text layout and the
                // cached snapshot in step with the new state.
                Location = value.Location;
                eText.Text = value.Text;
                PointOnTop = value.PointOnTop;
                CalloutVisible = value.Visible;
            }
        }

        /// <summary>
        /// How the callout looks now, outside the bubble transparent; null while it is hidden from
        /// the mirrored display. The bitmap belongs to the form.
        /// </summary>
        public Bitmap Snapshot
        {
            get
            {
                // Nothing is built while hidden. Changed has already discarded any cached bitmap
                // when visibility flipped.
                if (!_Visible)
                    return null;
                // Built once per change. Changed disposes it, so callers must not keep it across
                // changes.
                if (_Snapshot == null)
                {
                    _Snapshot = new Bitmap(ClientSize.Width, ClientSize.Height);
                    using (Graphics g = Graphics.FromImage(_Snapshot))
                    {
                        // Transparent, not magenta, so the mirror gets real alpha outside the
                        // bubble rather than the key colour.
                        g.Clear(Color.Transparent);
                        DrawBubble(g);
                        // DrawBubble does not paint the child text box, so its text is drawn here
                        // within its bounds.
                        g.DrawString(eText.Text, eText.Font, Brushes.Black, eText.Bounds);
                    }
                }
                return _Snapshot;
            }
        }

        private bool PointOnTop
        {
            set
            {
                _PointOnTop = value;
                miPointOnTop.Checked = value;
                LayoutText();
                Changed();
            }
        }

        private bool CalloutVisible
        {
            set
            {
                _Visible = value;
                miVisible.Checked = value;
                // Hidden from the audience, the callout stays on the presenter's display, faded.
                Opacity = value ? 1 : 0.5;
                Changed();
            }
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

        private Rectangle BubbleBounds
        {
            // One less than the bubble size because DrawRectangle's pen also covers X+Width and
            // Y+Height. With the pointer on top this is (0, 16, 199, 79), and the bottom edge
            // lands on row 95, the last client row.
            get { return new Rectangle(0, _PointOnTop ? POINTER : 0, BUBBLE.Width - 1, BUBBLE.Height - 1); }
        }

        private void LayoutText()
        {
            eText.Bounds = Rectangle.Inflate(BubbleBounds, -10, -10);
        }

        private void Changed()
        {
            if (_Snapshot != null)
            {
                _Snapshot.Dispose();
                _Snapshot = null;
            }
            Invalidate();
        }

        private void DrawBubble(Graphics g)
        {
            Rectangle bubble = BubbleBounds;
            int tipY = _PointOnTop ? 0 : ClientSize.Height - 1;
            int baseY = _PointOnTop ? bubble.Top : bubble.Bottom;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(bubble);
                // The base spans x 20 to 44 on the bubble edge, and the tip sits at x 24, on row 0
                // or row 95.
                path.AddPolygon(new[] { new Point(20, baseY), new Point(24, tipY), new Point(44, baseY) });
                path.FillMode = FillMode.Winding;
                g.FillPath(Brushes.LightYellow, path);
            }
            g.DrawRectangle(Pens.Black, bubble);
            g.DrawLines(Pens.Black, new[] { new Point(20, baseY), new Point(24, tipY), new Point(44, baseY) });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing to the key colour makes everything outside the bubble see-through on
            // screen.
            e.Graphics.Clear(BackColor);
            DrawBubble(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button drags; the right button opens the menu.
            _Dragging = e.Button == MouseButtons.Left;
            _DragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Dragging)
                Location = new Point(Left + e.X - _DragStart.X, Top + e.Y - _DragStart.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _Dragging = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _Snapshot != null)
            {
                _Snapshot.Dispose();
                _Snapshot = null;
            }
            base.Dispose(disposing);
        }
    }
}
