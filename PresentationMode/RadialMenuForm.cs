/*
 * Shows a borderless, topmost 128 by 128 pixel menu of nine 32 pixel icon buttons on a 3 by 3 grid
 * with a 48 pixel step. Clicking a button raises its event and then closes the form, so the menu
 * works once per showing. The caller sets the six toggle properties before the form is shown, and
 * the Shown handler draws each matching button as pressed or flat. A 25 ms timer reads the
 * cursor's distance from the form's centre. It sets the opacity from that distance and closes the
 * menu once the cursor moves far enough away.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORVITRA;
using LORVITRA.Delegates;

namespace PresentationMode
{
  public class RadialMenuForm : Form
  {
    /// <summary>
    /// Distances are in screen pixels from the form's centre. At or inside 100 the form is nearly
    /// opaque, and between 100 and 250 it fades toward 0.25.
    /// </summary>
    private const double DISTANCE_CLOSEST = 100;
    private const double OPACITY_CLOSEST = 0.99;

    private const double DISTANCE_FARTHEST = 250;
    private const double OPACITY_FARTHEST = 0.25;

    /// <summary>
    /// Between 250 and 450 the opacity stays at 0.25, and at 450 or more the timer closes the form.
    /// </summary>
    private const double DISTANCE_CLOSE = 450;

    /// <summary>
    /// Win32 extended style that keeps a tool window out of the taskbar and the Alt+Tab list.
    /// </summary>
    private const int WS_EX_TOOLWINDOW = 0x80;

    /// <summary>
    /// Raised after every timer tick that does not close the form, even when the opacity did not
    /// change, with a null sender and null arguments.
    /// </summary>
    public event EventHandler<EventArgs> OpacityChanged;
    public event EventHandler<EventArgs> ToggleZoom;
    public event EventHandler<EventArgs> ToggleHighlight;
    public event EventHandler<EventArgs> ToggleDraw;
    public event EventHandler<EventArgs> ToggleFreeze;
    public event EventHandler<EventArgs> LocateMouse;
    public event EventHandler<EventArgs> TakeScreenshot;
    public event EventHandler<EventArgs> ToggleFollowMouse;
    public event EventHandler<EventArgs> ToggleShowKeyboardShortcuts;
    public event EventHandler<EventArgs> SavedViewsDialog;

    #region Data Members

    /// <summary>
    /// These fields are read only by UpdateGUI, which runs once on Shown, so changes made after the
    /// form is shown are not drawn.
    /// </summary>
    private bool _IsZoomed;
    private bool _IsHighlightMode;
    private bool _IsFrozen;
    private bool _IsDrawMode;
    private bool _FollowMouseMode;
    private bool _ShowKeyboardShortcuts;

    #endregion Data Members

    public RadialMenuForm()
    {
      InitializeComponent();
      // This runs after InitializeComponent, so it replaces the designer's opacity of 0.85.
      this.Opacity = OPACITY_CLOSEST;
    }

    #region Properties

    public bool IsZoomed
    {
      get {  return _IsZoomed; }
      set {  _IsZoomed = value; }
    }

    public bool IsHighlightMode
    {
      get {  return _IsHighlightMode; }
      set {  _IsHighlightMode = value; }
    }

    public bool IsFrozen
    {
      get {  return _IsFrozen; }
      set {  _IsFrozen = value; }
    }

    public bool IsDrawMode
    {
      get {  return _IsDrawMode; }
      set {  _IsDrawMode = value; }
    }

    public bool FollowMouseMode
    {
      get {  return _FollowMouseMode; }
      set {  _FollowMouseMode = value; }
    }

    public bool ShowKeyboardShortcuts
    {
      get {  return _ShowKeyboardShortcuts; }
      set {  _ShowKeyboardShortcuts = value; }
    }

    #endregion Properties

    /// <summary>
    /// The tool-window style is skipped in the designer so the form still shows normally there.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        if (!this.DesignMode)
        {
          cp.ExStyle |= WS_EX_TOOLWINDOW;
        }
        return cp;
      }
    }

    private void UpdateGUI()
    {
      // Marks a toggle as on with a 3D border and the icon at (2,2), or as off with no border and
      // the icon at (4,4). Example: a 24 pixel icon in a flat 32 pixel panel is centred at
      // (32-24)/2 = 4.
      Procedure<Panel, PictureBox, bool> showToggleState = (pa, pb, enabled) => {
        if (enabled)
        {
          pa.BorderStyle = BorderStyle.Fixed3D;
          pb.Location = new Point(2, 2);
        }
        else
        {
          pa.BorderStyle = BorderStyle.None;
          pb.Location = new Point(4, 4);
        }
      };

      showToggleState(this.paFreezeToggle, this.pbFreezeToggle, this._IsFrozen);
      showToggleState(this.paZoomToggle, this.pbZoomToggle, this._IsZoomed);
      showToggleState(this.paDrawToggle, this.pbDrawToggle, this._IsDrawMode);
      showToggleState(this.paHighlightToggle, this.pbHighlightToggle, this._IsHighlightMode);
      showToggleState(this.paFollowMouse, this.pbFollowMouse, this._FollowMouseMode);
      showToggleState(this.paShowKeyboardShortcuts, this.pbShowKeyboardShortcuts, this._ShowKeyboardShortcuts);

      // The follow-mouse button is hidden unless the view is zoomed.
      this.paFollowMouse.Visible = this._IsZoomed;
    }

    private void timerFade_Tick(object sender, EventArgs e)
    {
      var mousePosition = Cursor.Position;
      // 64 is half of the 128 pixel client size, which fits because the form has no border.
      var centre = new Point(this.Left + 64, this.Top + 64);
      // Example: a cursor 300 pixels right of the centre is past 250 but under 450, so the opacity
      // becomes 0.25.
      double distance = Math.Sqrt(Math.Pow(mousePosition.X - centre.X, 2) + Math.Pow(mousePosition.Y - centre.Y, 2));

      if (distance <= DISTANCE_CLOSEST) {
        Opacity = OPACITY_CLOSEST;
      } else {
        if (distance <= DISTANCE_FARTHEST) {
          // Within the fade band, the distance is rescaled to a 0..1 fraction. For example, 175
          // gives (175 - 100) / 150 = 0.5.
          distance -= DISTANCE_CLOSEST;
          Opacity = MathEx.Interpolate(OPACITY_CLOSEST, OPACITY_FARTHEST, (distance / (DISTANCE_FARTHEST - DISTANCE_CLOSEST)));
        } else {
          if (distance < DISTANCE_CLOSE) {
            Opacity = OPACITY_FARTHEST;
          } else {
            // Returning here means OpacityChanged is not raised for a form that is closing.
            Close();
            return;
          }
        }
      }
      if (OpacityChanged != null)
        OpacityChanged(null, null);
    }

    /// <summary>
    /// Every button handler closes the form whether or not the event has subscribers. The panel and
    /// its icon share the handler, so a click anywhere on the button counts.
    /// </summary>
    private void pbHighlightToggle_Click(object sender, EventArgs e)
    {
      if (ToggleHighlight != null)
        ToggleHighlight(this, EventArgs.Empty);
      Close();
    }

    private void pbZoomToggle_Click(object sender, EventArgs e)
    {
      if (ToggleZoom != null)
        ToggleZoom(this, EventArgs.Empty);
      Close();
    }

    private void pbDrawToggle_Click(object sender, EventArgs e)
    {
      if (ToggleDraw != null)
        ToggleDraw(this, EventArgs.Empty);
      Close();
    }

    private void pbFreezeToggle_Click(object sender, EventArgs e)
    {
      if (ToggleFreeze != null)
        ToggleFreeze(this, EventArgs.Empty);
      Close();
    }

    private void pbLocateMouse_Click(object sender, EventArgs e)
    {
      if (LocateMouse != null)
        LocateMouse(this, EventArgs.Empty);
      Close();
    }

    /// <summary>
    /// Shown fires after the constructor, so toggle properties set between construction and Show
    /// are drawn here.
    /// </summary>
    private void RadialMenuForm_Shown(object sender, EventArgs e)
    {
      UpdateGUI();
    }

    private void pbScreenshot_Click(object sender, EventArgs e)
    {
      if (TakeScreenshot != null)
        TakeScreenshot(this, EventArgs.Empty);
      Close();
    }

    private void pbFollowMouse_Click(object sender, EventArgs e)
    {
      if (ToggleFollowMouse != null)
        ToggleFollowMouse(this, EventArgs.Empty);
      Close();
    }

    /// <summary>
    /// Turning off Selectable stops the form from taking focus. Double buffering redraws the form
    /// off-screen, since its opacity can change every 25 ms.
    /// </summary>
    private void RadialMenuForm_Load(object sender, EventArgs e)
    {
      this.SetStyle(ControlStyles.Selectable, false);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(ControlStyles.DoubleBuffer, true);
    }

    private void pbShowKeyboardShortcuts_Click(object sender, EventArgs e)
    {
      if (ToggleShowKeyboardShortcuts != null)
        this.ToggleShowKeyboardShortcuts(this, EventArgs.Empty);
      this.Close();
    }

    private void pbSavedViews_Click(object sender, EventArgs e)
    {
      if (SavedViewsDialog != null)
        this.SavedViewsDialog(this, EventArgs.Empty);
      this.Close();
    }

    #region Designer

    private IContainer components;
    private PictureBox pbZoomToggle;
    private Panel paZoomToggle;
    private Panel paDrawToggle;
    private PictureBox pbDrawToggle;
    private Panel paLocateMouse;
    private PictureBox pbLocateMouse;
    private Panel paHighlightToggle;
    private PictureBox pbHighlightToggle;
    private Panel paFreezeToggle;
    private PictureBox pbFreezeToggle;
    private Timer timerFade;
    private Panel paScreenshot;
    private PictureBox pbScreenshot;
    private Panel paFollowMouse;
    private PictureBox pbFollowMouse;
    private Panel paShowKeyboardShortcuts;
    private PictureBox pbShowKeyboardShortcuts;
    private Panel paSavedViews;
    private PictureBox pbSavedViews;

    /// <summary>
    /// The components container owns timerFade, so disposing the form also disposes the timer.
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
    /// The yellow background matches TransparencyKey, so only the nine panels are visible. The
    /// timer is enabled here, so fading starts as soon as the form exists. UpdateGUI replaces the
    /// border styles set here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(RadialMenuForm));
      this.pbZoomToggle = new PictureBox();
      this.paZoomToggle = new Panel();
      this.paDrawToggle = new Panel();
      this.pbDrawToggle = new PictureBox();
      this.paLocateMouse = new Panel();
      this.pbLocateMouse = new PictureBox();
      this.paHighlightToggle = new Panel();
      this.pbHighlightToggle = new PictureBox();
      this.paFreezeToggle = new Panel();
      this.pbFreezeToggle = new PictureBox();
      this.timerFade = new Timer(this.components);
      this.paScreenshot = new Panel();
      this.pbScreenshot = new PictureBox();
      this.paFollowMouse = new Panel();
      this.pbFollowMouse = new PictureBox();
      this.paShowKeyboardShortcuts = new Panel();
      this.pbShowKeyboardShortcuts = new PictureBox();
      this.paSavedViews = new Panel();
      this.pbSavedViews = new PictureBox();
      ((ISupportInitialize)(this.pbZoomToggle)).BeginInit();
      this.paZoomToggle.SuspendLayout();
      this.paDrawToggle.SuspendLayout();
      ((ISupportInitialize)(this.pbDrawToggle)).BeginInit();
      this.paLocateMouse.SuspendLayout();
      ((ISupportInitialize)(this.pbLocateMouse)).BeginInit();
      this.paHighlightToggle.SuspendLayout();
      ((ISupportInitialize)(this.pbHighlightToggle)).BeginInit();
      this.paFreezeToggle.SuspendLayout();
      ((ISupportInitialize)(this.pbFreezeToggle)).BeginInit();
      this.paScreenshot.SuspendLayout();
      ((ISupportInitialize)(this.pbScreenshot)).BeginInit();
      this.paFollowMouse.SuspendLayout();
      ((ISupportInitialize)(this.pbFollowMouse)).BeginInit();
      this.paShowKeyboardShortcuts.SuspendLayout();
      ((ISupportInitialize)(this.pbShowKeyboardShortcuts)).BeginInit();
      this.paSavedViews.SuspendLayout();
      ((ISupportInitialize)(this.pbSavedViews)).BeginInit();
      this.SuspendLayout();
      //
      // pbZoomToggle
      //
      this.pbZoomToggle.BackColor = Color.White;
      this.pbZoomToggle.Image = ((Image)(resources.GetObject("pbZoomToggle.Image")));
      this.pbZoomToggle.Location = new Point(2, 2);
      this.pbZoomToggle.Name = "pbZoomToggle";
      this.pbZoomToggle.Size = new Size(24, 24);
      this.pbZoomToggle.TabIndex = 0;
      this.pbZoomToggle.TabStop = false;
      this.pbZoomToggle.Click += new EventHandler(this.pbZoomToggle_Click);
      //
      // paZoomToggle
      //
      this.paZoomToggle.BackColor = Color.White;
      this.paZoomToggle.BorderStyle = BorderStyle.Fixed3D;
      this.paZoomToggle.Controls.Add(this.pbZoomToggle);
      this.paZoomToggle.Location = new Point(0, 48);
      this.paZoomToggle.Name = "paZoomToggle";
      this.paZoomToggle.Size = new Size(32, 32);
      this.paZoomToggle.TabIndex = 1;
      this.paZoomToggle.Click += new EventHandler(this.pbZoomToggle_Click);
      //
      // paDrawToggle
      //
      this.paDrawToggle.BackColor = Color.White;
      this.paDrawToggle.BorderStyle = BorderStyle.Fixed3D;
      this.paDrawToggle.Controls.Add(this.pbDrawToggle);
      this.paDrawToggle.Location = new Point(96, 48);
      this.paDrawToggle.Name = "paDrawToggle";
      this.paDrawToggle.Size = new Size(32, 32);
      this.paDrawToggle.TabIndex = 1;
      this.paDrawToggle.Click += new EventHandler(this.pbDrawToggle_Click);
      //
      // pbDrawToggle
      //
      this.pbDrawToggle.BackColor = Color.White;
      this.pbDrawToggle.Image = ((Image)(resources.GetObject("pbDrawToggle.Image")));
      this.pbDrawToggle.Location = new Point(2, 2);
      this.pbDrawToggle.Name = "pbDrawToggle";
      this.pbDrawToggle.Size = new Size(24, 24);
      this.pbDrawToggle.TabIndex = 0;
      this.pbDrawToggle.TabStop = false;
      this.pbDrawToggle.Click += new EventHandler(this.pbDrawToggle_Click);
      //
      // paLocateMouse
      //
      this.paLocateMouse.BackColor = Color.White;
      this.paLocateMouse.Controls.Add(this.pbLocateMouse);
      this.paLocateMouse.Location = new Point(48, 48);
      this.paLocateMouse.Name = "paLocateMouse";
      this.paLocateMouse.Size = new Size(32, 32);
      this.paLocateMouse.TabIndex = 1;
      this.paLocateMouse.Click += new EventHandler(this.pbLocateMouse_Click);
      //
      // pbLocateMouse
      //
      this.pbLocateMouse.BackColor = Color.White;
      this.pbLocateMouse.Image = ((Image)(resources.GetObject("pbLocateMouse.Image")));
      this.pbLocateMouse.Location = new Point(4, 4);
      this.pbLocateMouse.Name = "pbLocateMouse";
      this.pbLocateMouse.Size = new Size(24, 24);
      this.pbLocateMouse.TabIndex = 0;
      this.pbLocateMouse.TabStop = false;
      this.pbLocateMouse.Click += new EventHandler(this.pbLocateMouse_Click);
      //
      // paHighlightToggle
      //
      this.paHighlightToggle.BackColor = Color.White;
      this.paHighlightToggle.BorderStyle = BorderStyle.Fixed3D;
      this.paHighlightToggle.Controls.Add(this.pbHighlightToggle);
      this.paHighlightToggle.Location = new Point(48, 0);
      this.paHighlightToggle.Name = "paHighlightToggle";
      this.paHighlightToggle.Size = new Size(32, 32);
      this.paHighlightToggle.TabIndex = 1;
      this.paHighlightToggle.Click += new EventHandler(this.pbHighlightToggle_Click);
      //
      // pbHighlightToggle
      //
      this.pbHighlightToggle.BackColor = Color.White;
      this.pbHighlightToggle.Image = ((Image)(resources.GetObject("pbHighlightToggle.Image")));
      this.pbHighlightToggle.Location = new Point(2, 2);
      this.pbHighlightToggle.Name = "pbHighlightToggle";
      this.pbHighlightToggle.Size = new Size(24, 24);
      this.pbHighlightToggle.TabIndex = 0;
      this.pbHighlightToggle.TabStop = false;
      this.pbHighlightToggle.Click += new EventHandler(this.pbHighlightToggle_Click);
      //
      // paFreezeToggle
      //
      this.paFreezeToggle.BackColor = Color.White;
      this.paFreezeToggle.BorderStyle = BorderStyle.Fixed3D;
      this.paFreezeToggle.Controls.Add(this.pbFreezeToggle);
      this.paFreezeToggle.Location = new Point(48, 96);
      this.paFreezeToggle.Name = "paFreezeToggle";
      this.paFreezeToggle.Size = new Size(32, 32);
      this.paFreezeToggle.TabIndex = 1;
      this.paFreezeToggle.Click += new EventHandler(this.pbFreezeToggle_Click);
      //
      // pbFreezeToggle
      //
      this.pbFreezeToggle.BackColor = Color.White;
      this.pbFreezeToggle.Image = ((Image)(resources.GetObject("pbFreezeToggle.Image")));
      this.pbFreezeToggle.Location = new Point(2, 2);
      this.pbFreezeToggle.Name = "pbFreezeToggle";
      this.pbFreezeToggle.Size = new Size(24, 24);
      this.pbFreezeToggle.TabIndex = 0;
      this.pbFreezeToggle.TabStop = false;
      this.pbFreezeToggle.Click += new EventHandler(this.pbFreezeToggle_Click);
      //
      // timerFade
      //
      this.timerFade.Enabled = true;
      this.timerFade.Interval = 25;
      this.timerFade.Tick += new EventHandler(this.timerFade_Tick);
      //
      // paScreenshot
      //
      this.paScreenshot.BackColor = Color.White;
      this.paScreenshot.Controls.Add(this.pbScreenshot);
      this.paScreenshot.Location = new Point(96, 96);
      this.paScreenshot.Name = "paScreenshot";
      this.paScreenshot.Size = new Size(32, 32);
      this.paScreenshot.TabIndex = 1;
      this.paScreenshot.Click += new EventHandler(this.pbScreenshot_Click);
      //
      // pbScreenshot
      //
      this.pbScreenshot.BackColor = Color.White;
      this.pbScreenshot.Image = ((Image)(resources.GetObject("pbScreenshot.Image")));
      this.pbScreenshot.Location = new Point(4, 4);
      this.pbScreenshot.Name = "pbScreenshot";
      this.pbScreenshot.Size = new Size(24, 24);
      this.pbScreenshot.TabIndex = 0;
      this.pbScreenshot.TabStop = false;
      this.pbScreenshot.Click += new EventHandler(this.pbScreenshot_Click);
      //
      // paFollowMouse
      //
      this.paFollowMouse.BackColor = Color.White;
      this.paFollowMouse.Controls.Add(this.pbFollowMouse);
      this.paFollowMouse.Location = new Point(0, 96);
      this.paFollowMouse.Name = "paFollowMouse";
      this.paFollowMouse.Size = new Size(32, 32);
      this.paFollowMouse.TabIndex = 1;
      this.paFollowMouse.Click += new EventHandler(this.pbFollowMouse_Click);
      //
      // pbFollowMouse
      //
      this.pbFollowMouse.BackColor = Color.White;
      this.pbFollowMouse.Image = ((Image)(resources.GetObject("pbFollowMouse.Image")));
      this.pbFollowMouse.Location = new Point(4, 4);
      this.pbFollowMouse.Name = "pbFollowMouse";
      this.pbFollowMouse.Size = new Size(24, 24);
      this.pbFollowMouse.TabIndex = 0;
      this.pbFollowMouse.TabStop = false;
      this.pbFollowMouse.Click += new EventHandler(this.pbFollowMouse_Click);
      //
      // paShowKeyboardShortcuts
      //
      this.paShowKeyboardShortcuts.BackColor = Color.White;
      this.paShowKeyboardShortcuts.BorderStyle = BorderStyle.Fixed3D;
      this.paShowKeyboardShortcuts.Controls.Add(this.pbShowKeyboardShortcuts);
      this.paShowKeyboardShortcuts.Location = new Point(0, 0);
      this.paShowKeyboardShortcuts.Name = "paShowKeyboardShortcuts";
      this.paShowKeyboardShortcuts.Size = new Size(32, 32);
      this.paShowKeyboardShortcuts.TabIndex = 1;
      this.paShowKeyboardShortcuts.Click += new EventHandler(this.pbShowKeyboardShortcuts_Click);
      //
      // pbShowKeyboardShortcuts
      //
      this.pbShowKeyboardShortcuts.BackColor = Color.White;
      this.pbShowKeyboardShortcuts.Image = ((Image)(resources.GetObject("pbShowKeyboardShortcuts.Image")));
      this.pbShowKeyboardShortcuts.Location = new Point(2, 2);
      this.pbShowKeyboardShortcuts.Name = "pbShowKeyboardShortcuts";
      this.pbShowKeyboardShortcuts.Size = new Size(24, 24);
      this.pbShowKeyboardShortcuts.TabIndex = 0;
      this.pbShowKeyboardShortcuts.TabStop = false;
      this.pbShowKeyboardShortcuts.Click += new EventHandler(this.pbShowKeyboardShortcuts_Click);
      //
      // paSavedViews
      //
      this.paSavedViews.BackColor = Color.White;
      this.paSavedViews.Controls.Add(this.pbSavedViews);
      this.paSavedViews.Location = new Point(96, 0);
      this.paSavedViews.Name = "paSavedViews";
      this.paSavedViews.Size = new Size(32, 32);
      this.paSavedViews.TabIndex = 1;
      this.paSavedViews.Click += new EventHandler(this.pbSavedViews_Click);
      //
      // pbSavedViews
      //
      this.pbSavedViews.BackColor = Color.White;
      this.pbSavedViews.Image = ((Image)(resources.GetObject("pbSavedViews.Image")));
      this.pbSavedViews.Location = new Point(4, 4);
      this.pbSavedViews.Name = "pbSavedViews";
      this.pbSavedViews.Size = new Size(24, 24);
      this.pbSavedViews.TabIndex = 0;
      this.pbSavedViews.TabStop = false;
      this.pbSavedViews.Click += new EventHandler(this.pbSavedViews_Click);
      //
      // RadialMenuForm
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.Yellow;
      this.ClientSize = new Size(128, 128);
      this.ControlBox = false;
      this.Controls.Add(this.paFollowMouse);
      this.Controls.Add(this.paScreenshot);
      this.Controls.Add(this.paFreezeToggle);
      this.Controls.Add(this.paSavedViews);
      this.Controls.Add(this.paShowKeyboardShortcuts);
      this.Controls.Add(this.paHighlightToggle);
      this.Controls.Add(this.paLocateMouse);
      this.Controls.Add(this.paDrawToggle);
      this.Controls.Add(this.paZoomToggle);
      this.FormBorderStyle = FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RadialMenuForm";
      this.Opacity = 0.85;
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "RadialMenuForm";
      this.TopMost = true;
      this.TransparencyKey = Color.Yellow;
      this.Shown += new EventHandler(this.RadialMenuForm_Shown);
      this.Load += new EventHandler(this.RadialMenuForm_Load);
      ((ISupportInitialize)(this.pbZoomToggle)).EndInit();
      this.paZoomToggle.ResumeLayout(false);
      this.paDrawToggle.ResumeLayout(false);
      ((ISupportInitialize)(this.pbDrawToggle)).EndInit();
      this.paLocateMouse.ResumeLayout(false);
      ((ISupportInitialize)(this.pbLocateMouse)).EndInit();
      this.paHighlightToggle.ResumeLayout(false);
      ((ISupportInitialize)(this.pbHighlightToggle)).EndInit();
      this.paFreezeToggle.ResumeLayout(false);
      ((ISupportInitialize)(this.pbFreezeToggle)).EndInit();
      this.paScreenshot.ResumeLayout(false);
      ((ISupportInitialize)(this.pbScreenshot)).EndInit();
      this.paFollowMouse.ResumeLayout(false);
      ((ISupportInitialize)(this.pbFollowMouse)).EndInit();
      this.paShowKeyboardShortcuts.ResumeLayout(false);
      ((ISupportInitialize)(this.pbShowKeyboardShortcuts)).EndInit();
      this.paSavedViews.ResumeLayout(false);
      ((ISupportInitialize)(this.pbSavedViews)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Designer
  }
}
