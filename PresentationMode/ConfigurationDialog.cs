/*
 * Defines the settings dialog: it copies ApplicationSettings.Current into its controls, lets the
 * user edit hotkeys, colours, folders, displays, on-screen shortcut mappings and visual-effect
 * warnings, and writes everything back only when OK passes validation. The constructor fills the
 * controls after InitializeComponent has built and wired them. btOK_Click checks the image folder
 * and looks for duplicate hotkeys, then copies every control value back, rebuilds the shortcut
 * list and calls SaveDefault. Cancel writes nothing. Small handlers keep the enabled state of
 * dependent controls in step with their master checkboxes.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using PresentationMode.Controls;

#endregion

namespace PresentationMode
{
	public class ConfigurationDialog : Form
	{
        #region Private fields

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose has to check it for null.
        /// </summary>
        private IContainer components;
        private KeyboardShortCutControl kscZoomToggle;
        private KeyboardShortCutControl kscFreeze;
        private KeyboardShortCutControl kscRezoom;
        private Button btOK;
        private Button btCancel;
        private KeyboardShortCutControl kscFollowMouse;
        private KeyboardShortCutControl kscDrawMode;
        private KeyboardShortCutControl kscLocateMouse;
        private Label lblImageFolder;
        private TextBox eImageFolder;
        private Button btSelectImageFolder;
        private KeyboardShortCutControl kscScreenshot;
        private KeyboardShortCutControl kscQuickHighlight;
        private KeyboardShortCutControl kscHighlight;
        private TabControl tcConfiguration;
        private TabPage tpHotkeys;
        private TabPage tpMiscellaneous;
        private ColorDialog dlgSelectColor;
        private GroupBox grpFolders;
        private GroupBox grpColors;
        private Label lblFadeoutColor;
        /// <summary>
        /// Both colour swatches store their colour in BackColor, and panelColor_Click edits it
        /// there; btOK_Click reads it back from BackColor.
        /// </summary>
        private Panel paFadeoutColor;
        private Label lblPauseBackgroundColor;
        private Panel paPauseBackgroundColor;
        private KeyboardShortCutControl kscRadialMenu;
        private KeyboardShortCutControl kscSavedViews;
        private GroupBox grpPerformance;
        private CheckBox chkAnimateMoveHighlight;
        private CheckBox chkAnimateMoveZoom;
        private CheckBox chkCacheZoomBitmaps;
        private GroupBox grpDisplays;
        private Button btIdentifyDisplays;
        /// <summary>
        /// The item index in both display combos equals the index into Screen.AllScreens, because
        /// the constructor adds one item per screen to each combo in the same order.
        /// </summary>
        private ComboBox cbMirroredDisplays;
        private ComboBox cbPresenterDisplay;
        private Label lblMirroredDisplay;
        private Label lblPresenterDisplay;
        private TabPage tpVisualKeys;
        /// <summary>
        /// Each line of this multiline box becomes one entry of KeyboardShortcuts when OK is
        /// pressed.
        /// </summary>
        private TextBox eKeyboardShortcutMappings;
        private Label lblKeyboardShortcutMappings;
        private CheckBox chkShowKeyboardShortcuts;
        private GroupBox grpPause;
        private Label lblPauseBackgroundImageFileName;
        private TextBox ePauseBackgroundImageFileName;
        private Button btSelectPauseBackgroundImageFile;
        private FolderBrowserDialog dlgSelectImageFolder;
        private OpenFileDialog dlgSelectPauseBackgroundImageFile;
        private Button btHelp;
        private TabPage tpWarnings;
        private CheckBox chkFXScrolling;
        private CheckBox chkFXComboBoxAnimation;
        private CheckBox chkFXMenuShadow;
        private CheckBox chkFXMenuAnimation;
        private CheckBox chkFXWindowAnimation;
        private CheckBox chkFXClearType;
        /// <summary>
        /// This master flag enables or disables the other chkFX boxes through UpdateWarningsUI.
        /// </summary>
        private CheckBox chkFXWarningsEnabled;
        private Button btLoadDefaultKeyboardShortcutMappings;
        private CheckBox chkShowSplashScreen;
        private CheckBox chkFX3rdParty;

        #endregion

        #region Constructor

        /// <summary>
        /// The hotkey controls get the result of Clone() rather than the stored setting objects,
        /// and nothing is written to ApplicationSettings.Current until btOK_Click runs.
        /// </summary>
        public ConfigurationDialog()
		{
			InitializeComponent();

            // Read application settings
            chkShowSplashScreen.Checked = ApplicationSettings.Current.ShowSplashScreen;
            // Every shortcut setting is expected to be non-null here, because Clone() is called on
            // each one without a check.
            kscFreeze.KeyboardShortCut = ApplicationSettings.Current.FreezeKey.Clone();
            kscZoomToggle.KeyboardShortCut = ApplicationSettings.Current.ZoomKey.Clone();
            kscRezoom.KeyboardShortCut = ApplicationSettings.Current.ReZoomKey.Clone();
            kscFollowMouse.KeyboardShortCut = ApplicationSettings.Current.FollowMouseKey.Clone();
            kscDrawMode.KeyboardShortCut = ApplicationSettings.Current.DrawKey.Clone();
            kscLocateMouse.KeyboardShortCut = ApplicationSettings.Current.LocateMouseKey.Clone();
            kscHighlight.KeyboardShortCut = ApplicationSettings.Current.HighlightKey.Clone();
            kscQuickHighlight.KeyboardShortCut = ApplicationSettings.Current.QuickHighlightKey.Clone();
            kscRadialMenu.KeyboardShortCut = ApplicationSettings.Current.RadialMenuKey.Clone();
            kscSavedViews.KeyboardShortCut = ApplicationSettings.Current.SavedViewsKey.Clone();
            kscScreenshot.KeyboardShortCut = ApplicationSettings.Current.ScreenshotKey.Clone();
			paFadeoutColor.BackColor = ApplicationSettings.Current.FadeoutColor;
            paPauseBackgroundColor.BackColor = ApplicationSettings.Current.PauseBackgroundColor;
			chkAnimateMoveHighlight.Checked = ApplicationSettings.Current.AnimateMoveHighlight;
			chkAnimateMoveZoom.Checked = ApplicationSettings.Current.AnimateMoveZoom;
			chkCacheZoomBitmaps.Checked = ApplicationSettings.Current.CacheZoomBitmapObjects;
			eImageFolder.Text = ApplicationSettings.Current.ImageFolder;
            chkShowKeyboardShortcuts.Checked = ApplicationSettings.Current.ShowKeyboardShortcuts;
            // ToArray gives the text box a separate array, so editing the lines does not touch the
            // stored list.
            eKeyboardShortcutMappings.Lines = ApplicationSettings.Current.KeyboardShortcuts.ToArray();
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                // Example: a second screen with 1280x1024 bounds is listed as "Display #2 (1280 x
                // 1024)". The number shown is one-based, while the item index stays zero-based.
                string strDesc = string.Format("Display #{0} ({1} x {2})", i + 1, Screen.AllScreens[i].Bounds.Width, Screen.AllScreens[i].Bounds.Height);
                cbPresenterDisplay.Items.Add(strDesc);
                cbMirroredDisplays.Items.Add(strDesc);
            }
            // Stored indexes address Screen.AllScreens. One beyond the screens now attached
            // selects nothing (-1), so the user picks the display again.
            cbPresenterDisplay.SelectedIndex = ApplicationSettings.Current.PresenterScreenIndex < Screen.AllScreens.Length ? ApplicationSettings.Current.PresenterScreenIndex : -1;
            // An index of -1 is below the length check and passes straight through, so a stored
            // "no selection" stays unselected.
            cbMirroredDisplays.SelectedIndex = ApplicationSettings.Current.MirrorScreenIndex < Screen.AllScreens.Length ? ApplicationSettings.Current.MirrorScreenIndex : -1;
            ePauseBackgroundImageFileName.Text = ApplicationSettings.Current.PauseBackgroundImageFileName;

            // Fix UI state
            eKeyboardShortcutMappings.Enabled = chkShowKeyboardShortcuts.Checked;
            // Setting Checked above raises CheckedChanged only when the value changes from the
            // default false. These two lines therefore handle the unchecked case explicitly.
            btLoadDefaultKeyboardShortcutMappings.Enabled = eKeyboardShortcutMappings.Enabled;
            // Each checkbox reflects one bit of the Warnings flags. The bit is tested with & and
            // compared to zero, so any other bits do not affect it.
            chkFXWarningsEnabled.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.WarningsEnabled) != 0);
            chkFXClearType.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.ClearType) != 0);
            chkFXWindowAnimation.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.WindowAnimation) != 0);
            chkFXMenuAnimation.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.MenuAnimation) != 0);
            chkFXMenuShadow.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.MenuShadow) != 0);
            chkFXComboBoxAnimation.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.ComboBoxAnimation) != 0);
            chkFXScrolling.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.Scrolling) != 0);
            chkFX3rdParty.Checked = ((ApplicationSettings.Current.Warnings & WindowsFXWarning.ThirdPartySoftware) != 0);
            UpdateWarningsUI();
		}

        #endregion

        #region CreateParams

        /// <summary>
        /// WS_EX_TOOLWINDOW is added only at run time, so the Windows Forms designer still shows an
        /// ordinary window. A tool window is kept off the taskbar and out of Alt+Tab.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cpReturn = base.CreateParams;
                if (!DesignMode)
                    cpReturn.ExStyle |= 0x00000080; // WS_EX_TOOLWINDOW
                return cpReturn;
            }
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Opens one borderless-covering IdentifyDisplayForm per screen, each sized to that
        /// screen's bounds and titled with the same one-based number the combos use. All forms
        /// share the captured list, so closing any one disposes the whole set, including itself.
        /// The dialog is then brought back to the front. Clicking again while a set is open creates
        /// a second, independent set.
        /// </summary>
        private void btIdentifyDisplays_Click(object sender, EventArgs e)
        {
            List<IdentifyDisplayForm> forms = new List<IdentifyDisplayForm>();
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                IdentifyDisplayForm iddForm = new IdentifyDisplayForm();
                iddForm.Bounds = Screen.AllScreens[i].Bounds;
                iddForm.Title = string.Format("Display #{0}", i + 1);
                iddForm.Show();
                iddForm.FormClosed += (s, ev) =>
                {
                    foreach (IdentifyDisplayForm form in forms)
                        form.Dispose();
                    forms.Clear();
                    BringToFront();
                    Select();
                };
                forms.Add(iddForm);
            }
        }

        /// <summary>
        /// Mappings can only be edited or reset while on-screen shortcuts are switched on.
        /// </summary>
        private void chkShowKeyboardShortcuts_CheckedChanged(object sender, EventArgs e)
        {
            eKeyboardShortcutMappings.Enabled = chkShowKeyboardShortcuts.Checked;
            btLoadDefaultKeyboardShortcutMappings.Enabled = eKeyboardShortcutMappings.Enabled;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Validate image folder
            eImageFolder.Text = eImageFolder.Text.Trim();
            // Example: " C:\Pics\ " is trimmed to "C:\Pics\" and then becomes "C:\Pics". Only one
            // trailing separator is removed. An empty folder is accepted and skips the existence
            // check.
            if (eImageFolder.Text.Length > 0 && eImageFolder.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
                eImageFolder.Text = eImageFolder.Text.Substring(0, eImageFolder.Text.Length - 1).Trim();
            if (eImageFolder.Text.Length > 0 && !Directory.Exists(eImageFolder.Text))
            {
                MessageDialog.Display(this, "Image folder does not exist", "The specified image folder does not exist.", MessageBoxIcon.Stop);
                return;
            }

            // Find all configured keyboard shortcuts, and validate that there are no duplicates
            List<KeyboardShortCutControl> keyboardShortcuts = new List<KeyboardShortCutControl>();
            // Only direct children of the Hotkeys tab are scanned, and all eleven
            // KeyboardShortCutControls sit there. The colour is reset first so that red marks from
            // an earlier failed attempt are cleared. Shortcuts with MainKey None are left out, so
            // several unassigned hotkeys never count as duplicates.
            foreach (Control ctrl in tpHotkeys.Controls)
                if (ctrl is KeyboardShortCutControl)
                {
                    ctrl.BackColor = SystemColors.Control;
                    if (((KeyboardShortCutControl)ctrl).KeyboardShortCut.MainKey != Keys.None)
                        keyboardShortcuts.Add((KeyboardShortCutControl)ctrl);
                }
            // Sort keyboard shortcuts - this way duplicated elements are put side by side in the list
            keyboardShortcuts.Sort(delegate(KeyboardShortCutControl ctrl1, KeyboardShortCutControl ctrl2)
            {
                // Shortcuts are compared by their ToString text. Two shortcuts count as the same
                // only if they print identically.
                return Comparer<string>.Default.Compare(ctrl1.KeyboardShortCut.ToString(), ctrl2.KeyboardShortCut.ToString());
            });
            // Search for duplicates
            bool bInvalidKeyboardShortcuts = false;
            // Equal texts are adjacent after sorting, so one pass over neighbours finds every
            // duplicate. Example: texts A, B, A sort to A, A, B, and i=1 marks the first two red.
            // With three equal texts, i=1 and i=2 together mark all three.
            for (int i = 1; i < keyboardShortcuts.Count; i++)
                if (keyboardShortcuts[i - 1].KeyboardShortCut.ToString() == keyboardShortcuts[i].KeyboardShortCut.ToString())
                {
                    keyboardShortcuts[i - 1].BackColor = Color.FromArgb(255, 128, 128);
                    keyboardShortcuts[i].BackColor = Color.FromArgb(255, 128, 128);
                    bInvalidKeyboardShortcuts = true;
                }
            if (bInvalidKeyboardShortcuts)
            {
                MessageDialog.Display(this, "Duplicate keyboard shortcuts", "Two or more keyboard shortcuts have been configured to the same key and modifier key combination.", MessageBoxIcon.Stop);
                return;
            }

            // Save settings
            ApplicationSettings.Current.ShowSplashScreen = chkShowSplashScreen.Checked;
            ApplicationSettings.Current.ImageFolder = eImageFolder.Text;
            ApplicationSettings.Current.FreezeKey = kscFreeze.KeyboardShortCut;
            ApplicationSettings.Current.ZoomKey = kscZoomToggle.KeyboardShortCut;
            ApplicationSettings.Current.ReZoomKey = kscRezoom.KeyboardShortCut;
            ApplicationSettings.Current.FollowMouseKey = kscFollowMouse.KeyboardShortCut;
            ApplicationSettings.Current.LocateMouseKey = kscLocateMouse.KeyboardShortCut;
            ApplicationSettings.Current.DrawKey = kscDrawMode.KeyboardShortCut;
            ApplicationSettings.Current.HighlightKey = kscHighlight.KeyboardShortCut;
            ApplicationSettings.Current.QuickHighlightKey = kscQuickHighlight.KeyboardShortCut;
            ApplicationSettings.Current.RadialMenuKey = kscRadialMenu.KeyboardShortCut;
            ApplicationSettings.Current.SavedViewsKey = kscSavedViews.KeyboardShortCut;
            ApplicationSettings.Current.ScreenshotKey = kscScreenshot.KeyboardShortCut;
            ApplicationSettings.Current.FadeoutColor = paFadeoutColor.BackColor;
            ApplicationSettings.Current.PauseBackgroundColor = paPauseBackgroundColor.BackColor;
            ApplicationSettings.Current.AnimateMoveHighlight = chkAnimateMoveHighlight.Checked;
            ApplicationSettings.Current.AnimateMoveZoom = chkAnimateMoveZoom.Checked;
            ApplicationSettings.Current.CacheZoomBitmapObjects = chkCacheZoomBitmaps.Checked;
            ApplicationSettings.Current.PresenterScreenIndex = cbPresenterDisplay.SelectedIndex;
            ApplicationSettings.Current.MirrorScreenIndex = cbMirroredDisplays.SelectedIndex;
            ApplicationSettings.Current.ShowKeyboardShortcuts = chkShowKeyboardShortcuts.Checked;
            // The list is cleared and refilled with the trimmed lines, and blank lines are kept as
            // empty strings. RebuildKeyboardShortcuts runs only after the list is complete.
            ApplicationSettings.Current.KeyboardShortcuts.Clear();
            ApplicationSettings.Current.PauseBackgroundImageFileName = ePauseBackgroundImageFileName.Text;
            foreach (string strShortcut in eKeyboardShortcutMappings.Lines)
                ApplicationSettings.Current.KeyboardShortcuts.Add(strShortcut.Trim());
            ApplicationSettings.Current.RebuildKeyboardShortcuts();
            // Each checked box adds its flag bit by OR-ing ints, and the result is cast back to
            // the enum. The sub-flags keep their checked state even when WarningsEnabled is off.
            ApplicationSettings.Current.Warnings = (WindowsFXWarning)(
                (chkFXWarningsEnabled.Checked ? (int)WindowsFXWarning.WarningsEnabled : 0) |
                (chkFXClearType.Checked ? (int)WindowsFXWarning.ClearType : 0) |
                (chkFXWindowAnimation.Checked ? (int)WindowsFXWarning.WindowAnimation : 0) |
                (chkFXMenuAnimation.Checked ? (int)WindowsFXWarning.MenuAnimation : 0) |
                (chkFXMenuShadow.Checked ? (int)WindowsFXWarning.MenuShadow : 0) |
                (chkFXComboBoxAnimation.Checked ? (int)WindowsFXWarning.ComboBoxAnimation : 0) |
                (chkFXScrolling.Checked ? (int)WindowsFXWarning.Scrolling : 0) |
                (chkFX3rdParty.Checked ? (int)WindowsFXWarning.ThirdPartySoftware : 0)
            );
            // SaveDefault runs only after every field above has been assigned.
            ApplicationSettings.Current.SaveDefault();

            // Setting DialogResult closes the dialog when it was opened with ShowDialog.
            DialogResult = DialogResult.OK;
        }

		/// <summary>
		/// Shared by both colour swatches, which are told apart by sender. The picker opens preset
		/// to the current colour, and cancelling leaves the colour unchanged.
		/// </summary>
		private void panelColor_Click(object sender, EventArgs e)
		{
			Panel paPanel = (Panel)sender;
			dlgSelectColor.Color = paPanel.BackColor;
			if (dlgSelectColor.ShowDialog() == DialogResult.OK)
				paPanel.BackColor = dlgSelectColor.Color;
		}

        /// <summary>
        /// The folder browser opens at the path currently typed in the box. The typed text is
        /// replaced only when the user confirms.
        /// </summary>
        private void btSelectImageFolder_Click(object sender, EventArgs e)
        {
            dlgSelectImageFolder.SelectedPath = eImageFolder.Text;
            if (dlgSelectImageFolder.ShowDialog() == DialogResult.OK)
                eImageFolder.Text = dlgSelectImageFolder.SelectedPath;
        }

        /// <summary>
        /// The file dialog opens with the typed file name preselected. On cancel the text box keeps
        /// its value.
        /// </summary>
        private void btSelectPauseBackgroundImageFile_Click(object sender, EventArgs e)
        {
            dlgSelectPauseBackgroundImageFile.FileName = ePauseBackgroundImageFileName.Text;
            if (dlgSelectPauseBackgroundImageFile.ShowDialog() == DialogResult.OK)
                ePauseBackgroundImageFileName.Text = dlgSelectPauseBackgroundImageFile.FileName;
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            // The help file name carries no directory.
            // The keyword form opens the same topic; Mono ignores the HelpNavigator form.
            Help.ShowHelp(this, "PresentationMode.chm", "Configuration.htm");
        }

        #endregion

        #region Misc

        /// <summary>
        /// The seven sub-options are enabled only while the master warning box is checked. Their
        /// Checked values are never changed here.
        /// </summary>
        private void UpdateWarningsUI()
        {
            chkFXWindowAnimation.Enabled = chkFXWarningsEnabled.Checked;
            chkFXClearType.Enabled = chkFXWarningsEnabled.Checked;
            chkFXMenuAnimation.Enabled = chkFXWarningsEnabled.Checked;
            chkFXMenuShadow.Enabled = chkFXWarningsEnabled.Checked;
            chkFXComboBoxAnimation.Enabled = chkFXWarningsEnabled.Checked;
            chkFXScrolling.Enabled = chkFXWarningsEnabled.Checked;
            chkFX3rdParty.Enabled = chkFXWarningsEnabled.Checked;
        }

        private void chkFXWarningsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            UpdateWarningsUI();
        }

        /// <summary>
        /// A fresh ApplicationSettings object supplies the defaults. Only its mapping lines are
        /// copied into the text box, so ApplicationSettings.Current and the other controls stay as
        /// they are until OK.
        /// </summary>
        private void btLoadDefaultKeyboardShortcutMappings_Click(object sender, EventArgs e)
        {
            // Create new settings object and extract the default keyboard mappings
            ApplicationSettings appSettings = new ApplicationSettings();
            appSettings.LoadDefaultSettings();
            eKeyboardShortcutMappings.Lines = appSettings.KeyboardShortcuts.ToArray();
        }

        #endregion

        #region Designer

        /// <summary>
        /// The base class is disposed after the container, whether or not components was ever
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end. The hotkey
        /// controls are docked Top and added in reverse order: the control added last, kscDrawMode,
        /// is docked first at y=3, which matches the top-to-bottom TabIndex order. btCancel's
        /// DialogResult closes the dialog without running any save code. The OK button is wired to
        /// btOK_Click instead. Both colour panels share one click handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationDialog));
            btOK = new Button();
            btCancel = new Button();
            lblImageFolder = new Label();
            eImageFolder = new TextBox();
            btSelectImageFolder = new Button();
            tcConfiguration = new TabControl();
            tpHotkeys = new TabPage();
            kscSavedViews = new KeyboardShortCutControl();
            kscRadialMenu = new KeyboardShortCutControl();
            kscFollowMouse = new KeyboardShortCutControl();
            kscQuickHighlight = new KeyboardShortCutControl();
            kscRezoom = new KeyboardShortCutControl();
            kscZoomToggle = new KeyboardShortCutControl();
            kscHighlight = new KeyboardShortCutControl();
            kscFreeze = new KeyboardShortCutControl();
            kscScreenshot = new KeyboardShortCutControl();
            kscLocateMouse = new KeyboardShortCutControl();
            kscDrawMode = new KeyboardShortCutControl();
            tpMiscellaneous = new TabPage();
            grpDisplays = new GroupBox();
            btIdentifyDisplays = new Button();
            cbMirroredDisplays = new ComboBox();
            cbPresenterDisplay = new ComboBox();
            lblMirroredDisplay = new Label();
            lblPresenterDisplay = new Label();
            grpPerformance = new GroupBox();
            chkShowSplashScreen = new CheckBox();
            chkAnimateMoveHighlight = new CheckBox();
            chkAnimateMoveZoom = new CheckBox();
            chkCacheZoomBitmaps = new CheckBox();
            grpPause = new GroupBox();
            lblPauseBackgroundImageFileName = new Label();
            ePauseBackgroundImageFileName = new TextBox();
            btSelectPauseBackgroundImageFile = new Button();
            grpFolders = new GroupBox();
            grpColors = new GroupBox();
            lblPauseBackgroundColor = new Label();
            lblFadeoutColor = new Label();
            paPauseBackgroundColor = new Panel();
            paFadeoutColor = new Panel();
            tpVisualKeys = new TabPage();
            btLoadDefaultKeyboardShortcutMappings = new Button();
            eKeyboardShortcutMappings = new TextBox();
            lblKeyboardShortcutMappings = new Label();
            chkShowKeyboardShortcuts = new CheckBox();
            tpWarnings = new TabPage();
            chkFXWarningsEnabled = new CheckBox();
            chkFXScrolling = new CheckBox();
            chkFXComboBoxAnimation = new CheckBox();
            chkFXMenuShadow = new CheckBox();
            chkFXMenuAnimation = new CheckBox();
            chkFXWindowAnimation = new CheckBox();
            chkFXClearType = new CheckBox();
            dlgSelectColor = new ColorDialog();
            dlgSelectImageFolder = new FolderBrowserDialog();
            dlgSelectPauseBackgroundImageFile = new OpenFileDialog();
            btHelp = new Button();
            chkFX3rdParty = new CheckBox();
            tcConfiguration.SuspendLayout();
            tpHotkeys.SuspendLayout();
            tpMiscellaneous.SuspendLayout();
            grpDisplays.SuspendLayout();
            grpPerformance.SuspendLayout();
            grpPause.SuspendLayout();
            grpFolders.SuspendLayout();
            grpColors.SuspendLayout();
            tpVisualKeys.SuspendLayout();
            tpWarnings.SuspendLayout();
            SuspendLayout();
            // 
            // btOK
            // 
            btOK.Image = Properties.Resources.OK;
            btOK.ImageAlign = ContentAlignment.MiddleLeft;
            btOK.Location = new Point(4, 537);
            btOK.Name = "btOK";
            btOK.Size = new Size(96, 23);
            btOK.TabIndex = 1;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += new EventHandler(btOK_Click);
            // 
            // btCancel
            // 
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Image = Properties.Resources.Delete;
            btCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btCancel.Location = new Point(106, 537);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(96, 23);
            btCancel.TabIndex = 2;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // lblImageFolder
            // 
            lblImageFolder.AutoSize = true;
            lblImageFolder.Location = new Point(6, 16);
            lblImageFolder.Name = "lblImageFolder";
            lblImageFolder.Size = new Size(65, 13);
            lblImageFolder.TabIndex = 0;
            lblImageFolder.Text = "Image folder";
            // 
            // eImageFolder
            // 
            eImageFolder.Location = new Point(9, 32);
            eImageFolder.Name = "eImageFolder";
            eImageFolder.Size = new Size(297, 20);
            eImageFolder.TabIndex = 1;
            // 
            // btSelectImageFolder
            // 
            btSelectImageFolder.Location = new Point(312, 32);
            btSelectImageFolder.Name = "btSelectImageFolder";
            btSelectImageFolder.Size = new Size(25, 20);
            btSelectImageFolder.TabIndex = 2;
            btSelectImageFolder.Text = "...";
            btSelectImageFolder.UseVisualStyleBackColor = true;
            btSelectImageFolder.Click += new EventHandler(btSelectImageFolder_Click);
            // 
            // tcConfiguration
            // 
            tcConfiguration.Controls.Add(tpHotkeys);
            tcConfiguration.Controls.Add(tpMiscellaneous);
            tcConfiguration.Controls.Add(tpVisualKeys);
            tcConfiguration.Controls.Add(tpWarnings);
            tcConfiguration.Location = new Point(4, 4);
            tcConfiguration.Name = "tcConfiguration";
            tcConfiguration.SelectedIndex = 0;
            tcConfiguration.Size = new Size(366, 527);
            tcConfiguration.TabIndex = 0;
            // 
            // tpHotkeys
            // 
            tpHotkeys.Controls.Add(kscSavedViews);
            tpHotkeys.Controls.Add(kscRadialMenu);
            tpHotkeys.Controls.Add(kscFollowMouse);
            tpHotkeys.Controls.Add(kscQuickHighlight);
            tpHotkeys.Controls.Add(kscRezoom);
            tpHotkeys.Controls.Add(kscZoomToggle);
            tpHotkeys.Controls.Add(kscHighlight);
            tpHotkeys.Controls.Add(kscFreeze);
            tpHotkeys.Controls.Add(kscScreenshot);
            tpHotkeys.Controls.Add(kscLocateMouse);
            tpHotkeys.Controls.Add(kscDrawMode);
            tpHotkeys.Location = new Point(4, 22);
            tpHotkeys.Name = "tpHotkeys";
            tpHotkeys.Padding = new Padding(3);
            tpHotkeys.Size = new Size(358, 501);
            tpHotkeys.TabIndex = 0;
            tpHotkeys.Text = "Hotkeys";
            tpHotkeys.UseVisualStyleBackColor = true;
            // 
            // kscSavedViews
            // 
            kscSavedViews.Dock = DockStyle.Top;
            kscSavedViews.KeyboardShortCut = null;
            kscSavedViews.Location = new Point(3, 453);
            kscSavedViews.Name = "kscSavedViews";
            kscSavedViews.Size = new Size(352, 45);
            kscSavedViews.TabIndex = 10;
            kscSavedViews.Title = "Saved Views Dialog";
            // 
            // kscRadialMenu
            // 
            kscRadialMenu.Dock = DockStyle.Top;
            kscRadialMenu.KeyboardShortCut = null;
            kscRadialMenu.Location = new Point(3, 408);
            kscRadialMenu.Name = "kscRadialMenu";
            kscRadialMenu.Size = new Size(352, 45);
            kscRadialMenu.TabIndex = 9;
            kscRadialMenu.Title = "Toggle radial menu";
            // 
            // kscFollowMouse
            // 
            kscFollowMouse.Dock = DockStyle.Top;
            kscFollowMouse.KeyboardShortCut = null;
            kscFollowMouse.Location = new Point(3, 363);
            kscFollowMouse.Name = "kscFollowMouse";
            kscFollowMouse.Size = new Size(352, 45);
            kscFollowMouse.TabIndex = 8;
            kscFollowMouse.Title = "Toggle follow mouse in zoomed mode ";
            // 
            // kscQuickHighlight
            // 
            kscQuickHighlight.Dock = DockStyle.Top;
            kscQuickHighlight.KeyboardShortCut = null;
            kscQuickHighlight.Location = new Point(3, 318);
            kscQuickHighlight.Name = "kscQuickHighlight";
            kscQuickHighlight.Size = new Size(352, 45);
            kscQuickHighlight.TabIndex = 7;
            kscQuickHighlight.Title = "Quick Highlight";
            // 
            // kscRezoom
            // 
            kscRezoom.Dock = DockStyle.Top;
            kscRezoom.KeyboardShortCut = null;
            kscRezoom.Location = new Point(3, 273);
            kscRezoom.Name = "kscRezoom";
            kscRezoom.Size = new Size(352, 45);
            kscRezoom.TabIndex = 6;
            kscRezoom.Title = "Re-zoom (toggle zoom mode without moving zoom area)";
            // 
            // kscZoomToggle
            // 
            kscZoomToggle.Dock = DockStyle.Top;
            kscZoomToggle.KeyboardShortCut = null;
            kscZoomToggle.Location = new Point(3, 228);
            kscZoomToggle.Name = "kscZoomToggle";
            kscZoomToggle.Size = new Size(352, 45);
            kscZoomToggle.TabIndex = 5;
            kscZoomToggle.Title = "Toggle zoom mode";
            // 
            // kscHighlight
            // 
            kscHighlight.Dock = DockStyle.Top;
            kscHighlight.KeyboardShortCut = null;
            kscHighlight.Location = new Point(3, 183);
            kscHighlight.Name = "kscHighlight";
            kscHighlight.Size = new Size(352, 45);
            kscHighlight.TabIndex = 4;
            kscHighlight.Title = "Highlight Toggle";
            // 
            // kscFreeze
            // 
            kscFreeze.Dock = DockStyle.Top;
            kscFreeze.KeyboardShortCut = null;
            kscFreeze.Location = new Point(3, 138);
            kscFreeze.Name = "kscFreeze";
            kscFreeze.Size = new Size(352, 45);
            kscFreeze.TabIndex = 3;
            kscFreeze.Title = "Freeze mirrored display";
            // 
            // kscScreenshot
            // 
            kscScreenshot.Dock = DockStyle.Top;
            kscScreenshot.KeyboardShortCut = null;
            kscScreenshot.Location = new Point(3, 93);
            kscScreenshot.Name = "kscScreenshot";
            kscScreenshot.Size = new Size(352, 45);
            kscScreenshot.TabIndex = 2;
            kscScreenshot.Title = "Save screenshot";
            // 
            // kscLocateMouse
            // 
            kscLocateMouse.Dock = DockStyle.Top;
            kscLocateMouse.KeyboardShortCut = null;
            kscLocateMouse.Location = new Point(3, 48);
            kscLocateMouse.Name = "kscLocateMouse";
            kscLocateMouse.Size = new Size(352, 45);
            kscLocateMouse.TabIndex = 1;
            kscLocateMouse.Title = "Locate mouse on screen";
            // 
            // kscDrawMode
            // 
            kscDrawMode.Dock = DockStyle.Top;
            kscDrawMode.KeyboardShortCut = null;
            kscDrawMode.Location = new Point(3, 3);
            kscDrawMode.Name = "kscDrawMode";
            kscDrawMode.Size = new Size(352, 45);
            kscDrawMode.TabIndex = 0;
            kscDrawMode.Title = "Toggle drawing mode";
            // 
            // tpMiscellaneous
            // 
            tpMiscellaneous.Controls.Add(grpDisplays);
            tpMiscellaneous.Controls.Add(grpPerformance);
            tpMiscellaneous.Controls.Add(grpPause);
            tpMiscellaneous.Controls.Add(grpFolders);
            tpMiscellaneous.Controls.Add(grpColors);
            tpMiscellaneous.Location = new Point(4, 22);
            tpMiscellaneous.Name = "tpMiscellaneous";
            tpMiscellaneous.Padding = new Padding(3);
            tpMiscellaneous.Size = new Size(358, 501);
            tpMiscellaneous.TabIndex = 1;
            tpMiscellaneous.Text = "Miscellaneous";
            tpMiscellaneous.UseVisualStyleBackColor = true;
            // 
            // grpDisplays
            // 
            grpDisplays.Controls.Add(btIdentifyDisplays);
            grpDisplays.Controls.Add(cbMirroredDisplays);
            grpDisplays.Controls.Add(cbPresenterDisplay);
            grpDisplays.Controls.Add(lblMirroredDisplay);
            grpDisplays.Controls.Add(lblPresenterDisplay);
            grpDisplays.Location = new Point(9, 280);
            grpDisplays.Name = "grpDisplays";
            grpDisplays.Size = new Size(343, 144);
            grpDisplays.TabIndex = 3;
            grpDisplays.TabStop = false;
            grpDisplays.Text = "Displays";
            // 
            // btIdentifyDisplays
            // 
            btIdentifyDisplays.Location = new Point(6, 113);
            btIdentifyDisplays.Name = "btIdentifyDisplays";
            btIdentifyDisplays.Size = new Size(75, 23);
            btIdentifyDisplays.TabIndex = 4;
            btIdentifyDisplays.Text = "Identify";
            btIdentifyDisplays.UseVisualStyleBackColor = true;
            btIdentifyDisplays.Click += new EventHandler(btIdentifyDisplays_Click);
            // 
            // cbMirroredDisplays
            // 
            cbMirroredDisplays.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMirroredDisplays.FormattingEnabled = true;
            cbMirroredDisplays.Location = new Point(6, 86);
            cbMirroredDisplays.Name = "cbMirroredDisplays";
            cbMirroredDisplays.Size = new Size(331, 21);
            cbMirroredDisplays.TabIndex = 3;
            // 
            // cbPresenterDisplay
            // 
            cbPresenterDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPresenterDisplay.FormattingEnabled = true;
            cbPresenterDisplay.Location = new Point(6, 37);
            cbPresenterDisplay.Name = "cbPresenterDisplay";
            cbPresenterDisplay.Size = new Size(331, 21);
            cbPresenterDisplay.TabIndex = 1;
            // 
            // lblMirroredDisplay
            // 
            lblMirroredDisplay.AutoSize = true;
            lblMirroredDisplay.Location = new Point(6, 69);
            lblMirroredDisplay.Name = "lblMirroredDisplay";
            lblMirroredDisplay.Size = new Size(80, 13);
            lblMirroredDisplay.TabIndex = 2;
            lblMirroredDisplay.Text = "Mirrored display";
            // 
            // lblPresenterDisplay
            // 
            lblPresenterDisplay.AutoSize = true;
            lblPresenterDisplay.Location = new Point(7, 20);
            lblPresenterDisplay.Name = "lblPresenterDisplay";
            lblPresenterDisplay.Size = new Size(87, 13);
            lblPresenterDisplay.TabIndex = 0;
            lblPresenterDisplay.Text = "Presenter display";
            // 
            // grpPerformance
            // 
            grpPerformance.Controls.Add(chkShowSplashScreen);
            grpPerformance.Controls.Add(chkAnimateMoveHighlight);
            grpPerformance.Controls.Add(chkAnimateMoveZoom);
            grpPerformance.Controls.Add(chkCacheZoomBitmaps);
            grpPerformance.Location = new Point(9, 158);
            grpPerformance.Name = "grpPerformance";
            grpPerformance.Size = new Size(343, 116);
            grpPerformance.TabIndex = 2;
            grpPerformance.TabStop = false;
            grpPerformance.Text = "Performance";
            // 
            // chkShowSplashScreen
            // 
            chkShowSplashScreen.AutoSize = true;
            chkShowSplashScreen.Location = new Point(6, 89);
            chkShowSplashScreen.Name = "chkShowSplashScreen";
            chkShowSplashScreen.Size = new Size(121, 17);
            chkShowSplashScreen.TabIndex = 3;
            chkShowSplashScreen.Text = "Show splash screen";
            chkShowSplashScreen.UseVisualStyleBackColor = true;
            // 
            // chkAnimateMoveHighlight
            // 
            chkAnimateMoveHighlight.AutoSize = true;
            chkAnimateMoveHighlight.Location = new Point(6, 66);
            chkAnimateMoveHighlight.Name = "chkAnimateMoveHighlight";
            chkAnimateMoveHighlight.Size = new Size(264, 17);
            chkAnimateMoveHighlight.TabIndex = 2;
            chkAnimateMoveHighlight.Text = "Animate moving highlight area when restoring view";
            chkAnimateMoveHighlight.UseVisualStyleBackColor = true;
            // 
            // chkAnimateMoveZoom
            // 
            chkAnimateMoveZoom.AutoSize = true;
            chkAnimateMoveZoom.Location = new Point(6, 43);
            chkAnimateMoveZoom.Name = "chkAnimateMoveZoom";
            chkAnimateMoveZoom.Size = new Size(250, 17);
            chkAnimateMoveZoom.TabIndex = 1;
            chkAnimateMoveZoom.Text = "Animate moving zoom area when restoring view";
            chkAnimateMoveZoom.UseVisualStyleBackColor = true;
            // 
            // chkCacheZoomBitmaps
            // 
            chkCacheZoomBitmaps.AutoSize = true;
            chkCacheZoomBitmaps.Location = new Point(7, 20);
            chkCacheZoomBitmaps.Name = "chkCacheZoomBitmaps";
            chkCacheZoomBitmaps.Size = new Size(316, 17);
            chkCacheZoomBitmaps.TabIndex = 0;
            chkCacheZoomBitmaps.Text = "Cache zoom bitmap objects ([x] = more memory, slightly faster)";
            chkCacheZoomBitmaps.UseVisualStyleBackColor = true;
            // 
            // grpPause
            // 
            grpPause.Controls.Add(lblPauseBackgroundImageFileName);
            grpPause.Controls.Add(ePauseBackgroundImageFileName);
            grpPause.Controls.Add(btSelectPauseBackgroundImageFile);
            grpPause.Location = new Point(9, 430);
            grpPause.Name = "grpPause";
            grpPause.Size = new Size(343, 64);
            grpPause.TabIndex = 4;
            grpPause.TabStop = false;
            grpPause.Text = "Pause";
            // 
            // lblPauseBackgroundImageFileName
            // 
            lblPauseBackgroundImageFileName.AutoSize = true;
            lblPauseBackgroundImageFileName.Location = new Point(6, 16);
            lblPauseBackgroundImageFileName.Name = "lblPauseBackgroundImageFileName";
            lblPauseBackgroundImageFileName.Size = new Size(138, 13);
            lblPauseBackgroundImageFileName.TabIndex = 0;
            lblPauseBackgroundImageFileName.Text = "Background image filename";
            // 
            // ePauseBackgroundImageFileName
            // 
            ePauseBackgroundImageFileName.Location = new Point(9, 32);
            ePauseBackgroundImageFileName.Name = "ePauseBackgroundImageFileName";
            ePauseBackgroundImageFileName.Size = new Size(297, 20);
            ePauseBackgroundImageFileName.TabIndex = 1;
            // 
            // btSelectPauseBackgroundImageFile
            // 
            btSelectPauseBackgroundImageFile.Location = new Point(312, 32);
            btSelectPauseBackgroundImageFile.Name = "btSelectPauseBackgroundImageFile";
            btSelectPauseBackgroundImageFile.Size = new Size(25, 20);
            btSelectPauseBackgroundImageFile.TabIndex = 2;
            btSelectPauseBackgroundImageFile.Text = "...";
            btSelectPauseBackgroundImageFile.UseVisualStyleBackColor = true;
            btSelectPauseBackgroundImageFile.Click += new EventHandler(btSelectPauseBackgroundImageFile_Click);
            // 
            // grpFolders
            // 
            grpFolders.Controls.Add(lblImageFolder);
            grpFolders.Controls.Add(eImageFolder);
            grpFolders.Controls.Add(btSelectImageFolder);
            grpFolders.Location = new Point(9, 6);
            grpFolders.Name = "grpFolders";
            grpFolders.Size = new Size(343, 66);
            grpFolders.TabIndex = 0;
            grpFolders.TabStop = false;
            grpFolders.Text = "Folders";
            // 
            // grpColors
            // 
            grpColors.Controls.Add(lblPauseBackgroundColor);
            grpColors.Controls.Add(lblFadeoutColor);
            grpColors.Controls.Add(paPauseBackgroundColor);
            grpColors.Controls.Add(paFadeoutColor);
            grpColors.Location = new Point(9, 78);
            grpColors.Name = "grpColors";
            grpColors.Size = new Size(343, 73);
            grpColors.TabIndex = 1;
            grpColors.TabStop = false;
            grpColors.Text = "Colors";
            // 
            // lblPauseBackgroundColor
            // 
            lblPauseBackgroundColor.AutoSize = true;
            lblPauseBackgroundColor.Location = new Point(27, 44);
            lblPauseBackgroundColor.Name = "lblPauseBackgroundColor";
            lblPauseBackgroundColor.Size = new Size(123, 13);
            lblPauseBackgroundColor.TabIndex = 3;
            lblPauseBackgroundColor.Text = "Pause background color";
            // 
            // lblFadeoutColor
            // 
            lblFadeoutColor.AutoSize = true;
            lblFadeoutColor.Location = new Point(27, 22);
            lblFadeoutColor.Name = "lblFadeoutColor";
            lblFadeoutColor.Size = new Size(127, 13);
            lblFadeoutColor.TabIndex = 1;
            lblFadeoutColor.Text = "Highlighting fadeout color";
            // 
            // paPauseBackgroundColor
            // 
            paPauseBackgroundColor.BorderStyle = BorderStyle.FixedSingle;
            paPauseBackgroundColor.Location = new Point(9, 42);
            paPauseBackgroundColor.Name = "paPauseBackgroundColor";
            paPauseBackgroundColor.Size = new Size(16, 16);
            paPauseBackgroundColor.TabIndex = 2;
            paPauseBackgroundColor.Click += new EventHandler(panelColor_Click);
            // 
            // paFadeoutColor
            // 
            paFadeoutColor.BorderStyle = BorderStyle.FixedSingle;
            paFadeoutColor.Location = new Point(9, 20);
            paFadeoutColor.Name = "paFadeoutColor";
            paFadeoutColor.Size = new Size(16, 16);
            paFadeoutColor.TabIndex = 0;
            paFadeoutColor.Click += new EventHandler(panelColor_Click);
            // 
            // tpVisualKeys
            // 
            tpVisualKeys.Controls.Add(btLoadDefaultKeyboardShortcutMappings);
            tpVisualKeys.Controls.Add(eKeyboardShortcutMappings);
            tpVisualKeys.Controls.Add(lblKeyboardShortcutMappings);
            tpVisualKeys.Controls.Add(chkShowKeyboardShortcuts);
            tpVisualKeys.Location = new Point(4, 22);
            tpVisualKeys.Name = "tpVisualKeys";
            tpVisualKeys.Padding = new Padding(3);
            tpVisualKeys.Size = new Size(358, 501);
            tpVisualKeys.TabIndex = 2;
            tpVisualKeys.Text = "Visual Keys";
            tpVisualKeys.UseVisualStyleBackColor = true;
            // 
            // btLoadDefaultKeyboardShortcutMappings
            // 
            btLoadDefaultKeyboardShortcutMappings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btLoadDefaultKeyboardShortcutMappings.Location = new Point(9, 472);
            btLoadDefaultKeyboardShortcutMappings.Name = "btLoadDefaultKeyboardShortcutMappings";
            btLoadDefaultKeyboardShortcutMappings.Size = new Size(75, 23);
            btLoadDefaultKeyboardShortcutMappings.TabIndex = 3;
            btLoadDefaultKeyboardShortcutMappings.Text = "Load default";
            btLoadDefaultKeyboardShortcutMappings.UseVisualStyleBackColor = true;
            btLoadDefaultKeyboardShortcutMappings.Click += new EventHandler(btLoadDefaultKeyboardShortcutMappings_Click);
            // 
            // eKeyboardShortcutMappings
            // 
            eKeyboardShortcutMappings.AcceptsReturn = true;
            eKeyboardShortcutMappings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            eKeyboardShortcutMappings.Location = new Point(9, 51);
            eKeyboardShortcutMappings.Multiline = true;
            eKeyboardShortcutMappings.Name = "eKeyboardShortcutMappings";
            eKeyboardShortcutMappings.ScrollBars = ScrollBars.Vertical;
            eKeyboardShortcutMappings.Size = new Size(343, 415);
            eKeyboardShortcutMappings.TabIndex = 2;
            // 
            // lblKeyboardShortcutMappings
            // 
            lblKeyboardShortcutMappings.AutoSize = true;
            lblKeyboardShortcutMappings.Location = new Point(6, 35);
            lblKeyboardShortcutMappings.Name = "lblKeyboardShortcutMappings";
            lblKeyboardShortcutMappings.Size = new Size(141, 13);
            lblKeyboardShortcutMappings.TabIndex = 1;
            lblKeyboardShortcutMappings.Text = "Keyboard shortcut mappings";
            // 
            // chkShowKeyboardShortcuts
            // 
            chkShowKeyboardShortcuts.AutoSize = true;
            chkShowKeyboardShortcuts.Location = new Point(7, 7);
            chkShowKeyboardShortcuts.Name = "chkShowKeyboardShortcuts";
            chkShowKeyboardShortcuts.Size = new Size(196, 17);
            chkShowKeyboardShortcuts.TabIndex = 0;
            chkShowKeyboardShortcuts.Text = "Show keyboard shortcuts on-screen";
            chkShowKeyboardShortcuts.UseVisualStyleBackColor = true;
            chkShowKeyboardShortcuts.CheckedChanged += new EventHandler(chkShowKeyboardShortcuts_CheckedChanged);
            // 
            // tpWarnings
            // 
            tpWarnings.Controls.Add(chkFXWarningsEnabled);
            tpWarnings.Controls.Add(chkFX3rdParty);
            tpWarnings.Controls.Add(chkFXScrolling);
            tpWarnings.Controls.Add(chkFXComboBoxAnimation);
            tpWarnings.Controls.Add(chkFXMenuShadow);
            tpWarnings.Controls.Add(chkFXMenuAnimation);
            tpWarnings.Controls.Add(chkFXWindowAnimation);
            tpWarnings.Controls.Add(chkFXClearType);
            tpWarnings.Location = new Point(4, 22);
            tpWarnings.Name = "tpWarnings";
            tpWarnings.Padding = new Padding(3);
            tpWarnings.Size = new Size(358, 501);
            tpWarnings.TabIndex = 3;
            tpWarnings.Text = "Warnings";
            tpWarnings.UseVisualStyleBackColor = true;
            // 
            // chkFXWarningsEnabled
            // 
            chkFXWarningsEnabled.AutoSize = true;
            chkFXWarningsEnabled.Location = new Point(7, 7);
            chkFXWarningsEnabled.Name = "chkFXWarningsEnabled";
            chkFXWarningsEnabled.Size = new Size(299, 17);
            chkFXWarningsEnabled.TabIndex = 0;
            chkFXWarningsEnabled.Text = "Warn me about the following visual effects being enabled:";
            chkFXWarningsEnabled.UseVisualStyleBackColor = true;
            chkFXWarningsEnabled.CheckedChanged += new EventHandler(chkFXWarningsEnabled_CheckedChanged);
            // 
            // chkFXScrolling
            // 
            chkFXScrolling.AutoSize = true;
            chkFXScrolling.Location = new Point(26, 145);
            chkFXScrolling.Name = "chkFXScrolling";
            chkFXScrolling.Size = new Size(176, 17);
            chkFXScrolling.TabIndex = 6;
            chkFXScrolling.Text = "ComboBox and ListBox scrolling";
            chkFXScrolling.UseVisualStyleBackColor = true;
            // 
            // chkFXComboBoxAnimation
            // 
            chkFXComboBoxAnimation.AutoSize = true;
            chkFXComboBoxAnimation.Location = new Point(26, 122);
            chkFXComboBoxAnimation.Name = "chkFXComboBoxAnimation";
            chkFXComboBoxAnimation.Size = new Size(125, 17);
            chkFXComboBoxAnimation.TabIndex = 5;
            chkFXComboBoxAnimation.Text = "ComboBox animation";
            chkFXComboBoxAnimation.UseVisualStyleBackColor = true;
            // 
            // chkFXMenuShadow
            // 
            chkFXMenuShadow.AutoSize = true;
            chkFXMenuShadow.Location = new Point(26, 99);
            chkFXMenuShadow.Name = "chkFXMenuShadow";
            chkFXMenuShadow.Size = new Size(117, 17);
            chkFXMenuShadow.TabIndex = 4;
            chkFXMenuShadow.Text = "Menu drop-shadow";
            chkFXMenuShadow.UseVisualStyleBackColor = true;
            // 
            // chkFXMenuAnimation
            // 
            chkFXMenuAnimation.AutoSize = true;
            chkFXMenuAnimation.Location = new Point(26, 76);
            chkFXMenuAnimation.Name = "chkFXMenuAnimation";
            chkFXMenuAnimation.Size = new Size(101, 17);
            chkFXMenuAnimation.TabIndex = 3;
            chkFXMenuAnimation.Text = "Menu animation";
            chkFXMenuAnimation.UseVisualStyleBackColor = true;
            // 
            // chkFXWindowAnimation
            // 
            chkFXWindowAnimation.AutoSize = true;
            chkFXWindowAnimation.Location = new Point(26, 53);
            chkFXWindowAnimation.Name = "chkFXWindowAnimation";
            chkFXWindowAnimation.Size = new Size(113, 17);
            chkFXWindowAnimation.TabIndex = 2;
            chkFXWindowAnimation.Text = "Window animation";
            chkFXWindowAnimation.UseVisualStyleBackColor = true;
            // 
            // chkFXClearType
            // 
            chkFXClearType.AutoSize = true;
            chkFXClearType.Location = new Point(26, 30);
            chkFXClearType.Name = "chkFXClearType";
            chkFXClearType.Size = new Size(74, 17);
            chkFXClearType.TabIndex = 1;
            chkFXClearType.Text = "ClearType";
            chkFXClearType.UseVisualStyleBackColor = true;
            // 
            // dlgSelectColor
            // 
            dlgSelectColor.AnyColor = true;
            dlgSelectColor.FullOpen = true;
            dlgSelectColor.SolidColorOnly = true;
            // 
            // dlgSelectImageFolder
            // 
            dlgSelectImageFolder.Description = "Select image folder";
            // 
            // dlgSelectPauseBackgroundImageFile
            // 
            dlgSelectPauseBackgroundImageFile.DefaultExt = "png";
            dlgSelectPauseBackgroundImageFile.Filter = "Image Files (*.bmp;*.png;*.gif;*.jpg)|*.bmp;*.png;*.gif;*.jpg|All Files(*.*)|*.*";
            dlgSelectPauseBackgroundImageFile.Title = "Select pause background image file";
            // 
            // btHelp
            // 
            btHelp.Image = Properties.Resources.Help;
            btHelp.ImageAlign = ContentAlignment.MiddleLeft;
            btHelp.Location = new Point(274, 537);
            btHelp.Name = "btHelp";
            btHelp.Size = new Size(96, 23);
            btHelp.TabIndex = 3;
            btHelp.Text = "Help";
            btHelp.UseVisualStyleBackColor = true;
            btHelp.Click += new EventHandler(btHelp_Click);
            // 
            // chkFX3rdParty
            // 
            chkFX3rdParty.AutoSize = true;
            chkFX3rdParty.Location = new Point(26, 168);
            chkFX3rdParty.Name = "chkFX3rdParty";
            chkFX3rdParty.Size = new Size(200, 17);
            chkFX3rdParty.TabIndex = 7;
            chkFX3rdParty.Text = "3rd party software that might interfere";
            chkFX3rdParty.UseVisualStyleBackColor = true;
            // 
            // ConfigurationDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(377, 566);
            Controls.Add(tcConfiguration);
            Controls.Add(btHelp);
            Controls.Add(btCancel);
            Controls.Add(btOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigurationDialog";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            Text = "PresentationMode Settings";
            tcConfiguration.ResumeLayout(false);
            tpHotkeys.ResumeLayout(false);
            tpMiscellaneous.ResumeLayout(false);
            grpDisplays.ResumeLayout(false);
            grpDisplays.PerformLayout();
            grpPerformance.ResumeLayout(false);
            grpPerformance.PerformLayout();
            grpPause.ResumeLayout(false);
            grpPause.PerformLayout();
            grpFolders.ResumeLayout(false);
            grpFolders.PerformLayout();
            grpColors.ResumeLayout(false);
            grpColors.PerformLayout();
            tpVisualKeys.ResumeLayout(false);
            tpVisualKeys.PerformLayout();
            tpWarnings.ResumeLayout(false);
            tpWarnings.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
