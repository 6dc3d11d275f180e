namespace PresentationMode
{
	partial class MainForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.niMainForm = new System.Windows.Forms.NotifyIcon(this.components);
			this.cmTrayIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miTrayIconOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconOptionsChange = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconOptionsSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconOptionsLoad = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.miTrayIconHideMirroredDisplay = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCallouts = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconAddCallout = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconClearAllCallouts = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTrayIconImages = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconClearImages = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.miTrayIconSetNewStaticImage = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconSetPreviousStaticImage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.miTrayIconSetNewOverlayImage = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconSetPreviousOverlayImage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTrayIconPause = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconPauseConfigure = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconPauseToggle = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTrayIconZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconZoomStop = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconZoomToggle = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTrayIconHighlight = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconHighlightQuick = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconHighlightToggle = new System.Windows.Forms.ToolStripMenuItem();
			this.miTrayIconSavedViews = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.miTrayIconExit = new System.Windows.Forms.ToolStripMenuItem();
			this.timerUpdateMirroredDisplay = new System.Windows.Forms.Timer(this.components);
			this.timerRecalculateHighlightImage = new System.Windows.Forms.Timer(this.components);
			this.dlgLoadConfiguration = new System.Windows.Forms.OpenFileDialog();
			this.dlgSaveConfiguration = new System.Windows.Forms.SaveFileDialog();
			this.cmTrayIcon.SuspendLayout();
			this.SuspendLayout();
			// 
			// niMainForm
			// 
			this.niMainForm.ContextMenuStrip = this.cmTrayIcon;
			this.niMainForm.Icon = ((System.Drawing.Icon)(resources.GetObject("niMainForm.Icon")));
			this.niMainForm.Text = "PresentationMode v{0}";
			this.niMainForm.Visible = true;
			// 
			// cmTrayIcon
			// 
			this.cmTrayIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconOptions,
            this.miTrayIconAbout,
            this.miTrayIconHelp,
            this.toolStripMenuItem2,
            this.miTrayIconHideMirroredDisplay,
            this.mnuCallouts,
            this.mnuTrayIconImages,
            this.mnuTrayIconPause,
            this.mnuTrayIconZoom,
            this.mnuTrayIconHighlight,
            this.miTrayIconSavedViews,
            this.toolStripMenuItem1,
            this.miTrayIconExit});
			this.cmTrayIcon.Name = "cmTrayIcon";
			this.cmTrayIcon.Size = new System.Drawing.Size(205, 258);
			this.cmTrayIcon.Opening += new System.ComponentModel.CancelEventHandler(this.cmTrayIcon_Opening);
			// 
			// miTrayIconOptions
			// 
			this.miTrayIconOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconOptionsChange,
            this.miTrayIconOptionsSave,
            this.miTrayIconOptionsLoad});
			this.miTrayIconOptions.Name = "miTrayIconOptions";
			this.miTrayIconOptions.Size = new System.Drawing.Size(204, 22);
			this.miTrayIconOptions.Text = "Options";
			// 
			// miTrayIconOptionsChange
			// 
			this.miTrayIconOptionsChange.Name = "miTrayIconOptionsChange";
			this.miTrayIconOptionsChange.Size = new System.Drawing.Size(162, 22);
			this.miTrayIconOptionsChange.Text = "Change options";
			this.miTrayIconOptionsChange.Click += new System.EventHandler(this.miTrayIconOptionsChange_Click);
			// 
			// miTrayIconOptionsSave
			// 
			this.miTrayIconOptionsSave.Name = "miTrayIconOptionsSave";
			this.miTrayIconOptionsSave.Size = new System.Drawing.Size(162, 22);
			this.miTrayIconOptionsSave.Text = "Save to file...";
			this.miTrayIconOptionsSave.Click += new System.EventHandler(this.miTrayIconOptionsSave_Click);
			// 
			// miTrayIconOptionsLoad
			// 
			this.miTrayIconOptionsLoad.Name = "miTrayIconOptionsLoad";
			this.miTrayIconOptionsLoad.Size = new System.Drawing.Size(162, 22);
			this.miTrayIconOptionsLoad.Text = "Load from file...";
			this.miTrayIconOptionsLoad.Click += new System.EventHandler(this.miTrayIconOptionsLoad_Click);
			// 
			// miTrayIconAbout
			// 
			this.miTrayIconAbout.Name = "miTrayIconAbout";
			this.miTrayIconAbout.Size = new System.Drawing.Size(204, 22);
			this.miTrayIconAbout.Text = "About PresentationMode";
			this.miTrayIconAbout.Click += new System.EventHandler(this.miTrayIconAbout_Click);
			// 
			// miTrayIconHelp
			// 
			this.miTrayIconHelp.Name = "miTrayIconHelp";
			this.miTrayIconHelp.Size = new System.Drawing.Size(204, 22);
			this.miTrayIconHelp.Text = "Help";
			this.miTrayIconHelp.Click += new System.EventHandler(this.miTrayIconHelp_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(201, 6);
			// 
			// miTrayIconHideMirroredDisplay
			// 
			this.miTrayIconHideMirroredDisplay.Name = "miTrayIconHideMirroredDisplay";
			this.miTrayIconHideMirroredDisplay.Size = new System.Drawing.Size(204, 22);
			this.miTrayIconHideMirroredDisplay.Text = "Hide mirrored display";
			this.miTrayIconHideMirroredDisplay.Click += new System.EventHandler(this.miTrayIconHideMirroredDisplay_Click);
			// 
			// mnuCallouts
			// 
			this.mnuCallouts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconAddCallout,
            this.miTrayIconClearAllCallouts});
			this.mnuCallouts.Name = "mnuCallouts";
			this.mnuCallouts.Size = new System.Drawing.Size(204, 22);
			this.mnuCallouts.Text = "Callouts";
			this.mnuCallouts.DropDownOpening += new System.EventHandler(this.mnuCallouts_DropDownOpening);
			// 
			// miTrayIconAddCallout
			// 
			this.miTrayIconAddCallout.Name = "miTrayIconAddCallout";
			this.miTrayIconAddCallout.Size = new System.Drawing.Size(138, 22);
			this.miTrayIconAddCallout.Text = "Add callout";
			this.miTrayIconAddCallout.Click += new System.EventHandler(this.miTrayIconAddCallout_Click);
			// 
			// miTrayIconClearAllCallouts
			// 
			this.miTrayIconClearAllCallouts.Name = "miTrayIconClearAllCallouts";
			this.miTrayIconClearAllCallouts.Size = new System.Drawing.Size(138, 22);
			this.miTrayIconClearAllCallouts.Text = "Clear all";
			this.miTrayIconClearAllCallouts.Click += new System.EventHandler(this.miTrayIconClearAllCallouts_Click);
			// 
			// mnuTrayIconImages
			// 
			this.mnuTrayIconImages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconClearImages,
            this.toolStripMenuItem4,
            this.miTrayIconSetNewStaticImage,
            this.miTrayIconSetPreviousStaticImage,
            this.toolStripMenuItem3,
            this.miTrayIconSetNewOverlayImage,
            this.miTrayIconSetPreviousOverlayImage});
			this.mnuTrayIconImages.Name = "mnuTrayIconImages";
			this.mnuTrayIconImages.Size = new System.Drawing.Size(204, 22);
			this.mnuTrayIconImages.Text = "Images";
			this.mnuTrayIconImages.DropDownOpening += new System.EventHandler(this.mnuTrayIconImages_DropDownOpening);
			// 
			// miTrayIconClearImages
			// 
			this.miTrayIconClearImages.Name = "miTrayIconClearImages";
			this.miTrayIconClearImages.Size = new System.Drawing.Size(215, 22);
			this.miTrayIconClearImages.Text = "Clear";
			this.miTrayIconClearImages.Click += new System.EventHandler(this.miTrayIconClearImages_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(212, 6);
			// 
			// miTrayIconSetNewStaticImage
			// 
			this.miTrayIconSetNewStaticImage.Name = "miTrayIconSetNewStaticImage";
			this.miTrayIconSetNewStaticImage.Size = new System.Drawing.Size(215, 22);
			this.miTrayIconSetNewStaticImage.Text = "Set new static image";
			this.miTrayIconSetNewStaticImage.Click += new System.EventHandler(this.miTrayIconSetNewStaticImage_Click);
			// 
			// miTrayIconSetPreviousStaticImage
			// 
			this.miTrayIconSetPreviousStaticImage.Name = "miTrayIconSetPreviousStaticImage";
			this.miTrayIconSetPreviousStaticImage.Size = new System.Drawing.Size(215, 22);
			this.miTrayIconSetPreviousStaticImage.Text = "Set previous static image";
			this.miTrayIconSetPreviousStaticImage.Click += new System.EventHandler(this.miTrayIconSetPreviousStaticImage_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(212, 6);
			// 
			// miTrayIconSetNewOverlayImage
			// 
			this.miTrayIconSetNewOverlayImage.Name = "miTrayIconSetNewOverlayImage";
			this.miTrayIconSetNewOverlayImage.Size = new System.Drawing.Size(215, 22);
			this.miTrayIconSetNewOverlayImage.Text = "Set new overlay image";
			this.miTrayIconSetNewOverlayImage.Click += new System.EventHandler(this.miTrayIconSetNewOverlayImage_Click);
			// 
			// miTrayIconSetPreviousOverlayImage
			// 
			this.miTrayIconSetPreviousOverlayImage.Name = "miTrayIconSetPreviousOverlayImage";
			this.miTrayIconSetPreviousOverlayImage.Size = new System.Drawing.Size(215, 22);
			this.miTrayIconSetPreviousOverlayImage.Text = "Set previous overlay image";
			this.miTrayIconSetPreviousOverlayImage.Click += new System.EventHandler(this.miTrayIconSetPreviousOverlayImage_Click);
			// 
			// mnuTrayIconPause
			// 
			this.mnuTrayIconPause.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconPauseConfigure,
            this.miTrayIconPauseToggle});
			this.mnuTrayIconPause.Name = "mnuTrayIconPause";
			this.mnuTrayIconPause.Size = new System.Drawing.Size(204, 22);
			this.mnuTrayIconPause.Text = "Pause";
			// 
			// miTrayIconPauseConfigure
			// 
			this.miTrayIconPauseConfigure.Name = "miTrayIconPauseConfigure";
			this.miTrayIconPauseConfigure.Size = new System.Drawing.Size(199, 22);
			this.miTrayIconPauseConfigure.Text = "Configure pause screen";
			this.miTrayIconPauseConfigure.Click += new System.EventHandler(this.miTrayIconPauseConfigure_Click);
			// 
			// miTrayIconPauseToggle
			// 
			this.miTrayIconPauseToggle.Name = "miTrayIconPauseToggle";
			this.miTrayIconPauseToggle.Size = new System.Drawing.Size(199, 22);
			this.miTrayIconPauseToggle.Text = "Toggle pause";
			this.miTrayIconPauseToggle.Click += new System.EventHandler(this.miTrayIconPauseToggle_Click);
			// 
			// mnuTrayIconZoom
			// 
			this.mnuTrayIconZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconZoomStop,
            this.miTrayIconZoomToggle});
			this.mnuTrayIconZoom.Name = "mnuTrayIconZoom";
			this.mnuTrayIconZoom.Size = new System.Drawing.Size(204, 22);
			this.mnuTrayIconZoom.Text = "Zoom";
			// 
			// miTrayIconZoomStop
			// 
			this.miTrayIconZoomStop.Name = "miTrayIconZoomStop";
			this.miTrayIconZoomStop.Size = new System.Drawing.Size(149, 22);
			this.miTrayIconZoomStop.Text = "Stop zooming";
			this.miTrayIconZoomStop.Click += new System.EventHandler(this.miTrayIconZoomStop_Click);
			// 
			// miTrayIconZoomToggle
			// 
			this.miTrayIconZoomToggle.Name = "miTrayIconZoomToggle";
			this.miTrayIconZoomToggle.Size = new System.Drawing.Size(149, 22);
			this.miTrayIconZoomToggle.Text = "Toggle zoom";
			this.miTrayIconZoomToggle.Click += new System.EventHandler(this.miTrayIconZoomToggle_Click);
			// 
			// mnuTrayIconHighlight
			// 
			this.mnuTrayIconHighlight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrayIconHighlightQuick,
            this.miTrayIconHighlightToggle});
			this.mnuTrayIconHighlight.Name = "mnuTrayIconHighlight";
			this.mnuTrayIconHighlight.Size = new System.Drawing.Size(204, 22);
			this.mnuTrayIconHighlight.Text = "Highlight";
			// 
			// miTrayIconHighlightQuick
			// 
			this.miTrayIconHighlightQuick.Name = "miTrayIconHighlightQuick";
			this.miTrayIconHighlightQuick.Size = new System.Drawing.Size(160, 22);
			this.miTrayIconHighlightQuick.Text = "Quick highlight";
			this.miTrayIconHighlightQuick.Click += new System.EventHandler(this.miTrayIconHighlightQuick_Click);
			// 
			// miTrayIconHighlightToggle
			// 
			this.miTrayIconHighlightToggle.Name = "miTrayIconHighlightToggle";
			this.miTrayIconHighlightToggle.Size = new System.Drawing.Size(160, 22);
			this.miTrayIconHighlightToggle.Text = "Toggle highlight";
			this.miTrayIconHighlightToggle.Click += new System.EventHandler(this.miTrayIconHighlightToggle_Click);
			// 
			// miTrayIconSavedViews
			// 
			this.miTrayIconSavedViews.Name = "miTrayIconSavedViews";
			this.miTrayIconSavedViews.Size = new System.Drawing.Size(204, 22);
			this.miTrayIconSavedViews.Text = "Saved views";
			this.miTrayIconSavedViews.Click += new System.EventHandler(this.miTrayIconSavedViews_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(201, 6);
			// 
			// miTrayIconExit
			// 
			this.miTrayIconExit.Name = "miTrayIconExit";
			this.miTrayIconExit.Size = new System.Drawing.Size(204, 22);
			this.miTrayIconExit.Text = "Exit PresentationMode";
			this.miTrayIconExit.Click += new System.EventHandler(this.miTrayIconExit_Click);
			// 
			// timerUpdateMirroredDisplay
			// 
			this.timerUpdateMirroredDisplay.Enabled = true;
			this.timerUpdateMirroredDisplay.Interval = 20;
			this.timerUpdateMirroredDisplay.Tick += new System.EventHandler(this.timerUpdateMirroredDisplay_Tick);
			// 
			// timerRecalculateHighlightImage
			// 
			this.timerRecalculateHighlightImage.Interval = 250;
			this.timerRecalculateHighlightImage.Tick += new System.EventHandler(this.timerRecalculateHighlightImage_Tick);
			// 
			// dlgLoadConfiguration
			// 
			this.dlgLoadConfiguration.DefaultExt = "xml";
			this.dlgLoadConfiguration.FileName = "PresentationMode Configuration.xml";
			this.dlgLoadConfiguration.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
			this.dlgLoadConfiguration.Title = "Select configuration file to load";
			// 
			// dlgSaveConfiguration
			// 
			this.dlgSaveConfiguration.DefaultExt = "xml";
			this.dlgSaveConfiguration.FileName = "PresentationMode Configuration.xml";
			this.dlgSaveConfiguration.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
			this.dlgSaveConfiguration.Title = "Select filename to save configuration to";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.ControlBox = false;
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MainForm";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
			this.cmTrayIcon.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.NotifyIcon niMainForm;
		private System.Windows.Forms.Timer timerUpdateMirroredDisplay;
		private System.Windows.Forms.ContextMenuStrip cmTrayIcon;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconExit;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuTrayIconPause;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconPauseConfigure;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconPauseToggle;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconAbout;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuTrayIconZoom;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconZoomStop;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconZoomToggle;
		private System.Windows.Forms.ToolStripMenuItem mnuTrayIconHighlight;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconHighlightQuick;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconHighlightToggle;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.Timer timerRecalculateHighlightImage;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconSavedViews;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconOptionsChange;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconOptionsSave;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconOptionsLoad;
		private System.Windows.Forms.OpenFileDialog dlgLoadConfiguration;
		private System.Windows.Forms.SaveFileDialog dlgSaveConfiguration;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconHelp;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconHideMirroredDisplay;
		private System.Windows.Forms.ToolStripMenuItem mnuTrayIconImages;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconClearImages;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconSetNewStaticImage;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconSetPreviousStaticImage;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconSetNewOverlayImage;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconSetPreviousOverlayImage;
		private System.Windows.Forms.ToolStripMenuItem mnuCallouts;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconClearAllCallouts;
		private System.Windows.Forms.ToolStripMenuItem miTrayIconAddCallout;
	}
}
