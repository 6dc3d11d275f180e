namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using LORVITRA.Delegates;

    /// <summary>
    /// Covers the presenter area and shows only a frame round the highlight area; the rest is the
    /// transparency key. Dragging the frame's edges or corners resizes the area, dragging the tab
    /// above it moves the area. Every change raises AreaChanged.
    /// </summary>
    public class HighlightAreaForm : Form
    {
        /// <summary>
        /// Tool windows stay out of the taskbar and the Alt+Tab list; the style is left off in
        /// design mode.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x80;
        private const int FRAME = 8;
        private const int CORNER = 24;
        private const int MINIMUM_SIZE = 20;
        private static readonly Size TAB = new Size(40, 14);

        private Rectangle _Area;
        private Rectangle _DragStartArea;
        private Point _DragStart;
        private AnchorStyles _DragEdges = AnchorStyles.None;
        private bool _DragMove;
        private bool _Dragging;

        public event Procedure<Rectangle> AreaChanged;

        public HighlightAreaForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            KeyPreview = true;
            BackColor = SystemColors.Control;
            // Unpainted pixels match the transparency key, so they are see-through and mouse input
            // there goes to the window below; only the frame and tab take clicks.
            TransparencyKey = SystemColors.Control;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// The highlight area, relative to the form (the presenter area).
        /// </summary>
        public Rectangle Area
        {
            get { return _Area; }
            set
            {
                _Area = value;
                Invalidate();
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

        private Rectangle MoveTab
        {
            // Centred above the frame; an area at (100,100) sized 200x150 gives a tab at (180,78)
            // sized 40x14.
            get { return new Rectangle(_Area.Left + (_Area.Width - TAB.Width) / 2, _Area.Top - FRAME - TAB.Height, TAB.Width, TAB.Height); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle outer = Rectangle.Inflate(_Area, FRAME, FRAME);
            using (Region frame = new Region(outer))
            {
                frame.Exclude(_Area);
                e.Graphics.FillRegion(Brushes.Gold, frame);
            }
            e.Graphics.FillRectangle(Brushes.Gold, MoveTab);
            // One pixel less in width and height keeps the outline inside the filled rectangle.
            e.Graphics.DrawRectangle(Pens.Black, outer.Left, outer.Top, outer.Width - 1, outer.Height - 1);
            e.Graphics.DrawRectangle(Pens.Black, MoveTab.Left, MoveTab.Top, MoveTab.Width - 1, MoveTab.Height - 1);
        }

        /// <summary>
        /// Which edges of the area a point on the frame grabs; None where the frame isn't.
        /// </summary>
        private AnchorStyles EdgesAt(Point point)
        {
            Rectangle outer = Rectangle.Inflate(_Area, FRAME, FRAME);
            if (!outer.Contains(point) || _Area.Contains(point))
                return AnchorStyles.None;
            // A band grabs its own edge, and near a corner the crossing edge as well.
            AnchorStyles edges = AnchorStyles.None;
            if (point.Y < _Area.Top || point.Y >= _Area.Bottom)
            {
                edges |= point.Y < _Area.Top ? AnchorStyles.Top : AnchorStyles.Bottom;
                // Within CORNER pixels of a corner the crossing edge is grabbed too, so one drag
                // resizes both.
                if (point.X < _Area.Left + CORNER)
                    edges |= AnchorStyles.Left;
                else if (point.X >= _Area.Right - CORNER)
                    edges |= AnchorStyles.Right;
            }
            if (point.X < _Area.Left || point.X >= _Area.Right)
            {
                edges |= point.X < _Area.Left ? AnchorStyles.Left : AnchorStyles.Right;
                if (point.Y < _Area.Top + CORNER)
                    edges |= AnchorStyles.Top;
                else if (point.Y >= _Area.Bottom - CORNER)
                    edges |= AnchorStyles.Bottom;
            }
            return edges;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            _DragMove = MoveTab.Contains(e.Location);
            _DragEdges = EdgesAt(e.Location);
            // A press outside the frame and tab starts no drag.
            _Dragging = _DragMove || _DragEdges != AnchorStyles.None;
            _DragStart = e.Location;
            // Moves are measured from this start, not from the last move, so clamping never adds
            // up over a drag.
            _DragStartArea = _Area;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_Dragging)
            {
                AnchorStyles edges = EdgesAt(e.Location);
                if (MoveTab.Contains(e.Location))
                    Cursor = Cursors.SizeAll;
                else if (edges == (AnchorStyles.Left | AnchorStyles.Top) || edges == (AnchorStyles.Right | AnchorStyles.Bottom))
                    Cursor = Cursors.SizeNWSE;
                else if (edges == (AnchorStyles.Right | AnchorStyles.Top) || edges == (AnchorStyles.Left | AnchorStyles.Bottom))
                    Cursor = Cursors.SizeNESW;
                else if (edges == AnchorStyles.Left || edges == AnchorStyles.Right)
                    Cursor = Cursors.SizeWE;
                else if (edges == AnchorStyles.Top || edges == AnchorStyles.Bottom)
                    Cursor = Cursors.SizeNS;
                else
                    Cursor = Cursors.Default;
                return;
            }
            int dx = e.X - _DragStart.X;
            int dy = e.Y - _DragStart.Y;
            int left = _DragStartArea.Left, top = _DragStartArea.Top, right = _DragStartArea.Right, bottom = _DragStartArea.Bottom;
            if (_DragMove)
            {
                // Clamps the offset so the area stays inside the client; with Left 10 a dx of -30
                // becomes -10.
                dx = Math.Max(-left, Math.Min(dx, ClientSize.Width - right));
                dy = Math.Max(-top, Math.Min(dy, ClientSize.Height - bottom));
                left += dx; right += dx; top += dy; bottom += dy;
            }
            // The tab lies outside the frame, so a move never also resizes; edges keep
            // MINIMUM_SIZE and stay inside the client.
            if ((_DragEdges & AnchorStyles.Left) != 0)
                left = Math.Max(0, Math.Min(left + dx, right - MINIMUM_SIZE));
            if ((_DragEdges & AnchorStyles.Right) != 0)
                right = Math.Min(ClientSize.Width, Math.Max(right + dx, left + MINIMUM_SIZE));
            if ((_DragEdges & AnchorStyles.Top) != 0)
                top = Math.Max(0, Math.Min(top + dy, bottom - MINIMUM_SIZE));
            if ((_DragEdges & AnchorStyles.Bottom) != 0)
                bottom = Math.Min(ClientSize.Height, Math.Max(bottom + dy, top + MINIMUM_SIZE));
            Rectangle area = Rectangle.FromLTRB(left, top, right, bottom);
            // AreaChanged fires only when the area actually changes.
            if (area != _Area)
            {
                Area = area;
                if (AreaChanged != null)
                    AreaChanged(area);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _Dragging = false;
        }
    }
}
