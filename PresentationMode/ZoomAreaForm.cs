/*
 * Shows a borderless, always-on-top window whose only visible parts are eight red bars forming
 * four corner brackets, because the form's background colour is its TransparencyKey. A timer makes
 * the brackets blink by toggling opacity. The bars also act as drag handles that hand the mouse to
 * a system move. FollowMouse nudges the window toward the cursor and keeps it inside a given area
 * plus a 5-pixel border. After a move, or when PresenterArea changes, AdjustMargins trims the bars
 * that stick out past PresenterArea, using cached margin fields shared between these calls.
 */
namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LORVITRA;
    using LORVITRA.Delegates;
    using LORVITRA.Win32.Interop;

    public class ZoomAreaForm : Form
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 2;
        /// <summary>
        /// Added in CreateParams so the window is created as a tool window, which keeps it off the
        /// taskbar and the Alt+Tab list.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x80;

        /// <summary>
        /// Rectangle the brackets should stay inside; set through PresenterArea and used by
        /// AdjustMargins to measure overhang.
        /// </summary>
        private Rectangle _PresenterArea;
        /// <summary>
        /// Overhang per side from the last AdjustMargins call, in pixels; they start at 0, matching
        /// the designer layout, so only bars whose side changed are re-laid.
        /// </summary>
        private int _LeftMargin;
        private int _TopMargin;
        private int _RightMargin;
        private int _BottomMargin;
        private IContainer components;
        /// <summary>
        /// Each corner is an L made of a 25x5 horizontal bar and a 5x20 vertical bar; the last word
        /// of each name says which edge that bar lies along.
        /// </summary>
        private Panel paTopLeftTop;
        private Panel paTopLeftLeft;
        private Panel paTopRightRight;
        private Panel paTopRightTop;
        private Panel paBottomLeftLeft;
        private Panel paBottomLeftBottom;
        private Panel paBottomRightRight;
        private Panel paBottomRightBottom;
        private Timer timerBlink;

        public ZoomAreaForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Measures how far each edge of the form lies outside _PresenterArea (0 when inside) and
        /// cuts that much off the 5-pixel bars on that side. Example: form Left 97 and area Left
        /// 100 give left 3, so paTopLeftLeft becomes x 3, width 2, and paTopLeftTop becomes x 3,
        /// width 22.
        /// </summary>
        private void AdjustMargins()
        {
            int left = 0;
            int top = 0;
            int right = 0;
            int bottom = 0;

            if (this.Left < this._PresenterArea.Left)
            {
                left = this._PresenterArea.Left - this.Left;
            }

            if (this.Right > this._PresenterArea.Right)
            {
                right = this.Right - this._PresenterArea.Right;
            }

            if (this.Top < this._PresenterArea.Top)
            {
                top = this._PresenterArea.Top - this.Top;
            }

            if (this.Bottom > this._PresenterArea.Bottom)
            {
                bottom = this.Bottom - this._PresenterArea.Bottom;
            }

            if (left != this._LeftMargin)
            {
                // Moving x by the overhang while cutting the width keeps the inner edge fixed and
                // drops only the outer part.
                this.paTopLeftLeft.Bounds = new Rectangle(left, 5, 5 - left, 20);
                this.paBottomLeftLeft.Bounds = new Rectangle(left, this.Height - 25, 5 - left, 20);
            }

            if (right != this._RightMargin)
            {
                // On the right the outer part is the far end, so x stays at Width - 5 and only the
                // width shrinks.
                this.paTopRightRight.Bounds = new Rectangle(this.Width - 5, 5, 5 - right, 20);
                this.paBottomRightRight.Bounds = new Rectangle(this.Width - 5, this.Height - 25, 5 - right, 20);
            }

            // Horizontal bars touch two sides, so they are rebuilt when either of those sides
            // changed.
            if ((left != this._LeftMargin) || (top != this._TopMargin))
            {
                this.paTopLeftTop.Bounds = new Rectangle(left, top, 25 - left, 5 - top);
            }

            if ((right != this._RightMargin) || (top != this._TopMargin))
            {
                this.paTopRightTop.Bounds = new Rectangle(this.Width - 25, top, 25 - right, 5 - top);
            }

            if ((left != this._LeftMargin) || (bottom != this._BottomMargin))
            {
                this.paBottomLeftBottom.Bounds = new Rectangle(left, this.Height - 5, 25 - left, 5 - bottom);
            }

            if ((right != this._RightMargin) || (bottom != this._BottomMargin))
            {
                this.paBottomRightBottom.Bounds = new Rectangle(this.Width - 25, this.Height - 5, 25 - right, 5 - bottom);
            }

            this._LeftMargin = left;
            this._RightMargin = right;
            this._TopMargin = top;
            this._BottomMargin = bottom;
        }

        /// <summary>
        /// Releasing the capture the panel took on mouse down lets the system take the mouse;
        /// SC_MOVE with HTCAPTION starts the same move loop as dragging a title bar, and each step
        /// raises Move and so AdjustMargins.
        /// </summary>
        private void DragHandleMouseDown(object sender, MouseEventArgs e)
        {
            ((Control)sender).Capture = false;

            User32.PostMessage(
                this.Handle,
                WM_SYSCOMMAND,
                new IntPtr(SC_MOVE | HTCAPTION),
                IntPtr.Zero);
        }

        private void timerBlink_Tick(object sender, EventArgs e)
        {
            // Alternates between full and quarter opacity; with the 500 ms interval the brackets
            // complete one blink per second.
            if (this.Opacity < 0.5)
            {
                this.Opacity = 1;
            }
            else
            {
                this.Opacity = 0.25;
            }
        }

        public Rectangle PresenterArea
        {
            get { return this._PresenterArea; }
            set
            {
                this._PresenterArea = value;
                this.AdjustMargins();
            }
        }

        private void ZoomAreaForm_Move(object sender, EventArgs e)
        {
            this.AdjustMargins();
        }

        /// <summary>
        /// Moves value toward position when position is outside min..max: by the whole distance if
        /// under 4 pixels, otherwise by a quarter of it, for an easing step. Example: value 100,
        /// min 150, position 110 gives distance 40 and returns 90.
        /// </summary>
        private static Function<int, int, int, int, int> FollowMouseCheck = (value, position, min, max) =>
            {
                if (position < min)
                {
                    int magnitude = min - position;
                    return (magnitude < 4) ? (value - magnitude) : (value - (magnitude / 4));
                }
                else
                if (position > max)
                {
                    int magnitude = position - max;
                    return (magnitude < 4) ? (value + magnitude) : (value + (magnitude / 4));
                }
                else
                {
                    return value;
                }
            };

        private void ZoomAreaForm_Load(object sender, EventArgs e)
        {
            // Keeps the form from being selected and double-buffers its painting.
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Moves the form only when the cursor is not at least 50 pixels inside each edge.
        /// </summary>
        public void FollowMouse(Rectangle presenterArea)
        {
            int left = this.Left;
            int top = this.Top;
            var position = Cursor.Position;

            left = FollowMouseCheck(left, position.X, left + 50, this.Right - 50);
            top = FollowMouseCheck(top, position.Y, this.Top + 50, this.Bottom - 50);

            // Limits the position so at most the 5-pixel bracket thickness can hang outside
            // presenterArea.
            left = MathEx.Clip(presenterArea.Left - 5, left, presenterArea.Right - this.Width + 5);
            top = MathEx.Clip(presenterArea.Top - 5, top, presenterArea.Bottom - this.Height + 5);

            // Location is set only on change, because each set moves the window and raises Move.
            if ((this.Location.X != left) ||
                (this.Location.Y != top))
            {
                this.Location = new Point(left, top);
            }

            // Margins are measured against _PresenterArea, not the presenterArea argument.
            this.AdjustMargins();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var result = base.CreateParams;

                // The tool-window style is applied only outside design mode.
                if (!this.DesignMode)
                {
                    result.ExStyle |= WS_EX_TOOLWINDOW;
                }

                return result;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns timerBlink, so this also disposes the blink timer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.paTopLeftTop = new Panel();
            this.paTopLeftLeft = new Panel();
            this.paTopRightRight = new Panel();
            this.paTopRightTop = new Panel();
            this.paBottomLeftLeft = new Panel();
            this.paBottomLeftBottom = new Panel();
            this.paBottomRightRight = new Panel();
            this.paBottomRightBottom = new Panel();
            this.timerBlink = new Timer(this.components);

            this.SuspendLayout();
            //
            // paTopLeftTop
            //
            this.paTopLeftTop.BackColor = Color.Red;
            this.paTopLeftTop.Cursor = Cursors.NoMove2D;
            this.paTopLeftTop.Location = new Point(0, 0);
            this.paTopLeftTop.Name = "paTopLeftTop";
            this.paTopLeftTop.Size = new Size(25, 5);
            this.paTopLeftTop.TabIndex = 0;

            this.paTopLeftTop.MouseDown += DragHandleMouseDown;
            //
            // paTopLeftLeft
            //
            this.paTopLeftLeft.BackColor = Color.Red;
            this.paTopLeftLeft.Cursor = Cursors.NoMove2D;
            this.paTopLeftLeft.Location = new Point(0, 5);
            this.paTopLeftLeft.Name = "paTopLeftLeft";
            this.paTopLeftLeft.Size = new Size(5, 20);
            this.paTopLeftLeft.TabIndex = 1;

            this.paTopLeftLeft.MouseDown += DragHandleMouseDown;
            //
            // paTopRightRight
            //
            this.paTopRightRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.paTopRightRight.BackColor = Color.Red;
            this.paTopRightRight.Cursor = Cursors.NoMove2D;
            this.paTopRightRight.Location = new Point(95, 5);
            this.paTopRightRight.Name = "paTopRightRight";
            this.paTopRightRight.Size = new Size(5, 20);
            this.paTopRightRight.TabIndex = 3;

            this.paTopRightRight.MouseDown += DragHandleMouseDown;
            //
            // paTopRightTop
            //
            this.paTopRightTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.paTopRightTop.BackColor = Color.Red;
            this.paTopRightTop.Cursor = Cursors.NoMove2D;
            this.paTopRightTop.Location = new Point(75, 0);
            this.paTopRightTop.Name = "paTopRightTop";
            this.paTopRightTop.Size = new Size(25, 5);
            this.paTopRightTop.TabIndex = 2;

            this.paTopRightTop.MouseDown += DragHandleMouseDown;
            //
            // paBottomLeftLeft
            //
            this.paBottomLeftLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.paBottomLeftLeft.BackColor = Color.Red;
            this.paBottomLeftLeft.Cursor = Cursors.NoMove2D;
            this.paBottomLeftLeft.Location = new Point(0, 75);
            this.paBottomLeftLeft.Name = "paBottomLeftLeft";
            this.paBottomLeftLeft.Size = new Size(5, 20);
            this.paBottomLeftLeft.TabIndex = 5;

            this.paBottomLeftLeft.MouseDown += DragHandleMouseDown;
            //
            // paBottomLeftBottom
            //
            this.paBottomLeftBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.paBottomLeftBottom.BackColor = Color.Red;
            this.paBottomLeftBottom.Cursor = Cursors.NoMove2D;
            this.paBottomLeftBottom.Location = new Point(0, 95);
            this.paBottomLeftBottom.Name = "paBottomLeftBottom";
            this.paBottomLeftBottom.Size = new Size(25, 5);
            this.paBottomLeftBottom.TabIndex = 4;

            this.paBottomLeftBottom.MouseDown += DragHandleMouseDown;
            //
            // paBottomRightRight
            //
            this.paBottomRightRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.paBottomRightRight.BackColor = Color.Red;
            this.paBottomRightRight.Cursor = Cursors.NoMove2D;
            this.paBottomRightRight.Location = new Point(95, 75);
            this.paBottomRightRight.Name = "paBottomRightRight";
            this.paBottomRightRight.Size = new Size(5, 20);
            this.paBottomRightRight.TabIndex = 7;

            this.paBottomRightRight.MouseDown += DragHandleMouseDown;
            //
            // paBottomRightBottom
            //
            this.paBottomRightBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.paBottomRightBottom.BackColor = Color.Red;
            this.paBottomRightBottom.Cursor = Cursors.NoMove2D;
            this.paBottomRightBottom.Location = new Point(75, 95);
            this.paBottomRightBottom.Name = "paBottomRightBottom";
            this.paBottomRightBottom.Size = new Size(25, 5);
            this.paBottomRightBottom.TabIndex = 6;

            this.paBottomRightBottom.MouseDown += DragHandleMouseDown;
            // 
            // timerBlink
            // 
            this.timerBlink.Enabled = true;
            this.timerBlink.Interval = 500;
            this.timerBlink.Tick += new EventHandler(this.timerBlink_Tick);
            // 
            // ZoomAreaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(100, 100);
            this.ControlBox = false;
            this.Controls.Add(this.paBottomRightRight);
            this.Controls.Add(this.paBottomRightBottom);
            this.Controls.Add(this.paBottomLeftLeft);
            this.Controls.Add(this.paBottomLeftBottom);
            this.Controls.Add(this.paTopRightRight);
            this.Controls.Add(this.paTopRightTop);
            this.Controls.Add(this.paTopLeftLeft);
            this.Controls.Add(this.paTopLeftTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ZoomAreaForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ZoomAreaForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.Load += new System.EventHandler(this.ZoomAreaForm_Load);
            this.Move += new System.EventHandler(this.ZoomAreaForm_Move);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
