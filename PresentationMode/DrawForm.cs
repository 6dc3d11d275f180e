/*
 * Provides a borderless, topmost form for drawing over the bitmap held in Image. A plain mouse
 * drag draws freehand straight into the bitmap. A Ctrl-drag or Shift-drag previews a rectangle or
 * line by drawing it reversibly on the screen, then commits it to the bitmap on mouse up. Before
 * each change, a copy of the bitmap goes onto a ten-entry undo list, and Ctrl+Z restores from it.
 * Keys pick the pen color and thickness, and Escape closes the form. The mouse handlers draw into
 * Image, so it has to be set before the user draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PresentationMode
{
    public class DrawForm : Form
    {
        #region types

        /// <summary>
        /// Chosen on mouse down from the modifier keys, so MouseMove and MouseUp handle the rest of
        /// the drag the same way.
        /// </summary>
        private enum DrawType
        {
            FreeHand,
            Line,
            Rectangle
        }

        #endregion

        #region fields

        /// <summary>
        /// Snapshots of _Image with the oldest at index 0, capped at ten by SaveUndo; this form
        /// disposes them.
        /// </summary>
        private List<Bitmap> _Undo = new List<Bitmap>();
        private Bitmap _Image;
        private DrawType _DrawType;
        private bool _IsDrawing;
        /// <summary>
        /// In client coordinates. For a rectangle or line this is the drag start; for freehand it
        /// is the last point reached and moves along each segment.
        /// </summary>
        private Point _Current;
        private Pen _Pen;
        private int _Thickness;
        /// <summary>
        /// Endpoint of the preview currently drawn on the screen, kept so the same preview can be
        /// drawn again to erase it.
        /// </summary>
        private Point _PrevDestination;
        /// <summary>
        /// Counts committed shapes and freehand strokes, and Undo subtracts one, so Modified is
        /// false again once every change is undone.
        /// </summary>
        private int _ModifiedCount;
        private System.ComponentModel.IContainer components;

        #endregion

        public DrawForm()
        {
            InitializeComponent();
        }

        #region properties

        /// <summary>
        /// The setter disposes the bitmap it replaces, so assigning a new image hands its ownership
        /// to the form.
        /// </summary>
        public System.Drawing.Bitmap Image
        {
            get { return _Image; }
            set
            {
                if (_Image != null)
                {
                    _Image.Dispose();
                }

                _Image = value;
            }
        }

        public bool Modified
        {
            get
            {
                return _ModifiedCount > 0;
            }
        }

        #endregion

        private void DrawForm_Paint(object sender, PaintEventArgs e)
        {
            if (_Image != null)
            {
                // Drawn unscaled at the client origin, so the form's client coordinates are the
                // bitmap's pixel coordinates.
                e.Graphics.DrawImage(_Image, 0, 0);
            }
        }

        private void DrawForm_Load(object sender, EventArgs e)
        {
            // Double buffering, with all painting done in WM_PAINT, keeps the many small
            // invalidations of freehand drawing from flickering.
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            _Thickness = 3;
            _Pen = new Pen(Color.Red, _Thickness);
        }

        private void DrawForm_MouseDown(object sender, MouseEventArgs e)
        {
            _Current = e.Location;

            // The modifier checks are exact matches, so Ctrl+Shift together starts nothing.
            // Freehand takes its undo snapshot now because it writes into the bitmap at once,
            // while rectangle and line take it on mouse up.
            if (ModifierKeys == Keys.None)
            {
                SaveUndo();
                _IsDrawing = true;
                _DrawType = DrawType.FreeHand;
                DrawFreeHand(e.Location);
            }
            else if (ModifierKeys == Keys.Control)
            {
                _IsDrawing = true;
                _DrawType = DrawType.Rectangle;
                // The first call draws a zero-size frame and records _PrevDestination, so the
                // first MouseMove has a preview to erase.
                InvertRectangle(e.Location);
            }
            else if (ModifierKeys == Keys.Shift)
            {
                _IsDrawing = true;
                _DrawType = DrawType.Line;
                InvertLine(e.Location);
            }
        }

        private void InvertRectangle(Point destination)
        {
            // Normalizes the drag so that width and height are never negative: a drag from (50,40)
            // to (20,70) gives x 20, y 40, width 30, height 30.
            var r = new Rectangle(
                Math.Min(_Current.X, destination.X),
                Math.Min(_Current.Y, destination.Y),
                Math.Abs(_Current.X - destination.X),
                Math.Abs(_Current.Y - destination.Y));

            // The frame is XOR-drawn on the screen, not into _Image, so drawing it again with
            // the same points erases it. MouseMove and MouseUp depend on this to remove the
            // previous preview. The screen takes screen coordinates, the points are the form's.
            ControlPaint.DrawReversibleFrame(RectangleToScreen(r), Color.Black, FrameStyle.Thick);

            _PrevDestination = destination;
        }

        private void InvertLine(Point destination)
        {
            // A reversible line in screen coordinates; drawing the same two points again erases
            // it.
            ControlPaint.DrawReversibleLine(PointToScreen(_Current), PointToScreen(destination), Color.Black);

            _PrevDestination = destination;
        }

        private void DrawFreeHand(Point destination)
        {
            // _Pen is null before Load and after FormClosed, so mouse events then draw nothing.
            if (_Pen == null) return;

            // Invalidates the segment's bounding box padded by 10 pixels on each side, enough for
            // the widest pen (9). A segment from (100,100) to (105,90) gives x 90, y 80, width 25,
            // height 30.
            this.Invalidate(new Rectangle(
                Math.Min(_Current.X - 10, destination.X - 10),
                Math.Min(_Current.Y - 10, destination.Y - 10),
                Math.Abs(_Current.X - destination.X) + 20,
                Math.Abs(_Current.Y - destination.Y) + 20));

            using (Graphics g = Graphics.FromImage(_Image))
            {
                using (Brush b = new SolidBrush(_Pen.Color))
                {
                    // Filled dots at both ends of each segment round the joints between
                    // consecutive short lines. With thickness 3, the offset 3/2 is 1, giving a
                    // 3-pixel dot centred on the point.
                    g.FillEllipse(b, new Rectangle(
                        _Current.X - _Thickness / 2,
                        _Current.Y - _Thickness / 2,
                        _Thickness,
                        _Thickness));

                    g.DrawLine(_Pen, _Current, destination);
                    // Advancing the start point makes the next MouseMove continue the stroke from
                    // here.
                    _Current = destination;

                    g.FillEllipse(b, new Rectangle(
                        _Current.X - _Thickness / 2,
                        _Current.Y - _Thickness / 2,
                        _Thickness,
                        _Thickness));
                }
            }
        }

        private void DrawForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the undo snapshots, the image and the pen when the form closes, because
            // Dispose below only releases the designer container.
            foreach (Bitmap b in _Undo)
            {
                b.Dispose();
            }

            if (_Image != null)
            {
                _Image.Dispose();
                _Image = null;
            }
            if (_Pen != null)
            {
                _Pen.Dispose();
                _Pen = null;
            }
        }

        private void DrawForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (_IsDrawing)
            {
                switch (_DrawType)
                {
                    case DrawType.Rectangle:
                        // Erases the last preview with the same endpoint used to draw it. The
                        // committed shape then uses the release point.
                        InvertRectangle(_PrevDestination);
                        SaveUndo();

                        using (Graphics g = Graphics.FromImage(_Image))
                        {
                            var r = new Rectangle(
                                Math.Min(_Current.X, e.Location.X),
                                Math.Min(_Current.Y, e.Location.Y),
                                Math.Abs(_Current.X - e.Location.X),
                                Math.Abs(_Current.Y - e.Location.Y));

                            g.DrawRectangle(_Pen, r);
                        }

                        // Uses the same 10-pixel padding as freehand drawing so the pen's width is
                        // repainted.
                        this.Invalidate(new Rectangle(
                            Math.Min(_Current.X - 10, e.Location.X - 10),
                            Math.Min(_Current.Y - 10, e.Location.Y - 10),
                            Math.Abs(_Current.X - e.Location.X) + 20,
                            Math.Abs(_Current.Y - e.Location.Y) + 20));

                        _ModifiedCount++;
                        break;
                    case DrawType.Line:
                        InvertLine(_PrevDestination);
                        SaveUndo();

                        using (Graphics g = Graphics.FromImage(_Image))
                        {
                            g.DrawLine(_Pen, _Current, e.Location);
                        }

                        this.Invalidate(new Rectangle(
                            Math.Min(_Current.X - 10, e.Location.X - 10),
                            Math.Min(_Current.Y - 10, e.Location.Y - 10),
                            Math.Abs(_Current.X - e.Location.X) + 20,
                            Math.Abs(_Current.Y - e.Location.Y) + 20));

                        _ModifiedCount++;
                        break;
                    case DrawType.FreeHand:
                        // A freehand stroke counts as one change, matching the single undo
                        // snapshot taken at mouse down.
                        _ModifiedCount++;
                        break;
                }
            }

            // Reset on every mouse up, including releases that started no drawing.
            _IsDrawing = false;
        }

        private void SaveUndo()
        {
            // Copies the whole current image. Adding an eleventh copy removes and disposes the
            // oldest, so at most ten steps can be undone.
            var undo = new Bitmap(_Image);
            _Undo.Add(undo);

            if (_Undo.Count > 10)
            {
                Bitmap b = _Undo[0];
                _Undo.RemoveAt(0);
                b.Dispose();
            }
        }

        private void DrawForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (_IsDrawing)
            {
                switch (_DrawType)
                {
                    case DrawType.Rectangle:
                        // Erase, then redraw at the new point, so exactly one preview stays on the
                        // screen during the drag.
                        InvertRectangle(_PrevDestination);
                        _PrevDestination = e.Location;
                        InvertRectangle(_PrevDestination);
                        break;
                    case DrawType.Line:
                        InvertLine(_PrevDestination);
                        _PrevDestination = e.Location;
                        InvertLine(_PrevDestination);
                        break;
                    case DrawType.FreeHand:
                        DrawFreeHand(e.Location);
                        break;
                }
            }
        }

        public void DrawForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Disposes the current pen before installing the new one.
            LORVITRA.Delegates.Procedure<Pen> replacePen = pen =>
            {
                _Pen.Dispose();
                _Pen = pen;
            };

            switch (e.KeyChar)
            {
                case 'R':
                case 'r':
                    replacePen(new Pen(Color.Red, _Thickness));
                    break;
                case 'G':
                case 'g':
                    replacePen(new Pen(Color.Green, _Thickness));
                    break;
                case 'B':
                case 'b':
                    replacePen(new Pen(Color.Blue, _Thickness));
                    break;
                case 'Y':
                case 'y':
                    replacePen(new Pen(Color.Yellow, _Thickness));
                    break;
                case 'W':
                case 'w':
                    replacePen(new Pen(Color.White, _Thickness));
                    break;
                case 'A':
                case 'a':
                    replacePen(new Pen(Color.Black, _Thickness));
                    break;
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    // The character code minus that of '0' gives the digit's value, so '7' sets
                    // thickness 7. The new pen keeps the current color.
                    _Thickness = Convert.ToInt32(e.KeyChar) - Convert.ToInt32('0');
                    replacePen(new Pen(_Pen.Color, _Thickness));
                    break;
                case '\u001A': // Ctrl+Z
                    Undo();
                    break;
                // The Escape key arrives as character 27, the same value as Keys.Escape.
                case (char)Keys.Escape:
                    Close();
                    break;
            }
        }

        private void Undo()
        {
            if (_Undo.Count > 0)
            {
                // Takes the newest snapshot and draws it over the bitmap at the origin. The
                // snapshot was copied from this same image, so it has the same size.
                var undo = _Undo[_Undo.Count - 1];
                _Undo.RemoveAt(_Undo.Count - 1);

                using (Graphics g = Graphics.FromImage(_Image))
                {
                    g.DrawImage(undo, 0, 0);
                }

                undo.Dispose();
                this.Invalidate();
                _ModifiedCount--;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                if (!this.DesignMode)
                {
                    // A tool window is left out of the taskbar and Alt+Tab. The style is skipped
                    // in the designer.
                    cp.ExStyle |= 0x80; // Turn on WS_EX_TOOLWINDOW style
                }

                return cp;
            }
        }

        /// <summary>
        /// Bitmaps and the pen are not released here but in DrawForm_FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes the form borderless, topmost and absent from the taskbar, with a cross cursor and
        /// a manual start position for the caller to set. It also wires up the event handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DrawForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ControlBox = false;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DrawForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DrawForm";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DrawForm_FormClosed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawForm_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawForm_MouseUp);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DrawForm_KeyPress);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawForm_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawForm_MouseDown);
            this.Load += new System.EventHandler(this.DrawForm_Load);
            this.ResumeLayout(false);

        }
    }
}
