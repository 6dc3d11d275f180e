namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Covers the presenter area with a still of it, the current highlight area marked. The user
    /// drags a new area: on release HighlightArea is that rectangle, ReplaceArea is true and the
    /// form closes. Esc closes it with ReplaceArea false: the area stays as it was, and the
    /// highlight that MainForm switched off before the still stays off.
    /// </summary>
    public class QuickHighlightForm : Form
    {
        private const int WS_EX_TOOLWINDOW = 0x80;

        private Bitmap _Image;
        private Rectangle _HighlightArea;
        private bool _ReplaceArea;
        private Point _DragStart;
        private bool _Dragging;
        private Rectangle _NewArea;

        public QuickHighlightForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            KeyPreview = true;
            Cursor = Cursors.Cross;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// The form keeps its own copy, so the caller may dispose its bitmap.
        /// </summary>
        public Bitmap Image
        {
            set
            {
                if (_Image != null)
                    _Image.Dispose();
                _Image = value == null ? null : new Bitmap(value);
                Invalidate();
            }
        }

        /// <summary>
        /// Relative to the form (the presenter area).
        /// </summary>
        public Rectangle HighlightArea
        {
            get { return _HighlightArea; }
            set { _HighlightArea = value; Invalidate(); }
        }

        public bool ReplaceArea
        {
            get { return _ReplaceArea; }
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

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_Image != null)
                e.Graphics.DrawImage(_Image, 0, 0, _Image.Width, _Image.Height);
            using (Pen pen = new Pen(Color.Gold, 3))
            {
                Rectangle area = _Dragging ? _NewArea : _HighlightArea;
                e.Graphics.DrawRectangle(pen, area);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            _Dragging = true;
            _DragStart = e.Location;
            _NewArea = new Rectangle(e.Location, Size.Empty);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_Dragging)
                return;
            _NewArea = Rectangle.FromLTRB(Math.Min(_DragStart.X, e.X), Math.Min(_DragStart.Y, e.Y), Math.Max(_DragStart.X, e.X), Math.Max(_DragStart.Y, e.Y));
            _NewArea.Intersect(ClientRectangle);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_Dragging)
                return;
            OnMouseMove(e);
            _Dragging = false;
            // A click without a drag selects nothing and keeps the form open.
            if (_NewArea.Width > 0 && _NewArea.Height > 0)
            {
                _HighlightArea = _NewArea;
                _ReplaceArea = true;
                Close();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _Image != null)
            {
                _Image.Dispose();
                _Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
