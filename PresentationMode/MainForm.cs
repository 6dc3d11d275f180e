/*
 * Mirrors one display onto a second, borderless, topmost window and layers zoom, highlight,
 * drawing, pause, image, callout and keystroke effects over the copy. MainForm_Load picks the
 * presenter and mirror rectangles, registers hotkeys and installs the keyboard hook. From then on
 * the 20 ms timer drives the work: each tick drains the keystroke queue and then, unless a freeze
 * or the post-dialog delay applies, copies the presenter area into _MirroredDisplay, paints the
 * effects over it and invalidates, so MainForm_Paint can blit the bitmap. Hotkeys, tray menu items
 * and the radial menu all call the same toggle methods, which only change fields and helper forms;
 * the animations then advance one step per tick. FreezeScope counts nested freezes per mode, and
 * while any is held the mirror keeps showing its last frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Kennedy.ManagedHooks;
using LORVITRA;
using LORVITRA.Delegates;
using LORVITRA.Text;
using LORVITRA.UI.Windows;
using LORVITRA.Win32;
using LORVITRA.Win32.Interop;

namespace PresentationMode
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Number of timer ticks that a zoom, zoom-area move, highlight-area move or highlight fade
		/// takes. At the 20 ms timer interval, 10 steps last about 200 ms.
		/// </summary>
		private const int ZOOM_STEPS = 10;
		/// <summary>
		/// Cap on the keystroke popups kept live; the timer tick tells any older extras to time
		/// out.
		/// </summary>
		private const int MAX_KEYBOARD_SHORTCUTS = 10;
		private const int WM_CLOSE = 0x0010;
		/// <summary>
		/// Passed to SystemParametersInfo in CheckForWindowsFX to query whether menu drop shadows
		/// are on.
		/// </summary>
		private const int SPI_GETDROPSHADOW = 0x1024;

		/// <summary>
		/// Non-modal saved-views dialog. While it is open, _SavedViewsFreeze holds a Dialog freeze,
		/// which its FormClosed handler releases.
		/// </summary>
		private SavedViewsForm _SavedViewsForm = null;
		private IDisposable _SavedViewsFreeze = null;

		private HighlightAreaForm _HighlightAreaForm = null;
		/// <summary>
		/// Full presenter-sized overlay built by AdjustHighlightImage: the fade colour everywhere
		/// except a transparent hole over _HighlightArea.
		/// </summary>
		private Bitmap _HighlightImage = null;
		/// <summary>
		/// Fade step of the highlight, from 0 (invisible) to ZOOM_STEPS (full). _HighlightDirection
		/// is +1 while fading in and -1 while fading out.
		/// </summary>
		private int _HighlightPosition = 0;
		private int _HighlightDirection = 0;
		/// <summary>
		/// True from ToggleHighlight until Highlight brings the position back to 0 and releases the
		/// highlight form.
		/// </summary>
		private bool _IsHighlighting = false;

		/// <summary>
		/// Cache of fade ImageAttributes keyed by highlight position, filled by
		/// GetFadeImageAttributes and disposed in MainForm_FormClosed.
		/// </summary>
		private Dictionary<int, ImageAttributes> _ImageAttributes = new Dictionary<int, ImageAttributes>();
		private QuickHighlightForm _QuickHighlightForm = null;

		/// <summary>
		/// Highlighted rectangle relative to the presenter area's top-left corner, not to the
		/// screen.
		/// </summary>
		private Rectangle _HighlightArea = new Rectangle(50, 50, 100, 100);

		/// <summary>
		/// Start and end of an animated highlight-area move. Highlight steps
		/// _MoveHighlightAreaPosition from 0 to ZOOM_STEPS while _IsMovingHighlightArea is set.
		/// </summary>
		private Rectangle _MoveHighlightAreaFrom = new Rectangle();
		private Rectangle _MoveHighlightAreaTo = new Rectangle();
		private int _MoveHighlightAreaPosition = 0;
		private bool _IsMovingHighlightArea = false;

		private RadialMenuForm _RadialMenuForm = null;

		private DrawForm _DrawForm = null;

		/// <summary>
		/// Set by a -debug or -d argument; both areas are then carved out of the primary screen's
		/// working area.
		/// </summary>
		private bool _IsDebugMode = false;
		/// <summary>
		/// Set by a -single or -s argument: presenter and mirror are the same screen, the mirror
		/// form is hidden and nothing is copied.
		/// </summary>
		private bool _IsSingleDisplay = false;
		/// <summary>
		/// Screen rectangle the presenter works on; every effect form is positioned inside it.
		/// </summary>
		private Rectangle _PresenterArea;
		public Rectangle PresenterArea
		{
			get { return _PresenterArea; }
		}
		/// <summary>
		/// Screen rectangle covered by this form. MainForm_Load refuses to run unless it has the
		/// same size as _PresenterArea.
		/// </summary>
		private Rectangle _MirrorArea;

		/// <summary>
		/// Back buffer that each tick paints and MainForm_Paint draws. It is sized once, to the
		/// form, in MainForm_Load.
		/// </summary>
		private Bitmap _MirroredDisplay = null;
		private Bitmap _CursorBitmap = null;

		private ImageAttributes _InversionImageAttributes = null;

		/// <summary>
		/// Mirroring is skipped until this time. Releasing a Dialog freeze sets it 150 ms ahead.
		/// </summary>
		private DateTime _MirrorDisplayAfter = DateTime.MinValue;
		private Point _ZeroPoint = new Point();
		private bool _IsFrozen = false;
		/// <summary>
		/// Open freeze count per FreezeMode; _IsFrozen is true while any count is above zero.
		/// </summary>
		private Dictionary<FreezeMode, int> _FreezeLevels = new Dictionary<FreezeMode, int>();
		/// <summary>
		/// The user's freeze token, non-null while a freeze started by hotkey, radial menu or the
		/// hide menu item is held.
		/// </summary>
		private IDisposable _UserFreeze = null;

		/// <summary>
		/// Zoomed rectangle relative to the presenter's origin. The zoom frame form sits 5 px
		/// outside it on every side.
		/// </summary>
		private Rectangle _ZoomArea = new Rectangle();
		private bool _IsZoomed = false;
		/// <summary>
		/// Zoom animation step: 0 is the full presenter view and ZOOM_STEPS is fully zoomed onto
		/// _ZoomArea. _ZoomDirection says which way it moves.
		/// </summary>
		private int _ZoomPosition = 0;
		private int _ZoomDirection = 0;

		private Bitmap _ZoomBitmap = null;
		/// <summary>
		/// One bitmap per size, used when CacheZoomBitmapObjects is on, so the changing crop sizes
		/// of a zoom animation don't allocate a new bitmap each tick.
		/// </summary>
		private Dictionary<Size, Bitmap> _ZoomBitmaps = new Dictionary<Size, Bitmap>();
		private ZoomAreaForm _ZoomAreaForm = null;

		/// <summary>
		/// While set and zoomed, each zoomed tick asks the zoom frame to follow the mouse.
		/// </summary>
		private bool _IsZoomFollowingMouse = false;

		/// <summary>
		/// Animated zoom-area move used by RestoreToView. MirrorZoomedDisplay advances
		/// _MovePosition only while fully zoomed.
		/// </summary>
		private Rectangle _MoveZoomAreaFrom = new Rectangle();
		private Rectangle _MoveZoomAreaTo = new Rectangle();
		private int _MovePosition = 0;
		private bool _IsMovingZoomArea = false;

		private LocateMouseForm _PresenterLocateMouseForm = null;
		private LocateMouseForm _MirrorLocateMouseForm = null;

		private PauseForm _PauseForm = null;
		private bool _PauseConfigured = false;
		private string _PauseTitle = string.Empty;
		private string _PauseInformation = string.Empty;
		private IDisposable _PauseFreeze = null;

		/// <summary>
		/// Keys treated as modifiers by the keyboard hook handler. Their order fixes the order of
		/// prefixes in a popup, for example "Shift+Ctrl+".
		/// </summary>
		private Keys[] _ModifierKeys = null;
		/// <summary>
		/// Pressed state of each modifier key. Only keys in _ModifierKeys have entries, which is
		/// how the handler tells modifiers from other keys.
		/// </summary>
		private Dictionary<Keys, bool> _KeyDown = new Dictionary<Keys, bool>();
		private KeyboardHook _KeyboardHook = null;
		/// <summary>
		/// Number of modifier keys currently held. It changes only on a false-to-true or
		/// true-to-false transition in _KeyDown, so repeated key-down events don't inflate it.
		/// </summary>
		private int _KeysDown = 0;

		private DateTime _SplashStartTime = DateTime.MinValue;
		/// <summary>
		/// The splash screen shows fully for 5 s, then fades and slides over the next 250 ms.
		/// </summary>
		private TimeSpan SPLASHSCREEN_FADE_START = new TimeSpan(0,0,0,5,0);
		private TimeSpan SPLASHSCREEN_FADE_END = new TimeSpan(0,0,0,5,250);

		private List<VisualKeyboardShortcut> _VisualKeyboardShortcuts = new List<VisualKeyboardShortcut>();
		private Dictionary<Keys, string> _KeyTranslations = new Dictionary<Keys, string>();
		private bool _ShowKeyboardShortcuts = true;
		/// <summary>
		/// Shortcut strings filled by the keyboard hook and emptied by the timer tick; both touch
		/// it under a lock on the list itself.
		/// </summary>
		private List<string> _KeyboardShortcutQueue = new List<string>();

		private bool _StaticImageChanged = false;
		private Bitmap _StaticImage = null;
		private string _StaticImageFileName = string.Empty;
		/// <summary>
		/// Fade duration for both the static image and the overlay image.
		/// </summary>
		private readonly TimeSpan STATIC_IMAGE_FADE = new TimeSpan(0, 0, 0, 0, 250);
		private DateTime _StaticImageFadeStart = DateTime.MinValue;
		private ImageState _StaticImageState = ImageState.Hidden;
		private Bitmap _OverlayImage = null;
		private string _OverlayImageFileName = string.Empty;
		private OverlayImagePosition _OverlayImagePosition = OverlayImagePosition.BottomRight;
		private DateTime _OverlayImageFadeStart = DateTime.MinValue;
		private ImageState _OverlayImageState = ImageState.Hidden;

		/// <summary>
		/// Open callout forms. Each form removes itself from the list in its FormClosed handler.
		/// </summary>
		private List<CalloutForm> _Callouts = new List<CalloutForm>();

		/// <summary>
		/// Cached process of the last foreground window, so GetCurrentApplication looks up a
		/// process again only when the process id changes.
		/// </summary>
		private Process _LastProcess = null;

		/// <summary>
		/// SetupCachedObjects has to run after InitializeComponent and before the first timer tick,
		/// because PaintCursor uses the inversion attributes it creates.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			SetupCachedObjects();
		}
		/// <summary>
		/// Diagnostic text with both area rectangles and the command line, one item per line, for
		/// example "Presenter area: 0,0 : 1920x1080".
		/// </summary>
		public string ExtraExceptionInformation
		{
			get
			{
				List<string> lines = new List<string>();

				lines.Add(string.Format("Presenter area: {0},{1} : {2}x{3}", _PresenterArea.Left, _PresenterArea.Top, _PresenterArea.Width, _PresenterArea.Height));
				lines.Add(string.Format("Mirrored area: {0},{1} : {2}x{3}", _MirrorArea.Left, _MirrorArea.Top, _MirrorArea.Width, _MirrorArea.Height));
				lines.Add(string.Format("Command line arguments: {0}", string.Join(" ", Environment.GetCommandLineArgs())));

				return string.Join(Environment.NewLine, lines.ToArray());
			}
		}
		/// <summary>
		/// Builds the attributes PaintCursor uses for I-beam and cross cursors: a colour matrix
		/// that scales red, green and blue by -1.
		/// </summary>
		private void SetupCachedObjects()
		{
			_InversionImageAttributes = new ImageAttributes();
			ColorMatrix inversionMatrix = new ColorMatrix();
			inversionMatrix.Matrix00 = -1;
			inversionMatrix.Matrix11 = -1;
			inversionMatrix.Matrix22 = -1;
			_InversionImageAttributes.SetColorMatrix(inversionMatrix);
		}
		/// <summary>
		/// Startup. It reads settings and the command line, chooses the presenter and mirror
		/// rectangles, checks that the layout is usable, prepares the key translations and installs
		/// the keyboard hook. Any failing check posts WM_CLOSE and returns early, so everything
		/// after that point is skipped.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Loads a cursor resource onto the mirror form, so the real pointer does not show over
			// the mirrored copy; PaintCursor draws the presenter's cursor into the image instead.
			Cursor = new Cursor(this.GetType(), "EmptyCursor.cur");

			// Settings must be loaded before anything below, because the screen indexes, hotkeys
			// and warnings all come from ApplicationSettings.Current.
			ApplicationSettings.Current = ApplicationSettings.LoadDefault();

			// Every pixel comes from _MirroredDisplay, so the background erase is turned off to
			// avoid flicker between ticks.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Opaque, true);
			System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Lowest;

			// The designer text holds a {0} placeholder, which the entry assembly's version fills
			// here.
			niMainForm.Text = string.Format(niMainForm.Text, System.Reflection.Assembly.GetEntryAssembly().GetName().Version);
			niMainForm.ShowBalloonTip(0, niMainForm.Text, string.Format("{0} loaded.", niMainForm.Text), ToolTipIcon.Info);

			// Switches may start with '-' or '/' and are matched case-insensitively, so "/S",
			// "-single" and "-s" all select single display mode.
			foreach (string argument in Environment.GetCommandLineArgs()) {
				if (argument.StartsWith("-") || argument.StartsWith("/")) {
					switch (argument.Substring(1).ToUpper()) {
						case "DEBUG":
						case "D":
							_IsDebugMode = true;
							break;
						case "SINGLE":
						case "S":
							_IsSingleDisplay = true;
							break;
					}
				}
			}
			// Example: a 1920x1040 working area at 0,0 gives a presenter of 0,0 960x1040 and a
			// mirror of 960,0 960x1040.
			if (_IsDebugMode) {
				_PresenterArea = new Rectangle(Screen.PrimaryScreen.WorkingArea.Left, Screen.PrimaryScreen.WorkingArea.Top, Screen.PrimaryScreen.WorkingArea.Width / 2, Screen.PrimaryScreen.WorkingArea.Height);
				_MirrorArea = new Rectangle(_PresenterArea.Left + _PresenterArea.Width, _PresenterArea.Top, _PresenterArea.Width, _PresenterArea.Height);
			} else {
				// Default presenter area; the branches below may replace it.
				_PresenterArea = Screen.PrimaryScreen.Bounds;
				if (_IsSingleDisplay) {
					ShowMessage("Single Display Mode", "Single Display Mode has been activated. In this case the primary display of your pc\nwill be used. Make sure this is configured to the same resolution as you will run with when\nyou will be running your presentation in dual-screen mode, otherwise your saved views won't work.",
						MessageBoxIcon.Asterisk, false);
					_PresenterArea = Screen.PrimaryScreen.Bounds;
					_MirrorArea = _PresenterArea;
				} else {
					// Both configured screen indexes have to exist; otherwise the configuration
					// dialog opens and the program closes.
					if (ApplicationSettings.Current.MirrorScreenIndex < Screen.AllScreens.Length && ApplicationSettings.Current.PresenterScreenIndex < Screen.AllScreens.Length) {
						if (ApplicationSettings.Current.PresenterScreenIndex != ApplicationSettings.Current.MirrorScreenIndex) {
							_PresenterArea = Screen.AllScreens[ApplicationSettings.Current.PresenterScreenIndex].Bounds;
							_MirrorArea = Screen.AllScreens[ApplicationSettings.Current.MirrorScreenIndex].Bounds;
						} else {
							ShowMessage("Only one screen selected", "The presenter and mirrored display has been set to the same display.\nPresentationMode can not handle this configuration.\nThe program will now open the configuration dialog.",
								MessageBoxIcon.Error, false);
							miTrayIconOptionsChange_Click(null, null);
							ShowMessage("Please restart PresentationMode", "To reload the new configuration, please restart PresentationMode.\nThe program will now close.",
								MessageBoxIcon.Asterisk, false);
							// Posting WM_CLOSE queues the close, so it is handled after Load
							// returns rather than in the middle of it.
							User32.PostMessage(Handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
							return;
						}
					} else {
						ShowMessage("Invalid displays", "The presenter or mirrored display has been set to a display no longer attached to the computer.\nPresentationMode can not handle this configuration.\nThe program will now open the configuration dialog.",
							MessageBoxIcon.Error, false);
						miTrayIconOptionsChange_Click(null, null);
						ShowMessage("Please restart PresentationMode", "To reload the new configuration, please restart PresentationMode.\nThe program will now close.",
							MessageBoxIcon.Asterisk, false);
						User32.PostMessage(Handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
						return;
					}
				}
			}
			// The form covers the whole mirror screen. In debug mode that is the right half of the
			// primary working area.
			Bounds = _MirrorArea;

			// The back buffer matches the form size; a resolution mismatch is caught just below.
			_MirroredDisplay = new Bitmap(Width, Height);

			RegisterHotKeys();

			CheckForWindowsFX();

			// All coordinate mapping between presenter and mirror assumes a 1:1 size, so differing
			// resolutions end the program.
			if (_PresenterArea.Width != _MirrorArea.Width || _PresenterArea.Height != _MirrorArea.Height) {
				ShowMessage("Resolutions differ", "The resolution of the presenter display and the mirrored display differs.\nPresentationMode is not made to handle this configuration at the time being.\nThe program will now close.",
					MessageBoxIcon.Error, false);
				User32.PostMessage(Handle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
				return;
			}

			// Saved views whose recorded presenter size differs from the current one can't be
			// restored. The user may keep them (Yes) or delete them and save the settings (No).
			List<SavedView> views = new List<SavedView>();
			foreach (SavedView view in ApplicationSettings.Current.SavedViews) {
				if (view.PresenterAreaSize != _PresenterArea.Size) {
					views.Add(view);
				}
			}
			if (views.Count > 0) {
				if (ShowMessage("Invalid saved views", "Some or all of the saved views are for a different monitor configuration.\nPresentationMode can not use these, but can delete them permanently, or ignore them.\nDo you want to ignore them?",
					MessageBoxIcon.Warning, true) == DialogResult.No) {
					foreach (SavedView view in views) {
						ApplicationSettings.Current.SavedViews.Remove(view);
					}
					ApplicationSettings.Current.SaveDefault();
				}
			}

			// Both the generic Shift/Control values and their left/right variants are listed,
			// because the hook may report either.
			_ModifierKeys = new Keys[] { Keys.Shift, Keys.ShiftKey, Keys.Control, Keys.ControlKey, Keys.Alt, Keys.LWin, Keys.RWin, Keys.LControlKey, Keys.RControlKey, Keys.LShiftKey, Keys.RShiftKey };

			// Display names for modifiers (each ending in "+") and for keys whose enum name reads
			// poorly. Keys missing here fall back to their enum name.
			_KeyTranslations[Keys.Shift] = "Shift+";
			_KeyTranslations[Keys.ShiftKey] = "Shift+";
			_KeyTranslations[Keys.Control] = "Ctrl+";
			_KeyTranslations[Keys.ControlKey] = "Ctrl+";
			_KeyTranslations[Keys.Alt] = "Alt+";
			_KeyTranslations[Keys.LWin] = "Win+";
			_KeyTranslations[Keys.RWin] = "Win+";
			_KeyTranslations[Keys.LShiftKey] = "Shift+";
			_KeyTranslations[Keys.RShiftKey] = "Shift+";
			_KeyTranslations[Keys.LControlKey] = "Ctrl+";
			_KeyTranslations[Keys.RControlKey] = "Ctrl+";
			_KeyTranslations[Keys.Snapshot] = "PrtScr";
			_KeyTranslations[Keys.MediaNextTrack] = "Next Track";
			_KeyTranslations[Keys.MediaPlayPause] = "Pause Media";
			_KeyTranslations[Keys.MediaPreviousTrack] = "Prev Track";
			_KeyTranslations[Keys.MediaStop] = "Stop Media";
			_KeyTranslations[Keys.BrowserBack] = "Back";
			_KeyTranslations[Keys.BrowserFavorites] = "Favorites";
			_KeyTranslations[Keys.BrowserForward] = "Forward";
			_KeyTranslations[Keys.BrowserHome] = "Home";
			_KeyTranslations[Keys.BrowserRefresh] = "Refresh";
			_KeyTranslations[Keys.BrowserSearch] = "Search";
			_KeyTranslations[Keys.BrowserStop] = "Stop";
			_KeyTranslations[Keys.Escape] = "Esc";
			_KeyTranslations[Keys.Play] = "Play";
			_KeyTranslations[Keys.Pause] = "Pause";
			_KeyTranslations[Keys.Print] = "Print";

			// Seeds _KeyDown with false for every modifier; an entry in the dictionary is what
			// marks a key as a modifier.
			foreach (Keys modifierKey in _ModifierKeys) {
				_KeyDown[modifierKey] = false;
			}

			// The hook is installed last, so its events never arrive before the tables above are
			// ready.
			_KeyboardHook = new KeyboardHook();
			_KeyboardHook.KeyboardEvent += new KeyboardHook.KeyboardEventHandler(_KeyboardHook_KeyboardEvent);
			_KeyboardHook.InstallHook();

			// Starting point for the splash screen's 5 s display and fade.
			_SplashStartTime = DateTime.Now;
		}

		/// <summary>
		/// Turns raw key events into popup text. Modifier key-downs and key-ups only update the
		/// counters. A non-modifier key-down builds "Mod+Key" text while modifiers are held; with
		/// no modifiers, only the function, media, browser and other special keys listed below
		/// produce a popup, so ordinary typing is never shown.
		/// </summary>
		private void _KeyboardHook_KeyboardEvent(KeyboardEvents kEvent, Keys key)
		{
			// Both the global setting and the radial-menu toggle have to allow popups; otherwise
			// even modifier tracking stops.
			if (!ApplicationSettings.Current.ShowKeyboardShortcuts || !_ShowKeyboardShortcuts)
				return;

			bool isDown;
			// A key found in _KeyDown is a modifier; any other key is a candidate for a popup.
			if (kEvent == KeyboardEvents.KeyDown || kEvent == KeyboardEvents.SystemKeyDown) {
				if (_KeyDown.TryGetValue(key, out isDown)) {
					if (!isDown) {
						_KeyDown[key] = true;
						_KeysDown++;
					}
				} else {
					StringBuilder sb;
					string result;
					// Example: with LControlKey held, pressing C gives "Ctrl+C"; with Ctrl and Alt
					// held, pressing E gives "Ctrl+Alt+E", which becomes "AltGr+E" below.
					if (_KeysDown > 0) {
						sb = new StringBuilder();
						foreach (Keys k in _ModifierKeys) {
							if (_KeyDown[k])
								sb.Append(_KeyTranslations[k]);
						}
						// sb stays empty if the held key in the count has no true entry in the
						// list, and then nothing is shown.
						if (sb.Length > 0) {
							if (_KeyTranslations.TryGetValue(key, out result)) {
								sb.Append(result);
							} else {
								// Digit keys are named D0..D9, so they are shown as the bare
								// digit, for example D5 becomes "5".
								if (key >= Keys.D0 && key <= Keys.D9) {
									sb.Append(((int)key - (int)Keys.D0).ToString());
								} else {
									sb.Append(key.ToString());
								}
							}
							sb.Replace("Ctrl+Alt+", "AltGr+");
							// Any "Key" directly before a "+" is also removed before the text is
							// queued.
							PopupKeyboardShortcut(sb.ToString().Replace("Key+", "+"));
						}
					} else {
						// Without modifiers, only the special keys listed here pop up; letters,
						// digits and navigation keys fall through to default and are ignored.
						switch (key) {
							case Keys.Escape:
							case Keys.Snapshot:
							case Keys.Execute:
							case Keys.Print:
							case Keys.Help:
							case Keys.Attn:
							case Keys.Play:
							case Keys.Cancel:
							case Keys.Pause:
							case Keys.Apps:
							case Keys.F1:
							case Keys.F2:
							case Keys.F3:
							case Keys.F4:
							case Keys.F5:
							case Keys.F6:
							case Keys.F7:
							case Keys.F8:
							case Keys.F9:
							case Keys.F10:
							case Keys.F11:
							case Keys.F12:
							case Keys.F13:
							case Keys.F14:
							case Keys.F15:
							case Keys.F16:
							case Keys.F17:
							case Keys.F18:
							case Keys.F19:
							case Keys.F20:
							case Keys.F21:
							case Keys.F22:
							case Keys.F23:
							case Keys.F24:
							case Keys.BrowserBack:
							case Keys.BrowserSearch:
							case Keys.BrowserStop:
							case Keys.BrowserForward:
							case Keys.BrowserRefresh:
							case Keys.BrowserFavorites:
							case Keys.BrowserHome:
							case Keys.VolumeMute:
							case Keys.VolumeDown:
							case Keys.VolumeUp:
							case Keys.MediaNextTrack:
							case Keys.MediaPreviousTrack:
							case Keys.MediaStop:
							case Keys.MediaPlayPause:
								if (_KeyTranslations.TryGetValue(key, out result)) {
									PopupKeyboardShortcut(result);
								} else {
									PopupKeyboardShortcut(key.ToString());
								}
								break;
							default:
								break;
						}
					}
				}
			} else if (kEvent == KeyboardEvents.KeyUp || kEvent == KeyboardEvents.SystemKeyUp) {
				// Only a transition from down to up decrements the count, so a key-up with no
				// matching key-down can't push it below zero.
				if (_KeyDown.TryGetValue(key, out isDown)) {
					if (isDown) {
						_KeyDown[key] = false;
						_KeysDown--;
					}
				}
			}
		}

		/// <summary>
		/// Returns the upper-cased file name, without extension, of the foreground window's
		/// process, for example "EDITOR" for C:\Tools\Editor.exe. It returns an empty string when
		/// there is no foreground window or the module can't be read.
		/// </summary>
		private string GetCurrentApplication()
		{
			IntPtr windowHandle = User32.GetForegroundWindow();
			if (windowHandle == IntPtr.Zero) {
				_LastProcess = null;
				return string.Empty;
			}
			int processID;
			User32.GetWindowThreadProcessId(windowHandle, out processID);
			// The Process object is reused while the foreground process id stays the same.
			if (_LastProcess == null || _LastProcess.Id != processID) {
				_LastProcess = Process.GetProcessById(processID);
				if (_LastProcess == null) {
					return string.Empty;
				}
			}
			try {
				return Path.GetFileNameWithoutExtension(_LastProcess.MainModule.FileName).ToUpper();
			} catch (Win32Exception) {
				// An elevated or protected process does not let its main module be read; its keys
				// are shown without an application.
				return string.Empty;
			}
		}
		/// <summary>
		/// Queues a shortcut for the timer tick to display. It drops the shortcut while the mirror
		/// is frozen or when the settings ignore it, and prefixes the application name, for example
		/// "EDITOR::Ctrl+S", so per-application translations can match.
		/// </summary>
		private void PopupKeyboardShortcut(string keyboardShortcut)
		{
			if (_IsFrozen)
				return;
			if (ApplicationSettings.Current.IgnoreKeyboardShortcut(keyboardShortcut))
				return;
			string currentApplication = GetCurrentApplication();
			if (currentApplication.Length > 0) {
				keyboardShortcut = currentApplication + "::" + keyboardShortcut;
			}
			// The timer tick reads and clears this list under the same lock.
			lock (_KeyboardShortcutQueue) {
				_KeyboardShortcutQueue.Add(keyboardShortcut);
			}
		}

		/// <summary>
		/// Warns once at startup about desktop effects and listed third-party programs. Each check
		/// runs only if its WindowsFXWarning flag is set, and WarningsEnabled switches all of them
		/// off together.
		/// </summary>
		private void CheckForWindowsFX()
		{
			if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.WarningsEnabled) == 0)
				return;

			List<string> messages = new List<string>();
			if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.ClearType) != 0) {
				int value = 0;
				// Font smoothing has to be on (value > 0) before the smoothing type is checked for
				// ClearType.
				if (!User32.SystemParametersInfo(User32.SPI_GETFONTSMOOTHING, 0, ref value, 0))
					throw new Win32Exception();
				if (value > 0) {
					if (!User32.SystemParametersInfo(User32.SPI_GETFONTSMOOTHINGTYPE, 0, ref value, 0))
						throw new Win32Exception();
					if (value == User32.FE_FONTSMOOTHINGCLEARTYPE)
						messages.Add("- ClearType is enabled");
				}
			}
			if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.WindowAnimation) != 0) {
				// MinAnimate set to 1 in the WindowMetrics key is reported as window animation
				// being on.
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\desktop\WindowMetrics")) {
					int value = Convert.ToInt32(key.GetValue("MinAnimate"));
					if (value == 1)
						messages.Add("- Window Animation is enabled");
				}
			}
			if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.MenuShadow) != 0) {
				int value = 0;
				if (!User32.SystemParametersInfo(SPI_GETDROPSHADOW, 0, ref value, 0))
					throw new Win32Exception();
				if (value > 0)
					messages.Add("- Menu shadow is enabled");
			}
			// The first byte of UserPreferencesMask is tested: bit 0x02 gives the menu animation
			// message, 0x04 the combo box animation message and 0x08 the list scrolling message.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop")) {
				byte[] bytes = (byte[])key.GetValue("UserPreferencesMask");
				if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.MenuAnimation) != 0 && ((bytes[0] & 0x02) != 0))
					messages.Add("- Menu animation is enabled");
				if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.ComboBoxAnimation) != 0 && (bytes[0] & 0x04) != 0)
					messages.Add("- ComboBox animation is enabled");
				if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.Scrolling) != 0 && (bytes[0] & 0x08) != 0)
					messages.Add("- ListBox/ComboBox scrolling is enabled");
			}
			// The resource lists one "process=display name" entry per line. Blank lines, lines
			// with no '=' or starting with '=', and entries with an empty side are skipped. Keys
			// are upper-cased and compared with the full file name, extension included, so an
			// entry like tool.exe=Tool matches a running TOOL.EXE.
			if ((ApplicationSettings.Current.Warnings & WindowsFXWarning.ThirdPartySoftware) != 0) {
				Dictionary<string, string> applications = new Dictionary<string, string>();
				int p;
				foreach (string application in StringUtils.SplitLines(Properties.Resources.ThirdpartySoftware)) {
					if (application.Trim().Length > 0) {
						p = application.IndexOf('=');
						if (p  > 0) {
							string processName = application.Substring(0, p).Trim().ToUpper();
							string displayName = application.Substring(p + 1).Trim();
							if (processName.Length > 0 && displayName.Length > 0) {
								applications[processName] = displayName;
							}
						}
					}
				}
				string fileName;
				// Processes whose main module can't be read are skipped without a message.
				foreach (Process process in Process.GetProcesses()) {
					try {
						if (process.MainModule != null) {
							fileName = Path.GetFileName(process.MainModule.FileName).ToUpper();
							if (applications.ContainsKey(fileName))
								messages.Add("- 3rd party software: " + applications[fileName] + " (" + fileName + ")");
						}
					} catch (Win32Exception) {
						// Wrap it in try catch to avoid crash when trying on 64 bit Vista
					} catch (InvalidOperationException) {
						// The process ended after it was listed.
					}
				}
			}

			// The five header lines go in front of the findings; the last of them is an empty line
			// that separates them.
			if (messages.Count > 0) {
				messages.Insert(0, "Some windows effects have been enabled, this might not look good while zooming, or might affect performance.");
				messages.Insert(1, "You will also get this message if any 3rd party software which might interfere are detected.");
				messages.Insert(2, "It is suggested you disable some or all of these effects while using PresentationMode.");
				messages.Insert(3, "Check the help file for details.");
				messages.Insert(4, string.Empty);
				MessageBox.Show(string.Join(Environment.NewLine, messages.ToArray()), "Potential Problems Detected", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Main loop, every 20 ms. It first turns queued keystrokes into popups, even while frozen,
		/// then stops if frozen or still inside the post-dialog delay. After that it either paints
		/// the visible static image or mirrors the screen, zoomed or unzoomed.
		/// </summary>
		private void timerUpdateMirroredDisplay_Tick(object sender, EventArgs e)
		{
			// A keystroke equal to the newest popup raises that popup's multiplier instead of
			// adding another one, so pressing Ctrl+C three times shows one popup rather than
			// three.
			lock (_KeyboardShortcutQueue) {
				foreach (string s in _KeyboardShortcutQueue) {
					string l = ApplicationSettings.Current.TranslateKeyboardShortcut(s);
					bool paintNew = false;
					if (_VisualKeyboardShortcuts.Count > 0) {
						VisualKeyboardShortcut last = _VisualKeyboardShortcuts[_VisualKeyboardShortcuts.Count - 1];
						if (last.Shortcut == l) {
							last.AddToMultiplier();
							paintNew = true;
						}
					}
					if (!paintNew) {
						_VisualKeyboardShortcuts.Add(new VisualKeyboardShortcut(_MirrorArea.Size, l));
					}
				}
				_KeyboardShortcutQueue.Clear();
			}
			// Example: with 13 popups, indexes 0 to 2 are told to time out now. DrawShortcuts
			// removes them once they have timed out.
			if (_VisualKeyboardShortcuts.Count > MAX_KEYBOARD_SHORTCUTS) {
				for (int i = 0; i < _VisualKeyboardShortcuts.Count - MAX_KEYBOARD_SHORTCUTS; i++) {
					_VisualKeyboardShortcuts[i].TimeoutNow();
				}
			}
			if (_IsFrozen)
				return;
			// Set 150 ms ahead when a Dialog freeze ends, so the tick does not resume copying
			// straight away.
			if (_MirrorDisplayAfter > DateTime.Now)
				return;
			// A fully visible static image replaces the mirrored screen; fading states are drawn
			// over the live copy by PaintFadingStaticImage instead.
			if (_StaticImageState == ImageState.Visible) {
				using (Graphics graphics = Graphics.FromImage(_MirroredDisplay)) {
					graphics.DrawImage(_StaticImage, 0, 0);
				}
				if (_StaticImageChanged) {
					Invalidate();
				}
			} else {
				if (_IsZoomed) {
					MirrorZoomedDisplay();
				} else {
					MirrorUnzoomedDisplay();
				}
			}
		}

		/// <summary>
		/// Copies the zoom crop, which is interpolated between the full presenter area and
		/// _ZoomArea, scales it onto the mirror and then paints highlight, callouts, cursor,
		/// shortcuts, splash and images. It also advances any zoom-area move and the zoom step. In
		/// single display mode nothing is copied and the zoom jumps straight to its end state.
		/// </summary>
		private void MirrorZoomedDisplay()
		{
			Rectangle actualArea;

			if (_IsZoomFollowingMouse) {
				if (_ZoomAreaForm != null) {
					_ZoomAreaForm.FollowMouse(_PresenterArea);
				}
			}

			// Moving the zoom area only happens once the zoom-in has finished.
			if (_ZoomPosition == ZOOM_STEPS) {
				if (_IsMovingZoomArea) {
					if (_IsSingleDisplay) {
						_IsMovingZoomArea = false;
						_ZoomArea = _MoveZoomAreaTo;
					} else {
						// The move takes ZOOM_STEPS ticks; the area keeps _MoveZoomAreaFrom's size
						// while only its corner is interpolated.
						if (_MovePosition < ZOOM_STEPS)
							_MovePosition++;
						if (_MovePosition < ZOOM_STEPS) {
							double factor = Convert.ToDouble(_MovePosition) / Convert.ToDouble(ZOOM_STEPS);
							_ZoomArea = new Rectangle(
								MathEx.Interpolate(_MoveZoomAreaFrom.Left, _MoveZoomAreaTo.Left, factor),
								MathEx.Interpolate(_MoveZoomAreaFrom.Top, _MoveZoomAreaTo.Top, factor),
								_MoveZoomAreaFrom.Width,
								_MoveZoomAreaFrom.Height
							);
						} else {
							_IsMovingZoomArea = false;
							_ZoomArea = _MoveZoomAreaTo;
						}
					}
					// The zoom frame form sits 5 px outside the zoom area on each side.
					_ZoomAreaForm.Location = new Point(_PresenterArea.Left + _ZoomArea.Left - 5, _PresenterArea.Top + _ZoomArea.Top - 5);
				}
				// One pixel is added to each size so the crop includes the right and bottom edge
				// pixels after scaling.
				actualArea = _ZoomArea;
				actualArea.Width++;
				actualArea.Height++;
			} else {
				// Example: presenter 1920x1080, zoom area (480,270) 960x540, step 5 gives factor
				// 0.5, so the crop lies midway between the full screen and the zoom area.
				double factor = Convert.ToDouble(_ZoomPosition) / Convert.ToDouble(ZOOM_STEPS);
				actualArea = new Rectangle(
					MathEx.Interpolate(0, _ZoomArea.Left, factor),
					MathEx.Interpolate(0, _ZoomArea.Top, factor),
					MathEx.Interpolate(_PresenterArea.Width, _ZoomArea.Width, factor) + 1,
					MathEx.Interpolate(_PresenterArea.Height, _ZoomArea.Height, factor) + 1
				);
			}

			Point mousePosition = Cursor.Position;

			// The crop size changes during the animation, so a bitmap of the exact size is fetched
			// every tick.
			_ZoomBitmap = EnsureZoomBitmapOfRightSize(actualArea.Width, actualArea.Height);

			if (_IsSingleDisplay) {
				AdjustHighlightInSingleDisplayMode();
			} else {
				using (Graphics gZoomable = Graphics.FromImage(_ZoomBitmap)) {
					Rectangle screenArea = actualArea;
					// The crop is presenter-relative, so it is shifted by the presenter's screen
					// position before copying from the screen.
					screenArea.Offset(_PresenterArea.Location);
					CopyFromScreen(gZoomable, screenArea);
					// The highlight overlay is presenter-sized; drawing it at minus the crop's
					// corner lines it up with the cropped area.
					Highlight(gZoomable, -actualArea.Left, -actualArea.Top);
				}

				using (Graphics proxy = Graphics.FromImage(_MirroredDisplay)) {
					// At full zoom the scale is fixed at 2; during the animation it comes from the
					// client width divided by the crop width.
					if (_ZoomPosition >= ZOOM_STEPS) {
						proxy.ScaleTransform(2, 2);
					} else {
						proxy.ScaleTransform(Convert.ToSingle((0.0 + ClientRectangle.Width) / actualArea.Width), Convert.ToSingle((0.0 + ClientRectangle.Width) / actualArea.Width));
					}
					proxy.InterpolationMode = InterpolationMode.NearestNeighbor;
					proxy.DrawImage(_ZoomBitmap, 0, 0);

					// Callout and cursor positions are screen coordinates, so they are moved into
					// crop space by subtracting the presenter origin and the crop corner; the
					// scale transform then applies to them as well.
					PaintCallouts(proxy, delegate(Point p) {
						return new Point(Convert.ToInt32(p.X - _PresenterArea.Left - actualArea.Left), Convert.ToInt32(p.Y - _PresenterArea.Top - actualArea.Top));
					});
					PaintCursor(proxy, new Point(Convert.ToInt32(mousePosition.X - _PresenterArea.Left - actualArea.Left), Convert.ToInt32(mousePosition.Y - _PresenterArea.Top - actualArea.Top)));
					// Shortcut popups and the splash screen are drawn after the transform is
					// reset, so they appear at normal size.
					proxy.ResetTransform();
					DrawShortcuts(proxy);
					DrawSplashScreen(proxy);
				}
				// These two open their own Graphics on _MirroredDisplay, so they run after the
				// proxy above has been disposed.
				PaintFadingStaticImage();
				PaintOverlayImage();
				Invalidate();
			}
			// Single display mode has no animation: zooming in jumps to ZOOM_STEPS, and zooming
			// out ends the zoom and releases the frame form at once.
			if (_IsSingleDisplay) {
				if (_ZoomDirection > 0) {
					_ZoomPosition = ZOOM_STEPS;
				} else if (_ZoomDirection < 0) {
					_IsZoomed = false;
					if (_ZoomAreaForm != null) {
						_ZoomAreaForm.Dispose();
						_ZoomAreaForm = null;
					}
				}
			} else {
				// Each tick moves one step. When a zoom-out reaches 0, the frame form is disposed
				// and the zoom ends.
				if (_ZoomDirection > 0) {
					if (_ZoomPosition < ZOOM_STEPS) {
						_ZoomPosition += 1;
					}
				} else if (_ZoomPosition > 0) {
					_ZoomPosition -= 1;
					if (_ZoomPosition == 0) {
						if (_ZoomAreaForm != null) {
							_ZoomAreaForm.Dispose();
							_ZoomAreaForm = null;
						}
						_IsZoomed = false;
					}
				}
			}
		}
		/// <summary>
		/// Advances any highlight-area move and the fade step, then draws the highlight overlay
		/// onto gSurface at (dx, dy). dx and dy are the negated crop corner when zoomed and 0
		/// otherwise. When the fade-out reaches 0, the highlight form is released.
		/// </summary>
		private void Highlight(Graphics gSurface, int dx, int dy)
		{
			if (ReferenceEquals(null, gSurface))
				throw new ArgumentNullException("gSurface");

			// Unlike a zoom move, a highlight move interpolates the size as well, and rebuilds the
			// overlay on each step.
			if (_IsMovingHighlightArea) {
				if (_MoveHighlightAreaPosition < ZOOM_STEPS)
					_MoveHighlightAreaPosition++;
				if (_MoveHighlightAreaPosition < ZOOM_STEPS) {
					double factor = Convert.ToDouble(_MoveHighlightAreaPosition) / Convert.ToDouble(ZOOM_STEPS);
					_HighlightArea = new Rectangle(
						MathEx.Interpolate(_MoveHighlightAreaFrom.Left, _MoveHighlightAreaTo.Left, factor),
						MathEx.Interpolate(_MoveHighlightAreaFrom.Top, _MoveHighlightAreaTo.Top, factor),
						MathEx.Interpolate(_MoveHighlightAreaFrom.Width, _MoveHighlightAreaTo.Width, factor),
						MathEx.Interpolate(_MoveHighlightAreaFrom.Height, _MoveHighlightAreaTo.Height, factor)
					);
					AdjustHighlightImage();
				} else {
					_IsMovingHighlightArea = false;
					_HighlightArea = _MoveHighlightAreaTo;
					AdjustHighlightImage();
				}
				// The highlight form exists whenever a move is started; RestoreToView only
				// animates when it does.
				_HighlightAreaForm.Area = _HighlightArea;
			}
			
			if (!_IsHighlighting)
				return;
			if (_HighlightImage == null)
				return;
			// The position stays within 0..ZOOM_STEPS; ToggleHighlight flips the direction.
			if (_HighlightDirection > 0 && _HighlightPosition < ZOOM_STEPS) {
				_HighlightPosition += _HighlightDirection;
			} else if (_HighlightDirection < 0 && _HighlightPosition > 0) {
				_HighlightPosition += _HighlightDirection;
			}
			// Reaching 0 happens only after a fade-out, because a fade-in starts at 0 and is
			// raised to 1 on this same call before the check.
			if (_HighlightPosition == 0) {
				_IsHighlighting = false;
				_HighlightAreaForm.Dispose();
				_HighlightAreaForm = null;
			} else {
				ImageAttributes attributes = GetFadeImageAttributes(_HighlightPosition);
				// Only the source rectangle the size of _MirroredDisplay is drawn; the highlight
				// image is presenter-sized, which matches it.
				gSurface.DrawImage(_HighlightImage, new Rectangle(dx, dy, _MirroredDisplay.Width, _MirroredDisplay.Height), 0, 0, _MirroredDisplay.Width, _MirroredDisplay.Height, GraphicsUnit.Pixel, attributes);
			}
		}
		/// <summary>
		/// Returns attributes that scale alpha to position / ZOOM_STEPS / 1.25: position 10 gives
		/// 0.8 and position 5 gives 0.4. Results are cached per position, so the cache never holds
		/// more than ZOOM_STEPS + 1 entries.
		/// </summary>
		private ImageAttributes GetFadeImageAttributes(int position)
		{
			ImageAttributes result;
			if (_ImageAttributes.TryGetValue(position, out result))
				return result;
			result = new ImageAttributes();
			float[][] ptsArray ={
						new float[]{1, 0, 0, 0, 0},
						new float[]{0, 1, 0, 0, 0},
						new float[]{0, 0, 1, 0, 0},
						new float[]{0, 0, 0, Convert.ToSingle(position)/Convert.ToSingle(ZOOM_STEPS)/1.25f, 0},
						new float[]{0, 0, 0, 0, 1}};
			ColorMatrix colorMatrix = new ColorMatrix(ptsArray);
			result.SetColorMatrix(colorMatrix);
			_ImageAttributes[position] = result;
			return result;
		}
		/// <summary>
		/// Shows a message centred on the presenter area under a Dialog freeze, so the mirror does
		/// not display the dialog. A plain message always returns Yes; a yes/no prompt returns the
		/// user's answer.
		/// </summary>
		private DialogResult ShowMessage(string title, string text, MessageBoxIcon icon, bool yesNoDialog)
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				if (yesNoDialog) {
					if (MessageDialog.Prompt(_PresenterArea, title, text, icon)) {
						return DialogResult.Yes;
					}
					return DialogResult.No;
				} else {
					MessageDialog.Display(_PresenterArea, title, text, icon);
					return DialogResult.Yes;
				}
			}
		}

		/// <summary>
		/// Copies the screen rectangle `area` to (0,0) of target by a BitBlt from the whole-screen
		/// DC. The target is cleared to black first. Both DCs are released in finally blocks, the
		/// target's before the source's, and a failing BitBlt raises Win32Exception.
		/// </summary>
		private void CopyFromScreen(Graphics target, Rectangle area)
		{
			if (ReferenceEquals(null, target))
				throw new ArgumentNullException("target");
			target.Clear(Color.Black);
			using (Graphics source = Graphics.FromHwnd(IntPtr.Zero)) {
				HandleRef sourceHandle = new HandleRef(null, source.GetHdc());
				try {
					HandleRef targetHandle = new HandleRef(null, target.GetHdc());
					try {
						// Source coordinates are screen coordinates, so callers offset
						// presenter-relative rectangles first.
						if (!Gdi32.BitBlt(targetHandle.Handle, 0, 0, area.Width, area.Height, sourceHandle.Handle, area.Left, area.Top, Gdi32.TernaryRasterOperations.SRCCOPY)) {
							throw new Win32Exception();
						}
					} finally {
						target.ReleaseHdc();
					}
				} finally {
					source.ReleaseHdc();
				}
			}
		}

		/// <summary>
		/// Unzoomed mirroring: copies the whole presenter area and paints highlight, shortcuts,
		/// callouts, cursor and splash at 1:1, followed by the fading static image and overlay.
		/// </summary>
		private void MirrorUnzoomedDisplay()
		{
			if (_MirroredDisplay == null)
				return;
			if (_IsSingleDisplay) {
				// Single display mode copies nothing; it only ends highlight animations at once.
				AdjustHighlightInSingleDisplayMode();
			} else {
				using (Graphics gMirroredDisplay = Graphics.FromImage(_MirroredDisplay)) {
					CopyFromScreen(gMirroredDisplay, _PresenterArea);
					Highlight(gMirroredDisplay, 0, 0);
					DrawShortcuts(gMirroredDisplay);

					Point cursorPos = Cursor.Position;
					// The cursor is converted from screen to presenter-relative coordinates,
					// matching the copied bitmap.
					cursorPos.Offset(-_PresenterArea.Left, -_PresenterArea.Top);
					PaintCallouts(gMirroredDisplay, null);
					PaintCursor(gMirroredDisplay, cursorPos);
					DrawSplashScreen(gMirroredDisplay);
				}
				PaintFadingStaticImage();
				PaintOverlayImage();
				Invalidate();
			}
		}
		/// <summary>
		/// Draws each callout's snapshot at its form location, mapped through translation when one
		/// is given; a null translation uses the location as it is. Callouts with no snapshot are
		/// skipped.
		/// </summary>
		private void PaintCallouts(Graphics g, Function<Point, Point> translation)
		{
			Bitmap snapshot;
			Point calloutPoint;
			foreach (CalloutForm callout in _Callouts) {
				snapshot = callout.Snapshot;
				if (snapshot != null) {
					calloutPoint = callout.Location;
					if (translation != null) {
						calloutPoint = translation(calloutPoint);
					}
					g.DrawImage(snapshot, calloutPoint.X, calloutPoint.Y);
				}
			}
		}

		/// <summary>
		/// Draws the overlay image at its configured anchor. While fading, the alpha and a 0 to 5
		/// px outward slide follow the elapsed share of STATIC_IMAGE_FADE. A finished fade-out sets
		/// Hidden without drawing; a finished fade-in is drawn once and then set to Visible.
		/// </summary>
		private void PaintOverlayImage()
		{
			if (_OverlayImageState == ImageState.Hidden)
				return;
			ImageAttributes attributes = null;
			TimeSpan timeSpan = new TimeSpan();
			int leftMargin = 0;
			int topMargin = 0;
			// Example: 125 ms into a fade-in gives amount 0.5 and a margin of
			// Convert.ToInt32(2.5), which is 2 px; at 0 ms the margin is 5 px and at 250 ms it is
			// 0.
			if (_OverlayImageState == ImageState.FadingOut || _OverlayImageState == ImageState.FadingIn) {
				DateTime now = DateTime.Now;
				timeSpan = now - _OverlayImageFadeStart;
				float amount = MathEx.Clip(0f, Convert.ToSingle(timeSpan.TotalMilliseconds / STATIC_IMAGE_FADE.TotalMilliseconds), 1f);
				if (_OverlayImageState == ImageState.FadingOut) {
					amount = 1f - amount;
				}
				// This check comes before any drawing, so the last fade-out frame is never drawn
				// at the clipped alpha of 0.
				if (timeSpan >= STATIC_IMAGE_FADE && _OverlayImageState == ImageState.FadingOut) {
					_OverlayImageState = ImageState.Hidden;
					return;
				}
				attributes = new ImageAttributes();
				float[][] ptsArray ={
						new float[]{1, 0, 0, 0, 0},
						new float[]{0, 1, 0, 0, 0},
						new float[]{0, 0, 1, 0, 0},
						new float[]{0, 0, 0, amount, 0},
						new float[]{0, 0, 0, 0, 1}};
				ColorMatrix colorMatrix = new ColorMatrix(ptsArray);
				attributes.SetColorMatrix(colorMatrix);
				// Each margin is clipped to the image size, so a small overlay never moves further
				// than its own width or height.
				leftMargin = MathEx.Clip(0, Convert.ToInt32(5 * (1 - amount)), _OverlayImage.Width);
				topMargin = MathEx.Clip(0, Convert.ToInt32(5 * (1 - amount)), _OverlayImage.Height);
			}
			// attributes is null when fully visible; `using` accepts null, and the plain DrawImage
			// overload is used then.
			using (attributes)
			using (Graphics proxy = Graphics.FromImage(_MirroredDisplay)) {
				int left = 0;
				int top = 0;
				// Edge anchors push the image outward by the margin, so a fade-in slides it inward
				// from just past the screen edge.
				switch (_OverlayImagePosition) {
					case OverlayImagePosition.TopLeft:
						left = -leftMargin;
						top = -topMargin;
						break;
					case OverlayImagePosition.TopCenter:
						left = (_MirroredDisplay.Width - _OverlayImage.Width) / 2;
						top = -topMargin;
						break;
					case OverlayImagePosition.TopRight:
						left = _MirroredDisplay.Width - _OverlayImage.Width + leftMargin;
						top = -topMargin;
						break;
					case OverlayImagePosition.CenterLeft:
						left = -leftMargin;
						top = (_MirroredDisplay.Height - _OverlayImage.Height) / 2;
						break;
					case OverlayImagePosition.Center:
						left = (_MirroredDisplay.Width - _OverlayImage.Width) / 2;
						top = (_MirroredDisplay.Height - _OverlayImage.Height) / 2;
						break;
					case OverlayImagePosition.CenterRight:
						left = _MirroredDisplay.Width - _OverlayImage.Width + leftMargin;
						top = (_MirroredDisplay.Height - _OverlayImage.Height) / 2;
						break;
					case OverlayImagePosition.BottomLeft:
						left = -leftMargin;
						top = _MirroredDisplay.Height - _OverlayImage.Height + topMargin;
						break;
					case OverlayImagePosition.BottomCenter:
						left = (_MirroredDisplay.Width - _OverlayImage.Width) / 2;
						top = _MirroredDisplay.Height - _OverlayImage.Height + topMargin;
						break;
					case OverlayImagePosition.BottomRight:
						left = _MirroredDisplay.Width - _OverlayImage.Width + leftMargin;
						top = _MirroredDisplay.Height - _OverlayImage.Height + topMargin;
						break;
				}
				if (attributes != null) {
					proxy.DrawImage(_OverlayImage, new Rectangle(left, top, _OverlayImage.Width, _OverlayImage.Height), 0, 0, _OverlayImage.Width, _OverlayImage.Height, GraphicsUnit.Pixel, attributes);
				} else {
					proxy.DrawImage(_OverlayImage, new Rectangle(left, top, _OverlayImage.Width, _OverlayImage.Height), 0, 0, _OverlayImage.Width, _OverlayImage.Height, GraphicsUnit.Pixel);
				}
			}
			if (_OverlayImageState == ImageState.FadingIn && timeSpan >= STATIC_IMAGE_FADE) {
				_OverlayImageState = ImageState.Visible;
			}
		}

		/// <summary>
		/// Draws the static image stretched over the mirror area while it fades in or out; the
		/// Visible state is handled in the timer tick. The timing and state changes follow the same
		/// rules as PaintOverlayImage, without the slide.
		/// </summary>
		private void PaintFadingStaticImage()
		{
			if (_StaticImageState == ImageState.Visible || _StaticImageState == ImageState.Hidden)
				return;
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now - _StaticImageFadeStart;
			float amount = MathEx.Clip(0f, Convert.ToSingle(timeSpan.TotalMilliseconds / STATIC_IMAGE_FADE.TotalMilliseconds), 1f);
			if (_StaticImageState == ImageState.FadingOut) {
				amount = 1f - amount;
			}
			// A finished fade-out is not drawn, so the live mirror shows on its own from this
			// frame on.
			if (timeSpan >= STATIC_IMAGE_FADE && _StaticImageState == ImageState.FadingOut) {
				_StaticImageState = ImageState.Hidden;
				return;
			}
			ImageAttributes attributes = new ImageAttributes();
			float[][] ptsArray = {
						new float[]{1, 0, 0, 0, 0},
						new float[]{0, 1, 0, 0, 0},
						new float[]{0, 0, 1, 0, 0},
						new float[]{0, 0, 0, amount, 0},
						new float[]{0, 0, 0, 0, 1}};
			ColorMatrix colorMatrix = new ColorMatrix(ptsArray);
			attributes.SetColorMatrix(colorMatrix);
			using (attributes)
			using (Graphics proxy = Graphics.FromImage(_MirroredDisplay)) {
				proxy.DrawImage(_StaticImage, new Rectangle(0, 0, _MirrorArea.Width, _MirrorArea.Height), 0, 0, _StaticImage.Width, _StaticImage.Height, GraphicsUnit.Pixel, attributes);
			}
			if (timeSpan >= STATIC_IMAGE_FADE && _StaticImageState == ImageState.FadingIn) {
				_StaticImageState = ImageState.Visible;
			}
		}

		/// <summary>
		/// Draws the splash image centred on the form at full alpha for 5 s, then fades it over 250
		/// ms while it slides up to 5 px right; after that it returns without drawing. Example: at
		/// 5125 ms the alpha is 0.5 and the offset is 2 px.
		/// </summary>
		private void DrawSplashScreen(Graphics graphics)
		{
			if (!ApplicationSettings.Current.ShowSplashScreen)
				return;
			TimeSpan timeSpan = DateTime.Now - _SplashStartTime;
			if (timeSpan > SPLASHSCREEN_FADE_END)
				return;
			float alpha = 1f;
			int left = 0;
			if (timeSpan > SPLASHSCREEN_FADE_START) {
				alpha = 1f - Convert.ToSingle((timeSpan - SPLASHSCREEN_FADE_START).TotalMilliseconds / (SPLASHSCREEN_FADE_END - SPLASHSCREEN_FADE_START).TotalMilliseconds);
				left = Convert.ToInt32((1f - alpha) * 5);
			}
			ImageAttributes attributes = new ImageAttributes();
			float[][] ptsArray = {
					new float[]{1, 0, 0, 0, 0},
					new float[]{0, 1, 0, 0, 0},
					new float[]{0, 0, 1, 0, 0},
					new float[]{0, 0, 0, alpha, 0},
					new float[]{0, 0, 0, 0, 1}};
			ColorMatrix colorMatrix = new ColorMatrix(ptsArray);
			attributes.SetColorMatrix(colorMatrix);
			Image image = Properties.Resources.SplashScreen;
			int x = (Width - image.Width) / 2;
			int y = (Height - image.Height) / 2;
			graphics.DrawImage(image, new Rectangle(x + left, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes); 
			attributes.Dispose();
		}

		/// <summary>
		/// Stacks popups 40 px apart from y = 40. A fading popup keeps its slot but does not push
		/// the next one down, so the popups below move up into its place. Timed-out popups are
		/// removed afterwards.
		/// </summary>
		private void DrawShortcuts(Graphics g)
		{
			int position = 40;
			foreach (VisualKeyboardShortcut shortcut in _VisualKeyboardShortcuts) {
				shortcut.TargetYPosition = position;
				shortcut.Draw(g);
				if (!shortcut.IsFading)
					position += 40;
			}
			// The index only advances when nothing is removed, so RemoveAt does not skip the next
			// element.
			for (int i = 0; i < _VisualKeyboardShortcuts.Count; ) {
				if (_VisualKeyboardShortcuts[i].IsTimedout) {
					_VisualKeyboardShortcuts.RemoveAt(i);
				} else {
					i++;
				}
			}
		}

		/// <summary>
		/// Single display mode's substitute for the animations: a highlight fading out drops its
		/// form at once, and a pending highlight move jumps to its target.
		/// </summary>
		private void AdjustHighlightInSingleDisplayMode()
		{
			if (_HighlightDirection < 0 && _HighlightAreaForm != null) {
				_HighlightAreaForm.Dispose();
				_HighlightAreaForm = null;
			}
			if (_IsMovingHighlightArea) {
				_HighlightArea = _MoveHighlightAreaTo;
				_IsMovingHighlightArea = false;
				if (_HighlightAreaForm != null) {
					_HighlightAreaForm.Area = _HighlightArea;
				}
			}
		}

		/// <summary>
		/// Draws the presenter's cursor into the mirror, shifted so its hotspot lands on cursorPos.
		/// I-beam and cross cursors go through the inversion attributes and others are drawn
		/// plainly; both pass through the reused _CursorBitmap. Nothing is drawn when the cursor is
		/// hidden.
		/// </summary>
		private void PaintCursor(Graphics gMirroredDisplay, Point cursorPos)
		{
			using (Cursor cursor = GetCurrentCursor()) {
				if (cursor != null) {
					Rectangle area = new Rectangle(cursorPos.X, cursorPos.Y, cursor.Size.Width, cursor.Size.Height);
					// Example: a cursor with hotspot (8,8) at cursorPos (100,100) is drawn at
					// (92,92).
					area.Offset(-cursor.HotSpot.X, -cursor.HotSpot.Y);
					if (cursor == Cursors.IBeam || cursor == Cursors.Cross) {
						_CursorBitmap = EnsureBitmapOfRightSize(_CursorBitmap, cursor.Size.Width, cursor.Size.Height);
						using (Graphics g = Graphics.FromImage(_CursorBitmap)) {
							g.Clear(Color.Transparent);
							cursor.Draw(g, new Rectangle(_ZeroPoint, cursor.Size));
						}
						gMirroredDisplay.DrawImage(_CursorBitmap, area, 0, 0, _CursorBitmap.Width, _CursorBitmap.Height, GraphicsUnit.Pixel, _InversionImageAttributes);
					} else {
						_CursorBitmap = EnsureBitmapOfRightSize(_CursorBitmap, cursor.Size.Width, cursor.Size.Height);
						using (Graphics g = Graphics.FromImage(_CursorBitmap)) {
							g.Clear(Color.Transparent);
							cursor.Draw(g, new Rectangle(_ZeroPoint, cursor.Size));
						}
						gMirroredDisplay.DrawImage(_CursorBitmap, area, 0, 0, _CursorBitmap.Width, _CursorBitmap.Height, GraphicsUnit.Pixel);
					}
				}
			}
		}
		/// <summary>
		/// Returns original if it already has the requested size. Otherwise it disposes original
		/// and returns a new bitmap, so callers must store the result and drop their old reference.
		/// </summary>
		private Bitmap EnsureBitmapOfRightSize(Bitmap original, int width, int height)
		{
			if (original == null || original.Width != width || original.Height != height) {
				if (original != null)
					original.Dispose();
				return new Bitmap(width, height);
			}
			return original;
		}
		/// <summary>
		/// With caching on, returns the shared bitmap for this size, creating it once; otherwise it
		/// reuses _ZoomBitmap, resizing it when needed.
		/// </summary>
		private Bitmap EnsureZoomBitmapOfRightSize(int width, int height)
		{
			if (ApplicationSettings.Current.CacheZoomBitmapObjects) {
				Size size = new Size(width, height);
				Bitmap result;
				if (_ZoomBitmaps.TryGetValue(size, out result))
					return result;
				result = new Bitmap(width, height);
				_ZoomBitmaps[size] = result;
				return result;
			} else {
				_ZoomBitmap = EnsureBitmapOfRightSize(_ZoomBitmap, width, height);
				return _ZoomBitmap;
			}
		}
		/// <summary>
		/// Returns a Cursor for the current system cursor, or null when the query fails or the
		/// cursor is hidden.
		/// </summary>
		private Cursor GetCurrentCursor()
		{
			CURSORINFO pci = new CURSORINFO();
			// cbSize must be set to the structure size before GetCursorInfo is called.
			pci.cbSize = Marshal.SizeOf(pci);
			if (User32.GetCursorInfo(out pci)) {
				if ((pci.flags & User32.CURSOR_SHOWING) != 0) {
					return new Cursor(pci.hCursor);
				}
			}
			return null;
		}

		/// <summary>
		/// The whole client area comes from _MirroredDisplay; the Opaque style set in MainForm_Load
		/// means nothing is painted beneath it.
		/// </summary>
		private void MainForm_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawImage(_MirroredDisplay, 0, 0);
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Mono's NotifyIcon does not join the components container, so it is disposed here
			// too; left to its finalizer, it breaks the program's exit.
			niMainForm.Dispose();
			// The hook is uninstalled before it is disposed, so no more key events reach this
			// form.
			if (_KeyboardHook != null) {
				if (_KeyboardHook.IsHooked)
					_KeyboardHook.UninstallHook();
				_KeyboardHook.Dispose();
				_KeyboardHook = null;
			}
			UnRegisterHotKeys();
			// Releases the cached fade attributes built by GetFadeImageAttributes.
			foreach (KeyValuePair<int, ImageAttributes> item in _ImageAttributes) {
				item.Value.Dispose();
			}
			if (_SavedViewsForm != null) {
				_SavedViewsForm.Dispose();
				_SavedViewsForm = null;
			}
			if (_RadialMenuForm != null) {
				_RadialMenuForm.Dispose();
				_RadialMenuForm = null;
			}
			if (_HighlightAreaForm != null) {
				_HighlightAreaForm.Dispose();
				_HighlightAreaForm = null;
			}
			if (_DrawForm != null) {
				_DrawForm.Dispose();
				_DrawForm = null;
			}
			if (_CursorBitmap != null) {
				_CursorBitmap.Dispose();
				_CursorBitmap = null;
			}
			if (_InversionImageAttributes != null) {
				_InversionImageAttributes.Dispose();
				_InversionImageAttributes = null;
			}
			if (_ZoomBitmap != null) {
				_ZoomBitmap.Dispose();
				_ZoomBitmap = null;
			}
			if (_PresenterLocateMouseForm != null) {
				_PresenterLocateMouseForm.Dispose();
				_PresenterLocateMouseForm = null;
			}
			if (_MirrorLocateMouseForm != null) {
				_MirrorLocateMouseForm.Dispose();
				_MirrorLocateMouseForm = null;
			}
		}

		/// <summary>
		/// Stops the timer before FormClosed disposes the bitmaps and attributes that a tick would
		/// use.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			timerUpdateMirroredDisplay.Enabled = false;
		}

		private void miTrayIconExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Opens a freeze of the given mode and returns a token whose Dispose closes it. Freezes of
		/// the same or different modes nest, and the mirror stays frozen until every count is back
		/// to zero. FreezeMode.None is rejected.
		/// </summary>
		private IDisposable FreezeScope(FreezeMode freezeMode)
		{
			if (freezeMode == FreezeMode.None)
				throw new ArgumentOutOfRangeException("freezeMode");
			int level;
			if (!_FreezeLevels.TryGetValue(freezeMode, out level))
				level = 0;
			level++;
			_FreezeLevels[freezeMode] = level;
			_IsFrozen = true;
			// The token's Dispose is the only place a count is lowered and _IsFrozen recomputed;
			// disposing one token twice would lower the count twice.
			return DelegateUtils.ToDisposable(
				delegate() {
					// After a dialog closes, mirroring waits another 150 ms before it resumes.
					if (freezeMode == FreezeMode.Dialog) {
						_MirrorDisplayAfter = DateTime.Now.AddMilliseconds(150);
					}
					_FreezeLevels[freezeMode]--;
					bool isFrozen = false;
					// Any mode with a count above zero keeps the mirror frozen.
					foreach (KeyValuePair<FreezeMode, int> item in _FreezeLevels) {
						if (item.Value > 0) {
							isFrozen = true;
							break;
						}
					}
					_IsFrozen = isFrozen;
				}
			);
		}

		/// <summary>
		/// Hotkeys registered by RegisterHotKeys; UnRegisterHotKeys disposes and forgets them all.
		/// </summary>
		private List<HotKey> _HotKeys = new List<HotKey>();

		private void UnRegisterHotKeys()
		{
			foreach (HotKey hotKey in _HotKeys) {
				hotKey.Dispose();
			}
			_HotKeys.Clear();
		}
		/// <summary>
		/// Registers one global hotkey per configured shortcut from the current settings. A
		/// shortcut with no main key is skipped. A hotkey that fails to register is disposed and
		/// reported, and the remaining ones are still registered. UnRegisterHotKeys must run first
		/// when re-registering, or the old hotkeys stay active.
		/// </summary>
		private void RegisterHotKeys()
		{
			Procedure<string, KeyboardShortCut, Procedure> RegisterHotKey = delegate(string title, KeyboardShortCut ksc, Procedure action) {
				// The modifier flags are OR-ed from the shortcut's four booleans; 0 means no
				// modifier.
				if (ksc.MainKey != System.Windows.Forms.Keys.None) {
					HotKey hotKey = new HotKey(ksc.MainKey, (ksc.Shift ? HotKeyModifiers.SHIFT : 0) | (ksc.Control ? HotKeyModifiers.CONTROL : 0) | (ksc.Alt ? HotKeyModifiers.ALT : 0) | (ksc.Windows ? HotKeyModifiers.WIN : 0));
					hotKey.HotKeyPressed += delegate(object sender, EventArgs e) {
						action();
					};
					// Only a hotkey that enabled successfully is kept in _HotKeys.
					try {
						hotKey.Enable();
						_HotKeys.Add(hotKey);
					} catch (Win32Exception) {
						hotKey.Dispose();
						ShowMessage("Error registering hotkey", string.Format("Unable to register hotkey for function '{0}'", title), MessageBoxIcon.Error, false);
					}
				}
			};
			RegisterHotKey("Toggle Freeze Mode", ApplicationSettings.Current.FreezeKey, ToggleUserFreeze);
			RegisterHotKey("Toggle Zoom Mode", ApplicationSettings.Current.ZoomKey, ToggleZoomMode);
			RegisterHotKey("ReZoom", ApplicationSettings.Current.ReZoomKey, ReZoom);
			RegisterHotKey("Follow Mouse Mode", ApplicationSettings.Current.FollowMouseKey, ToggleFollowMouse);
			RegisterHotKey("Locate Mouse", ApplicationSettings.Current.LocateMouseKey, LocateMouse);
			RegisterHotKey("Draw", ApplicationSettings.Current.DrawKey, DrawToggle);
			RegisterHotKey("Take Screenshot", ApplicationSettings.Current.ScreenshotKey, TakeScreenshot);
			RegisterHotKey("Highlight", ApplicationSettings.Current.HighlightKey, ToggleHighlight);
			RegisterHotKey("Quick Highlight", ApplicationSettings.Current.QuickHighlightKey, QuickHighlight);
			RegisterHotKey("Show Radial Menu", ApplicationSettings.Current.RadialMenuKey, ToggleRadialMenu);
			RegisterHotKey("Saved Views", ApplicationSettings.Current.SavedViewsKey, ToggleSavedViewsDialog);
		}

		/// <summary>
		/// Opens the saved-views dialog non-modally under a Dialog freeze, or closes it if it is
		/// already open. Closing runs FormClosing, which restores any chosen view, and then
		/// FormClosed, which disposes the form and releases the freeze.
		/// </summary>
		private void ToggleSavedViewsDialog()
		{
			if (_SavedViewsForm == null) {
				_SavedViewsForm = new SavedViewsForm();
				_SavedViewsForm.Load += delegate(object sender, EventArgs e) {
					_SavedViewsForm.Location = new Point(_PresenterArea.Left + (_PresenterArea.Width - _SavedViewsForm.Width) / 2, _PresenterArea.Top + (_PresenterArea.Height - _SavedViewsForm.Height) / 2);
				};
				// The freeze is released only here, so the mirror stays frozen while a chosen view
				// is applied in FormClosing.
				_SavedViewsForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
					_SavedViewsForm.Dispose();
					_SavedViewsForm = null;
					_SavedViewsFreeze.Dispose();
					_SavedViewsFreeze = null;
				};
				_SavedViewsForm.PresenterArea = _PresenterArea;
				// Fills a view with the current state when the dialog saves one. Callouts are
				// stored relative to the presenter origin, and images are recorded only when fully
				// visible; a fading image is saved as none.
				_SavedViewsForm.UpdateViewWithCurrentData += delegate(SavedView view) {
					view.IsZoomed = _IsZoomed;
					view.ZoomArea = _ZoomArea;
					view.HighlightEnabled = _HighlightAreaForm != null;
					view.HighlightArea = _HighlightArea;
					view.PauseTitle = _PauseTitle;
					view.PauseInformation = _PauseInformation;
					view.PauseActive = _PauseForm != null;
					view.PresenterAreaSize = _PresenterArea.Size;
					view.ShowKeyboardShortcuts = _ShowKeyboardShortcuts;
					if (_StaticImageState == ImageState.Visible) {
						view.StaticImageFileName = _StaticImageFileName;
					} else {
						view.StaticImageFileName = string.Empty;
					}
					if (_OverlayImageState == ImageState.Visible) {
						view.OverlayImageFileName = _OverlayImageFileName;
						view.OverlayImagePosition = _OverlayImagePosition;
					} else {
						view.OverlayImageFileName = string.Empty;
					}
					view.Callouts.Clear();
					Callout callout;
					foreach (CalloutForm calloutForm in _Callouts) {
						callout = calloutForm.State;
						callout.X -= _PresenterArea.Left;
						callout.Y -= _PresenterArea.Top;
						view.Callouts.Add(callout);
					}
				};
				// FormClosing runs before FormClosed, so the view is restored while the freeze is
				// still held.
				_SavedViewsForm.FormClosing += delegate(object sender, FormClosingEventArgs e) {
					if (_SavedViewsForm.ViewToRestore != null) {
						RestoreToView(_SavedViewsForm.ViewToRestore);
					}
				};
				// The freeze is taken before Show, so the dialog never appears in the mirror.
				_SavedViewsFreeze = FreezeScope(FreezeMode.Dialog);
				_SavedViewsForm.Show();
				_SavedViewsForm.BringToFront();
				_SavedViewsForm.Select();
			} else {
				_SavedViewsForm.Close();
			}
		}

		/// <summary>
		/// Applies a saved view: zoom area and zoom state, highlight, pause, keystroke popups,
		/// static and overlay images, and callouts. Where a feature is already on, its area is
		/// moved, with animation if enabled; otherwise it is switched on or off.
		/// </summary>
		private void RestoreToView(SavedView savedView)
		{
			if (ReferenceEquals(null, savedView))
				throw new ArgumentNullException("savedView");
			bool animateMove = false;
			// A zoom area is only taken from views that were saved while zoomed with a non-empty
			// area.
			if (savedView.ZoomArea.Width > 0 && savedView.ZoomArea.Height > 0 && savedView.IsZoomed) {
				if (ApplicationSettings.Current.AnimateMoveZoom) {
					if (_ZoomArea.Width > 0 && _ZoomArea.Height > 0 && _ZoomAreaForm != null) {
						_MoveZoomAreaFrom = _ZoomArea;
						_MoveZoomAreaTo = savedView.ZoomArea;
						_MovePosition = 0;
						animateMove = true;
					} else {
						_ZoomArea = savedView.ZoomArea;
						_IsMovingZoomArea = false;
					}
				} else {
					_ZoomArea = savedView.ZoomArea;
					if (_ZoomAreaForm != null) {
						_ZoomAreaForm.Location = new Point(_PresenterArea.Left + _ZoomArea.Left - 5, _PresenterArea.Top + _ZoomArea.Top - 5);
					}
				}
			}
			// ToggleZoomMode clears _IsMovingZoomArea, which is why animateMove is only applied
			// after this call. When the view is not zoomed, the zoom-out runs on the current area
			// and the saved area is set once the frame form is disposed.
			if (_IsZoomed != savedView.IsZoomed) {
				ToggleZoomMode(false);
				if (!savedView.IsZoomed) {
					_ZoomAreaForm.Disposed += delegate(object sender, EventArgs e) {
						_ZoomArea = savedView.ZoomArea;
					};
				}
			}
			_IsMovingZoomArea = animateMove;
			_IsZoomFollowingMouse = false;
			_ShowKeyboardShortcuts = savedView.ShowKeyboardShortcuts;
			// An existing highlight either moves to the saved area (animated or at once) or, with
			// no highlight form, is started on that area.
			if (savedView.HighlightEnabled) {
				if (ApplicationSettings.Current.AnimateMoveHighlight) {
					if (_HighlightAreaForm != null) {
						_MoveHighlightAreaFrom = _HighlightArea;
						_MoveHighlightAreaTo = savedView.HighlightArea;
						_MoveHighlightAreaPosition = 0;
						_IsMovingHighlightArea = true;
					} else {
						_IsMovingHighlightArea = false;
						_HighlightArea = savedView.HighlightArea;
						AdjustHighlightImage();
						ToggleHighlight();
					}
				} else {
					_HighlightArea = savedView.HighlightArea;
					AdjustHighlightImage();
					if (_HighlightAreaForm != null) {
						_HighlightAreaForm.Area = _HighlightArea;
					} else {
						ToggleHighlight();
					}
				}
			} else if (_HighlightAreaForm != null) {
				// Extra check so that the highlight area saved for this view, is used for restoring the area if activated again
				_HighlightAreaForm.Disposed += delegate(object sender, EventArgs e) {
					_HighlightArea = savedView.HighlightArea;
				};
				ToggleHighlight();
			}
			// An empty pause title counts as not configured, so the next pause toggle asks for the
			// details.
			_PauseTitle = savedView.PauseTitle;
			_PauseInformation = savedView.PauseInformation;
			_PauseConfigured = _PauseTitle.Length > 0;
			// The pause is toggled only when its state differs from the view; otherwise an open
			// pause form just gets the new texts.
			if ((_PauseForm != null) != savedView.PauseActive) {
				miTrayIconPauseToggle_Click(null, null);
			} else if (_PauseForm != null) {
				_PauseForm.PauseTitle = _PauseTitle;
				_PauseForm.PauseInformation = _PauseInformation;
			}
			// A view whose image can't be loaded leaves that image hidden instead of showing the
			// previous one.
			if (savedView.StaticImageFileName.Length > 0) {
				_StaticImageFileName = savedView.StaticImageFileName;
				LoadStaticImage();
				if (_StaticImage != null) {
					ShowStaticImage();
				} else {
					_StaticImageState = ImageState.Hidden;
				}
			} else {
				HideStaticImage();
			}
			if (savedView.OverlayImageFileName.Length > 0) {
				_OverlayImageFileName = savedView.OverlayImageFileName;
				_OverlayImagePosition = savedView.OverlayImagePosition;
				LoadOverlayImage();
				if (_OverlayImage != null) {
					ShowOverlayImage();
				} else {
					_OverlayImageState = ImageState.Hidden;
				}
			} else {
				HideOverlayImage();
			}
			// ToArray is needed because each closing callout removes itself from _Callouts during
			// the loop.
			if (_Callouts.Count > 0) {
				foreach (CalloutForm callout in _Callouts.ToArray()) {
					callout.Close();
				}
				_Callouts.Clear();
			}
			// The saved callouts are cloned before being shifted back to screen coordinates, so
			// the stored view is not changed.
			foreach (Callout callout in savedView.Callouts) {
				CalloutForm calloutForm = new CalloutForm();
				calloutForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
					_Callouts.Remove(calloutForm);
				};
				Callout c = callout.Clone();
				c.X += _PresenterArea.Left;
				c.Y += _PresenterArea.Top;
				calloutForm.State = c;
				calloutForm.Show();
				_Callouts.Add(calloutForm);
			}
		}

		/// <summary>
		/// Starts a fade-in from now unless the image is already fading in or visible. Setting
		/// _StaticImageChanged lets the timer tick invalidate once the image becomes visible.
		/// </summary>
		private void ShowStaticImage()
		{
			switch (_StaticImageState) {
				case ImageState.FadingIn:
				case ImageState.Visible:
					break;
				default:
					_StaticImageState = ImageState.FadingIn;
					_StaticImageFadeStart = DateTime.Now;
					_StaticImageChanged = true;
					break;
			}
		}

		private void ShowOverlayImage()
		{
			switch (_OverlayImageState) {
				case ImageState.FadingIn:
				case ImageState.Visible:
					break;
				default:
					_OverlayImageState = ImageState.FadingIn;
					_OverlayImageFadeStart = DateTime.Now;
					break;
			}
		}

		/// <summary>
		/// Visible starts a full fade-out. FadingIn goes straight to Hidden if its duration has
		/// already passed; otherwise it switches to FadingOut with the start time moved by the
		/// remaining fade time. Hidden and FadingOut are left unchanged.
		/// </summary>
		private void HideStaticImage()
		{
			switch (_StaticImageState) {
				case ImageState.Visible:
					_StaticImageState = ImageState.FadingOut;
					_StaticImageFadeStart = DateTime.Now;
					break;
				case ImageState.FadingIn:
					DateTime now = DateTime.Now;
					TimeSpan timeSpan = now - _StaticImageFadeStart;
					if (timeSpan.TotalMilliseconds > STATIC_IMAGE_FADE.TotalMilliseconds) {
						_StaticImageState = ImageState.Hidden;
						break;
					} else {
						_StaticImageState = ImageState.FadingOut;
						_StaticImageFadeStart = now.AddMilliseconds(STATIC_IMAGE_FADE.TotalMilliseconds - timeSpan.TotalMilliseconds);
					}
					break;
			}
		}
		
		/// <summary>
		/// Same state rules as HideStaticImage, applied to the overlay image.
		/// </summary>
		private void HideOverlayImage()
		{
			switch (_OverlayImageState) {
				case ImageState.Visible:
					_OverlayImageState = ImageState.FadingOut;
					_OverlayImageFadeStart = DateTime.Now;
					break;
				case ImageState.FadingIn:
					DateTime now = DateTime.Now;
					TimeSpan timeSpan = now - _OverlayImageFadeStart;
					if (timeSpan.TotalMilliseconds > STATIC_IMAGE_FADE.TotalMilliseconds) {
						_OverlayImageState = ImageState.Hidden;
						break;
					}
					_OverlayImageState = ImageState.FadingOut;
					_OverlayImageFadeStart = now.AddMilliseconds(STATIC_IMAGE_FADE.TotalMilliseconds - timeSpan.TotalMilliseconds);
					break;
			}
		}
		
		/// <summary>
		/// Shows the radial menu around the mouse with a backdrop behind it, or closes it if it is
		/// already open. Its events call the same toggles as the hotkeys, and its check states are
		/// set from the current fields before it is shown.
		/// </summary>
		private void ToggleRadialMenu()
		{
			if (_RadialMenuForm == null) {
				Point mousePosition = Cursor.Position;
				// The 128 px menu is centred on the mouse and then clipped into the presenter
				// area. Example: a mouse at x = 30 in a presenter starting at 0 gives left = 0
				// rather than -34.
				int left = MathEx.Clip(_PresenterArea.Left, mousePosition.X - 64, _PresenterArea.Right - 128);
				int top = MathEx.Clip(_PresenterArea.Top, mousePosition.Y - 64, _PresenterArea.Bottom - 128);
				// The backdrop sits 8 px outside the menu on each side; its position is set on
				// Load, after the form has been created.
				RadialMenuBackDrop backdrop = new RadialMenuBackDrop();
				backdrop.Load += delegate(object sender, EventArgs e) {
					backdrop.Location = new Point(left - 8, top - 8);
				};

				_RadialMenuForm = new RadialMenuForm();
				// The backdrop's opacity follows the menu's at a quarter of its value.
				_RadialMenuForm.OpacityChanged += delegate(object sender, EventArgs e) {
					backdrop.Opacity = _RadialMenuForm.Opacity / 4;
				};
				backdrop.Activated += delegate(object sender, EventArgs e) {
					_RadialMenuForm.Select();
				};
				backdrop.Show();
				// Closing the menu also disposes the backdrop and clears the field, so the next
				// call opens a new menu.
				_RadialMenuForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
					_RadialMenuForm.Dispose();
					_RadialMenuForm = null;
					backdrop.Dispose();
				};
				_RadialMenuForm.ToggleZoom += delegate(object sender, EventArgs e) {
					ToggleZoomMode(false);
				};
				_RadialMenuForm.ToggleDraw += delegate(object sender, EventArgs e) {
					DrawToggle();
				};
				_RadialMenuForm.ToggleHighlight += delegate(object sender, EventArgs e) {
					ToggleHighlight();
				};
				_RadialMenuForm.LocateMouse += delegate(object sender, EventArgs e) {
					LocateMouse();
				};
				_RadialMenuForm.ToggleFreeze += delegate(object sender, EventArgs e) {
					ToggleUserFreeze();
				};
				_RadialMenuForm.TakeScreenshot += delegate(object sender, EventArgs e) {
					TakeScreenshot();
				};
				_RadialMenuForm.ToggleFollowMouse += delegate(object sender, EventArgs e) {
					ToggleFollowMouse();
				};
				_RadialMenuForm.ToggleShowKeyboardShortcuts += delegate(object sender, EventArgs e) {
					_ShowKeyboardShortcuts = !_ShowKeyboardShortcuts;
				};
				_RadialMenuForm.SavedViewsDialog += delegate(object sender, EventArgs e) {
					miTrayIconSavedViews_Click(null, null);
				};
				_RadialMenuForm.IsDrawMode = (_DrawForm != null);
				_RadialMenuForm.IsZoomed = (_ZoomAreaForm != null);
				_RadialMenuForm.IsFrozen = (_UserFreeze != null);
				_RadialMenuForm.IsHighlightMode = (_HighlightAreaForm != null);
				_RadialMenuForm.FollowMouseMode = _IsZoomFollowingMouse;
				_RadialMenuForm.ShowKeyboardShortcuts = _ShowKeyboardShortcuts;
				_RadialMenuForm.Location = new Point(left, top);
				_RadialMenuForm.Show();
			} else {
				_RadialMenuForm.Close();
			}
		}
		/// <summary>
		/// Ends any active highlight at once, then opens a full-screen form with a snapshot of the
		/// presenter area where a new area can be picked. If the pick replaces the area, the
		/// highlight is shown on it at full strength, unless the mirror is frozen.
		/// </summary>
		private void QuickHighlight()
		{
			// Setting position 0 right after the toggle makes the next Highlight call drop the
			// form instead of fading it out.
			if (_HighlightAreaForm != null && !_IsFrozen) {
				ToggleHighlight();
				_HighlightPosition = 0;
			}
			// Only one quick-highlight form exists at a time; a second call while it is open does
			// nothing more.
			if (_QuickHighlightForm == null) {
				_QuickHighlightForm = new QuickHighlightForm();
				_QuickHighlightForm.Bounds = _PresenterArea;
				// The snapshot is presenter-sized, because the bitmap matches _MirroredDisplay,
				// which has the same size as the presenter.
				using (Bitmap bitmap = new Bitmap(_MirroredDisplay.Width, _MirroredDisplay.Height)) {
					using (Graphics gSurface = Graphics.FromImage(bitmap)) {
						gSurface.CopyFromScreen(_PresenterArea.Location, _ZeroPoint, _PresenterArea.Size);
					}
					_QuickHighlightForm.Image = bitmap;
				}
				_QuickHighlightForm.HighlightArea = _HighlightArea;
				_QuickHighlightForm.Show();
				// Rebuilding the image, then toggling from position 0 and forcing ZOOM_STEPS,
				// shows the new highlight at once without a fade-in.
				_QuickHighlightForm.FormClosing += delegate(object sender, FormClosingEventArgs e) {
					if (_QuickHighlightForm.ReplaceArea) {
						_HighlightArea = _QuickHighlightForm.HighlightArea;
						AdjustHighlightImage();
						if (_HighlightAreaForm != null) {
							_HighlightAreaForm.Show();
							_HighlightAreaForm.Area = _HighlightArea;
						}
						if (!_IsFrozen) {
							_HighlightPosition = 0;
							ToggleHighlight();
							_HighlightPosition = ZOOM_STEPS;
						}
					}
					_QuickHighlightForm.Dispose();
					_QuickHighlightForm = null;
				};
			}
		}
		/// <summary>
		/// First call: creates the highlight form over the presenter and starts a fade-in from 0.
		/// Later call: sets the direction to -1, and Highlight fades the overlay out and disposes
		/// the form when it reaches 0.
		/// </summary>
		private void ToggleHighlight()
		{
			if (_HighlightAreaForm == null) {
				_HighlightAreaForm = new HighlightAreaForm();
				_HighlightAreaForm.KeyPress += delegate(object sender, KeyPressEventArgs e) {
					if (_DrawForm != null) {
						_DrawForm.DrawForm_KeyPress(sender, e);
					}
				};
				_HighlightAreaForm.Bounds = _PresenterArea;
				_HighlightAreaForm.Area = _HighlightArea;
				// Restarting the timer moves its next tick 250 ms past the latest change, so
				// dragging the area does not rebuild the overlay on every event.
				_HighlightAreaForm.AreaChanged += delegate(Rectangle area) {
					_HighlightArea = area;
					timerRecalculateHighlightImage.Enabled = false;
					timerRecalculateHighlightImage.Enabled = true;
				};
				AdjustHighlightImage();
				_HighlightPosition = 0;
				_HighlightDirection = 1;
				_IsHighlighting = true;
				_HighlightAreaForm.Show();
			} else {
				// The form is released by Highlight when the fade-out ends, not here.
				_HighlightDirection = -1;
			}
		}
		/// <summary>
		/// Builds the highlight overlay once at presenter size and repaints it for the current
		/// _HighlightArea and fade colour. The hole is one pixel larger than the area so the right
		/// and bottom edge pixels stay clear, and a black frame is drawn one pixel outside it.
		/// </summary>
		private void AdjustHighlightImage()
		{
			if (_HighlightImage == null) {
				_HighlightImage = new Bitmap(_PresenterArea.Width, _PresenterArea.Height);
			}
			using (Graphics proxy = Graphics.FromImage(_HighlightImage)) {
				proxy.Clear(ApplicationSettings.Current.FadeoutColor);
				using (Brush brush = new SolidBrush(Color.Transparent)) {
					// SourceCopy writes the transparent colour over the fade colour; the default
					// blending would leave the fill colour unchanged.
					proxy.CompositingMode = CompositingMode.SourceCopy;
					proxy.FillRectangle(brush, new Rectangle(_HighlightArea.Left, _HighlightArea.Top, _HighlightArea.Width + 1, _HighlightArea.Height + 1));
				}
				proxy.DrawRectangle(Pens.Black, new Rectangle(_HighlightArea.Left - 1, _HighlightArea.Top - 1, _HighlightArea.Width + 2, _HighlightArea.Height + 2));
			}
		}

		/// <summary>
		/// Saves a snapshot of the presenter area as a BMP in the image folder; without a
		/// configured folder it shows an error and saves nothing.
		/// </summary>
		private void TakeScreenshot()
		{
			if (ApplicationSettings.Current.ImageFolder.Length == 0) {
				ShowMessage("No image folder configured", "No image folder specified in the configuration, please configure this first", MessageBoxIcon.Error, false);
				return;
			}
			using (Bitmap bitmap = new Bitmap(_PresenterArea.Width, _PresenterArea.Height)) {
				using (Graphics gSurface = Graphics.FromImage(bitmap)) {
					gSurface.CopyFromScreen(_PresenterArea.Location, _ZeroPoint, _PresenterArea.Size);
				}
				SaveImage(bitmap, "Screenshot");
				niMainForm.ShowBalloonTip(0, "Screenshot saved", "Screenshot taken and saved", ToolTipIcon.Info);
			}
		}

		/// <summary>
		/// Opens a drawing form over the presenter with a snapshot of the screen as its canvas, or
		/// closes it if it is open. On close, a modified drawing is saved through SaveImage, and
		/// the zoom and highlight frames are kept in front of the drawing.
		/// </summary>
		private void DrawToggle()
		{
			if (_DrawForm == null) {
				_DrawForm = new DrawForm();
				_DrawForm.Bounds = _PresenterArea;
				// This bitmap goes to the drawing form, so it is not disposed here.
				Bitmap bitmap = new Bitmap(_PresenterArea.Width, _PresenterArea.Height);
				using (Graphics gSurface = Graphics.FromImage(bitmap)) {
					gSurface.CopyFromScreen(_PresenterArea.Location, _ZeroPoint, _PresenterArea.Size);
				}
				_DrawForm.Image = bitmap;
				_DrawForm.Show();
				if (_ZoomAreaForm != null) {
					_ZoomAreaForm.BringToFront();
				}
				if (_HighlightAreaForm != null) {
					_HighlightAreaForm.BringToFront();
				}
				// Each finished stroke can put the drawing form on top, so the frames are brought
				// back in front after every mouse-up.
				_DrawForm.MouseUp += delegate(object sender, MouseEventArgs e) {
					if (_ZoomAreaForm != null) {
						_ZoomAreaForm.BringToFront();
					}
					if (_HighlightAreaForm != null) {
						_HighlightAreaForm.BringToFront();
					}
				};
				_DrawForm.FormClosing += delegate(object sender, FormClosingEventArgs e) {
					if (_DrawForm.Modified) {
						SaveImage(_DrawForm.Image, "Drawing");
					}
				};
				_DrawForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
					_DrawForm.Dispose();
					_DrawForm = null;
				};
			} else {
				_DrawForm.Close();
			}
		}

		/// <summary>
		/// Saves the image as a BMP under the first free numbered name. Example: if
		/// "PresentationMode Drawing 00001.bmp" and "...00002.bmp" already exist, it writes
		/// "...00003.bmp". A null image or a blank type throws; an empty image folder saves
		/// nothing.
		/// </summary>
		private void SaveImage(Bitmap image, string imageType)
		{
			if (ReferenceEquals(null, image))
				throw new ArgumentNullException("image");
			if (ReferenceEquals(null, imageType) || imageType.Trim().Length == 0)
				throw new ArgumentNullException("imageType");
			if (ApplicationSettings.Current.ImageFolder.Length == 0)
				return;
			int suffix = 1;
			string fileName;
			while (true) {
				fileName = string.Format("PresentationMode {0} {1:00000}.bmp", imageType, suffix);
				fileName = Path.Combine(ApplicationSettings.Current.ImageFolder, fileName);
				if (!File.Exists(fileName))
					break;
				suffix++;
			}
			// The file name is chosen before writing, so two saves racing for the same name are
			// not prevented.
			image.Save(fileName, ImageFormat.Bmp);
		}

		/// <summary>
		/// Shows a locate-mouse form around the cursor on the presenter and a second one at the
		/// matching spot on the mirror. It does nothing while one is already shown or the cursor is
		/// outside the presenter area.
		/// </summary>
		private void LocateMouse()
		{
			if (_PresenterLocateMouseForm != null)
				return;
			if (!_PresenterArea.Contains(Cursor.Position))
				return;
			// Create the drawing surface
			Function<LocateMouseForm, int, int, Rectangle> createSurface = delegate(int x, int y, Rectangle bounds) {
				// Each form is placed 75 px up and left of the point. The margins record how far
				// its sides extend past the given bounds; for example, bounds starting at x = 0
				// and a form at x = -20 give LeftMargin = 20.
				LocateMouseForm locateMouseForm = new LocateMouseForm();
				locateMouseForm.Location = new Point(x - 75, y - 75);
				locateMouseForm.LeftMargin = bounds.Left - locateMouseForm.Left;
				locateMouseForm.RightMargin = locateMouseForm.Right - bounds.Right;
				locateMouseForm.TopMargin = bounds.Top - locateMouseForm.Top;
				locateMouseForm.BottomMargin = locateMouseForm.Bottom - bounds.Bottom;
				locateMouseForm.Show();
				return locateMouseForm;
			};
			_PresenterLocateMouseForm = createSurface(Cursor.Position.X, Cursor.Position.Y, _PresenterArea);
			_PresenterLocateMouseForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
				_PresenterLocateMouseForm.Dispose();
				_PresenterLocateMouseForm = null;
			};
			// If we're in zoomed mode, we need to display it where its shown in the mirrored display as well
			Point location = new Point(Cursor.Position.X - _PresenterArea.Left + _MirrorArea.Left, Cursor.Position.Y - _PresenterArea.Top + _MirrorArea.Top);
			// When zoomed, the presenter position is measured from the zoom corner and scaled by
			// client width / zoom width. Example: a zoom 960 px wide on a 1920 px form gives
			// factor 2, so a cursor 100 px right of the zoom corner maps to 200 px right of the
			// mirror's left edge.
			if (_IsZoomed) {
				double factor = Convert.ToDouble(ClientRectangle.Width) / Convert.ToDouble(_ZoomArea.Width);
				location = new Point(Convert.ToInt32((Cursor.Position.X - _PresenterArea.Left - _ZoomArea.Left) * factor) + _MirrorArea.Left, Convert.ToInt32((Cursor.Position.Y - _PresenterArea.Top - _ZoomArea.Top) * factor) + _MirrorArea.Top);
			}
			_MirrorLocateMouseForm = createSurface(location.X, location.Y, _MirrorArea);
			_MirrorLocateMouseForm.FormClosed += delegate(object sender, FormClosedEventArgs e) {
				_MirrorLocateMouseForm.Dispose();
				_MirrorLocateMouseForm = null;
			};
		}

		/// <summary>
		/// Hotkey version of the zoom toggle: each zoom-in is centred on the mouse again.
		/// </summary>
		private void ToggleZoomMode()
		{
			ToggleZoomMode(true);
		}

		/// <summary>
		/// Zooms back in on the previous zoom area, or zooms out if zoomed. Following the mouse is
		/// switched off only when zooming in.
		/// </summary>
		private void ReZoom()
		{
			if (!_IsZoomed)
				_IsZoomFollowingMouse = false;
			ToggleZoomMode(false);
		}

		/// <summary>
		/// Follow-mouse can only be switched while zoomed.
		/// </summary>
		private void ToggleFollowMouse()
		{
			if (_IsZoomed) {
				_IsZoomFollowingMouse = !_IsZoomFollowingMouse;
			}
		}

		/// <summary>
		/// Zooms out when zoomed by setting the direction to -1; the tick releases the frame at
		/// step 0. Otherwise it creates the zoom frame form and starts a zoom-in from step 0,
		/// placing the area around the mouse when reposition is true or no area exists yet.
		/// </summary>
		private void ToggleZoomMode(bool reposition)
		{
			// Any running zoom-area move is cancelled, whichever way the toggle goes.
			_IsMovingZoomArea = false;
			if (_IsZoomed) {
				_ZoomDirection = -1;
			} else {
				_IsZoomed = !_IsZoomed;
				_ZoomAreaForm = new ZoomAreaForm();
				_ZoomAreaForm.PresenterArea = _PresenterArea;
				_ZoomAreaForm.KeyPress += delegate(object sender, KeyPressEventArgs e) {
					if (_DrawForm != null) {
						_DrawForm.DrawForm_KeyPress(sender, e);
					}
				};
				// Dragging the frame keeps it at most 5 px past the presenter edges, so the 5 px
				// inset zoom area always stays inside the presenter; _ZoomArea is then recomputed
				// from the frame's bounds.
				_ZoomAreaForm.Move += delegate(object sender, EventArgs e) {
					_ZoomAreaForm.Left = MathEx.Clip(_PresenterArea.Left - 5, _ZoomAreaForm.Left, _PresenterArea.Right + 5 - _ZoomAreaForm.Width);
					_ZoomAreaForm.Top = MathEx.Clip(_PresenterArea.Top - 5, _ZoomAreaForm.Top, _PresenterArea.Bottom + 5 - _ZoomAreaForm.Height);
					_ZoomArea = new Rectangle(_ZoomAreaForm.Left + 5 - _PresenterArea.Left, _ZoomAreaForm.Top + 5 - _PresenterArea.Top, _ZoomAreaForm.Width - 10, _ZoomAreaForm.Height - 10);
				};
				// A zero width means no zoom area has ever been set.
				if (_ZoomArea.Width == 0 || reposition) {
					RepositionZoomAroundMouse();
				}
				// The frame is the zoom area grown by 5 px on each side, which the Move handler
				// above reverses.
				_ZoomAreaForm.Bounds = new Rectangle(_PresenterArea.Left + _ZoomArea.Left - 5, _PresenterArea.Top + _ZoomArea.Top - 5, _ZoomArea.Width + 10, _ZoomArea.Height + 10);
				_ZoomAreaForm.Show();
				_ZoomPosition = 0;
				_ZoomDirection = 1;
			}
		}
		/// <summary>
		/// Sets a half-size zoom area with its top-left a quarter of the form size up and left of
		/// the mouse, clipped so it fits. Example on a 1920x1080 form: mouse at presenter (100,
		/// 900) gives x = clip(0, -380, 959) = 0 and y = clip(0, 630, 539) = 539, so the area is
		/// (0,539) 960x540.
		/// </summary>
		private void RepositionZoomAroundMouse()
		{
			Point mousePosition = Cursor.Position;
			// The form's size stands in for the presenter's here; MainForm_Load only continues
			// when the two are equal.
			mousePosition = new Point(MathEx.Clip(0, mousePosition.X - _PresenterArea.Left - ClientRectangle.Width / 4, (Size.Width - (Size.Width / 2)) - 1), MathEx.Clip(0, mousePosition.Y - _PresenterArea.Top - ClientRectangle.Height / 4, (Size.Height - (Size.Height / 2)) - 1));
			_ZoomArea = new Rectangle(mousePosition, new Size(Size.Width / 2, Size.Height / 2));
		}

		/// <summary>
		/// Takes or releases the user's freeze token; the mirror freezes only if no other freeze is
		/// held either.
		/// </summary>
		private void ToggleUserFreeze()
		{
			if (_UserFreeze == null) {
				_UserFreeze = FreezeScope(FreezeMode.User);
			} else {
				_UserFreeze.Dispose();
				_UserFreeze = null;
			}
		}

		/// <summary>
		/// Edits the pause title and text in a dialog centred on the presenter, under a Dialog
		/// freeze. It returns true, and updates an open pause form, only when the user confirms
		/// with a non-blank title.
		/// </summary>
		private bool ConfigurePause()
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				using (PauseConfigurationForm dlg = new PauseConfigurationForm()) {
					dlg.PauseTitle = _PauseTitle;
					dlg.PauseInformation = _PauseInformation;
					dlg.Load += delegate(object sender, EventArgs e) {
						dlg.Location = new Point(_PresenterArea.Left + (_PresenterArea.Width - dlg.Width) / 2, _PresenterArea.Top + (_PresenterArea.Height - dlg.Height) / 2);
					};
					if (dlg.ShowDialog() == DialogResult.OK) {
						if (dlg.PauseTitle.Trim().Length > 0) {
							_PauseTitle = dlg.PauseTitle;
							_PauseInformation = dlg.PauseInformation;
							_PauseConfigured = true;
							if (_PauseForm != null) {
								_PauseForm.PauseTitle = _PauseTitle;
								_PauseForm.PauseInformation = _PauseInformation;
							}
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Starts a pause (asking for the details first if none are configured) or ends one. The
		/// pause form covers the mirror area and fades in, and only after the fade-in does a Pause
		/// freeze stop mirroring. Ending releases that freeze first, so the live mirror is back by
		/// the time the form fades out.
		/// </summary>
		private void miTrayIconPauseToggle_Click(object sender, EventArgs e)
		{
			if (_PauseForm == null) {
				// A cancelled or blank configuration leaves the pause off.
				if (!_PauseConfigured) {
					if (!ConfigurePause())
						return;
				}
				_PauseForm = new PauseForm();
				_PauseForm.Bounds = _MirrorArea;
				_PauseForm.PauseTitle = _PauseTitle;
				_PauseForm.PauseInformation = _PauseInformation;
				_PauseForm.BackColor = ApplicationSettings.Current.PauseBackgroundColor;
				// Single display mode has no mirror to fade in on, so the user only gets a
				// message; the pause still counts as active for saved views.
				if (_IsSingleDisplay) {
					ShowMessage("Pause Started", "Pause has started, pause display is now 'visible'.\nYou're running in single display mode so pause mode is not shown, but this\nmessage informs you that if you save a view now, it will be WITH pause mode enabled.",
						MessageBoxIcon.Asterisk, false);
				} else {
					_PauseForm.Fadein();
				}
				_PauseForm.FormClosed += delegate(object sender2, FormClosedEventArgs e2) {
					if (_PauseForm != null) {
						_PauseForm.Dispose();
						_PauseForm = null;
					}
				};
				// The freeze starts once the pause form fully covers the mirror.
				_PauseForm.FinishedFadein += delegate(object sender2, EventArgs e2) {
					_PauseFreeze = FreezeScope(FreezeMode.Pause);
				};
			} else {
				if (_PauseFreeze != null) {
					_PauseFreeze.Dispose();
					_PauseFreeze = null;
				}
				// In single display mode the form was never faded in, so it is disposed at once.
				if (_IsSingleDisplay) {
					_PauseForm.Dispose();
					_PauseForm = null;
					ShowMessage("Pause Ended", "Pause has ended, pause display is no longer 'visible'.\nYou're running in single display mode so pause mode is not shown, but this\nmessage informs you that if you save a view now, it will be without pause mode enabled.",
						MessageBoxIcon.Asterisk, false);
				} else {
					_PauseForm.Fadeout();
				}
			}
		}

		private void miTrayIconPauseConfigure_Click(object sender, EventArgs e)
		{
			ConfigurePause();
		}

		/// <summary>
		/// Rebuilds the overlay after area changes from the highlight form have settled; see the
		/// AreaChanged handler in ToggleHighlight.
		/// </summary>
		private void timerRecalculateHighlightImage_Tick(object sender, EventArgs e)
		{
			AdjustHighlightImage();
		}

		/// <summary>
		/// In single display mode the mirror window is hidden. Otherwise, a cursor starting on the
		/// mirror screen is moved to the presenter's centre and pointed out with LocateMouse.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			if (_IsSingleDisplay) {
				Hide();
			}
			if (_MirrorArea.Contains(Cursor.Position) && !_IsSingleDisplay) {
				Cursor.Position = new Point(MathEx.Interpolate(_PresenterArea.Left, _PresenterArea.Right, 0.5), MathEx.Interpolate(_PresenterArea.Top, _PresenterArea.Bottom, 0.5));
				LocateMouse();
			}
		}

		private void MainForm_MouseEnter(object sender, EventArgs e)
		{
			MoveMouseOutside();
		}

		private void MainForm_MouseMove(object sender, MouseEventArgs e)
		{
			MoveMouseOutside();
		}
		/// <summary>
		/// Pushes the cursor 1 px past the mirror form's edge on the presenter side. Example:
		/// presenter on the left, form Left = 1920, cursor at x = 1925: the offset is 1920 - 1925 -
		/// 1 = -6, giving x = 1919.
		/// </summary>
		private void MoveMouseOutside()
		{
			Point newPosition = Cursor.Position;
			if (_PresenterArea.Left < _MirrorArea.Left) {
				newPosition.Offset(this.Left - newPosition.X - 1, 0);
			} else {
				newPosition.Offset(this.Right - newPosition.X + 1, 0);
			}
			Cursor.Position = newPosition;
		}

		/// <summary>
		/// Exit is disabled while a dialog freeze is open, and Stop zooming is enabled only while
		/// zoomed.
		/// </summary>
		private void cmTrayIcon_Opening(object sender, CancelEventArgs e)
		{
			int freezeLevel;
			if (!_FreezeLevels.TryGetValue(FreezeMode.Dialog, out freezeLevel))
				freezeLevel = 0;
			miTrayIconExit.Enabled = freezeLevel == 0;
			miTrayIconZoomStop.Enabled = _IsZoomed;
		}

		private void miTrayIconZoomStop_Click(object sender, EventArgs e)
		{
			if (_IsZoomed) {
				ToggleZoomMode();
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (!DesignMode) {
					// Add the WS_EX_TOOLWINDOW Extended Windows Style
					// This prevents the form from appearing in the Alt-Tab cycling list
					cp.ExStyle |= 0x80;
				}
				return cp;
			}
		}

		/// <summary>
		/// Menu zoom reuses the last zoom area instead of centring on the mouse.
		/// </summary>
		private void miTrayIconZoomToggle_Click(object sender, EventArgs e)
		{
			ToggleZoomMode(false);
		}

		private void miTrayIconHighlightToggle_Click(object sender, EventArgs e)
		{
			ToggleHighlight();
		}

		private void miTrayIconHighlightQuick_Click(object sender, EventArgs e)
		{
			QuickHighlight();
		}

		/// <summary>
		/// The About dialog is centred on the presenter area once it has its size.
		/// </summary>
		private void miTrayIconAbout_Click(object sender, EventArgs e)
		{
			using (AboutBoxForm dlg = new AboutBoxForm()) {
				dlg.Load += delegate(object sender2, EventArgs e2) {
					dlg.Location = new Point(_PresenterArea.Left + (_PresenterArea.Width - dlg.Width) / 2, _PresenterArea.Top + (_PresenterArea.Height - dlg.Height) / 2);
				};
				dlg.ShowDialog();
			}
		}

		private void miTrayIconSavedViews_Click(object sender, EventArgs e)
		{
			ToggleSavedViewsDialog();
		}

		/// <summary>
		/// Shows the configuration dialog under a Dialog freeze. After OK, the hotkeys are
		/// re-registered from the new settings and an open highlight or pause picks up the new
		/// colours. It is also called from MainForm_Load with null arguments when the screen setup
		/// is invalid.
		/// </summary>
		private void miTrayIconOptionsChange_Click(object sender, EventArgs e)
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				using (ConfigurationDialog dlg = new ConfigurationDialog()) {
					dlg.Load += delegate(object sender2, EventArgs e2) {
						dlg.Location = new Point(_PresenterArea.Left + (_PresenterArea.Width - dlg.Width) / 2, _PresenterArea.Top + (_PresenterArea.Height - dlg.Height) / 2);
					};
					if (dlg.ShowDialog() == DialogResult.OK) {
						// Unregistering first frees the old key combinations before the new ones
						// are registered.
						UnRegisterHotKeys();
						RegisterHotKeys();
						// The fade colour may have changed, so an active highlight overlay is
						// repainted.
						if (_HighlightAreaForm != null) {
							AdjustHighlightImage();
						}
						if (_PauseForm != null) {
							_PauseForm.BackColor = ApplicationSettings.Current.PauseBackgroundColor;
						}
					}
				}
			}
		}

		private void miTrayIconOptionsSave_Click(object sender, EventArgs e)
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				if (dlgSaveConfiguration.ShowDialog() == DialogResult.OK) {
					ApplicationSettings.Current.SaveToFile(dlgSaveConfiguration.FileName);
					string extra = string.Empty;
					// The message notes that the pause background image, set as a file name, is
					// not included in the saved file.
					if (ApplicationSettings.Current.PauseBackgroundImageFileName.Length > 0) {
						extra = "\n\nNote that the background image is not saved in the configuration file!";
					}
					ShowMessage("Configuration saved", "Configuration saved to " + dlgSaveConfiguration.FileName + extra, MessageBoxIcon.Asterisk, false);
				}
			}
		}

		/// <summary>
		/// After confirmation, loads settings from the chosen file, makes them current and saves
		/// them as the default. Hotkeys are unregistered before Current changes, because
		/// RegisterHotKeys reads the current settings.
		/// </summary>
		private void miTrayIconOptionsLoad_Click(object sender, EventArgs e)
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				if (dlgLoadConfiguration.ShowDialog() == DialogResult.OK) {
					if (ShowMessage("Load configuration?", "Are you sure you want to overwrite the current configuration with the one in the file?", MessageBoxIcon.Warning, true) == DialogResult.Yes) {
						// The file is read before anything is torn down, so a failing load leaves
						// the current settings and hotkeys in place.
						ApplicationSettings newSettings = ApplicationSettings.LoadFromFile(dlgLoadConfiguration.FileName);
						UnRegisterHotKeys();
						ApplicationSettings.Current = newSettings;
						ApplicationSettings.Current.SaveDefault();
						RegisterHotKeys();
						ShowMessage("Configuration loaded", "Configuration loaded from " + dlgLoadConfiguration.FileName + "\nPlease note that some options will only take effect when you restart PresentationMode.", MessageBoxIcon.Asterisk, false);
					}
				}
			}
		}

		/// <summary>
		/// The help file is opened by a relative name.
		/// </summary>
		private void miTrayIconHelp_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, "PresentationMode.chm");
		}

		/// <summary>
		/// Hiding the mirror holds the user freeze, and showing it releases it, so the menu check
		/// mark follows _UserFreeze.
		/// </summary>
		private void miTrayIconHideMirroredDisplay_Click(object sender, EventArgs e)
		{
			ToggleUserFreeze();
			if (_UserFreeze != null) {
				miTrayIconHideMirroredDisplay.Checked = true;
				this.Hide();
			} else {
				miTrayIconHideMirroredDisplay.Checked = false;
				this.Show();
			}
		}

		/// <summary>
		/// Starts fading out both images, or hides them at once; see HideStaticImage.
		/// </summary>
		private void miTrayIconClearImages_Click(object sender, EventArgs e)
		{
			HideStaticImage();
			HideOverlayImage();
		}

		/// <summary>
		/// Clear is enabled while either image is fading in or visible; each "previous" item only
		/// when a loaded image exists and is fading out or hidden.
		/// </summary>
		private void mnuTrayIconImages_DropDownOpening(object sender, EventArgs e)
		{
			miTrayIconClearImages.Enabled = _StaticImageState == ImageState.FadingIn || _StaticImageState == ImageState.Visible || _OverlayImageState == ImageState.FadingIn || _OverlayImageState == ImageState.Visible;
			miTrayIconSetPreviousStaticImage.Enabled = _StaticImage != null && (_StaticImageState == ImageState.FadingOut || _StaticImageState == ImageState.Hidden);
			miTrayIconSetPreviousOverlayImage.Enabled = _OverlayImage != null && (_OverlayImageState == ImageState.FadingOut || _OverlayImageState == ImageState.Hidden);
		}

		/// <summary>
		/// Lets the user pick a static image, loads it and fades it in. A load failure leaves the
		/// static image hidden.
		/// </summary>
		private void miTrayIconSetNewStaticImage_Click(object sender, EventArgs e)
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				using (SetStaticImageForm dlg = new SetStaticImageForm()) {
					dlg.FileName = _StaticImageFileName;
					dlg.Location = new Point(_PresenterArea.Left + (_PresenterArea.Width - dlg.Width) / 2, _PresenterArea.Top + (_PresenterArea.Height - dlg.Height) / 2);
					if (dlg.ShowDialog() == DialogResult.OK) {
						_StaticImageFileName = dlg.FileName;
						LoadStaticImage();
						if (_StaticImage != null) {
							switch (_StaticImageState) {
								case ImageState.FadingIn:
								case ImageState.Visible:
									break;
								default:
									_StaticImageState = ImageState.FadingIn;
									// The fade starts 150 ms from now, in step with the 150 ms
									// delay after the dialog freeze ends, so the full fade is seen
									// in the mirror.
									_StaticImageFadeStart = DateTime.Now.AddMilliseconds(150);
									_StaticImageChanged = true;
									break;
							}
						} else {
							_StaticImageState = ImageState.Hidden;
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces _StaticImage with the file at _StaticImageFileName, fitted and centred on a
		/// white, mirror-sized canvas. The old image is disposed first, so after a failed load
		/// _StaticImage is null; callers check this to decide the state.
		/// </summary>
		private void LoadStaticImage()
		{
			if (_StaticImage != null) {
				_StaticImage.Dispose();
				_StaticImage = null;
			}
			Bitmap image;
			try {
				// Image.FromFile throws OutOfMemoryException for files that aren't valid images,
				// which is why that case is reported as a corrupt image.
				image = Image.FromFile(_StaticImageFileName) as Bitmap;
			} catch (DirectoryNotFoundException) {
				ShowMessage("Directory not found", "The static image that was attempted loaded is located in a directory that is not present.\n", MessageBoxIcon.Error, false);
				return;
			} catch (FileNotFoundException) {
				ShowMessage("File not found", "The static image that was attempted loaded is not present.\n", MessageBoxIcon.Error, false);
				return;
			} catch (OutOfMemoryException) {
				ShowMessage("Corrupt image", "The static image that was attempted loaded is corrupt or not an image file.\n", MessageBoxIcon.Error, false);
				return;
			}
			// The canvas has the mirror's size, so the tick can draw it at (0,0) over the whole
			// mirror while it is visible.
			_StaticImage = new Bitmap(_MirrorArea.Width, _MirrorArea.Height);
			using (image)
			using (Graphics graphics = Graphics.FromImage(_StaticImage)) {
				graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, _StaticImage.Width, _StaticImage.Height));
				// The image is drawn at the size returned by ShrinkSize for the canvas, centred
				// with equal borders.
				Size imageSize = Utilities.ShrinkSize(image.Size, _StaticImage.Size);
				int left = (_StaticImage.Width - imageSize.Width) / 2;
				int top = (_StaticImage.Height - imageSize.Height) / 2;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.CompositingMode = CompositingMode.SourceCopy;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(image, left, top, imageSize.Width, imageSize.Height);
			}
		}

		/// <summary>
		/// Replaces _OverlayImage with the file at _OverlayImageFileName at its own size. As with
		/// the static image, a failure leaves the field null.
		/// </summary>
		private void LoadOverlayImage()
		{
			if (_OverlayImage != null) {
				_OverlayImage.Dispose();
				_OverlayImage = null;
			}
			Bitmap image;
			try {
				image = Image.FromFile(_OverlayImageFileName) as Bitmap;
			} catch (DirectoryNotFoundException) {
				ShowMessage("Directory not found", "The overlay image that was attempted loaded is located in a directory that is not present.\n", MessageBoxIcon.Error, false);
				return;
			} catch (FileNotFoundException) {
				ShowMessage("File not found", "The overlay image that was attempted loaded is not present.\n", MessageBoxIcon.Error, false);
				return;
			} catch (OutOfMemoryException) {
				ShowMessage("Corrupt image", "The overlay image that was attempted loaded is corrupt or not an image file.\n", MessageBoxIcon.Error, false);
				return;
			}
			_OverlayImage = image;
		}

		/// <summary>
		/// Fades the already loaded static image back in; the menu enables this only when one is
		/// loaded and not shown.
		/// </summary>
		private void miTrayIconSetPreviousStaticImage_Click(object sender, EventArgs e)
		{
			switch (_StaticImageState) {
				case ImageState.FadingIn:
				case ImageState.Visible:
					break;
				case ImageState.Hidden:
				case ImageState.FadingOut:
					_StaticImageState = ImageState.FadingIn;
					_StaticImageFadeStart = DateTime.Now;
					_StaticImageChanged = true;
					break;
			}
		}

		/// <summary>
		/// Same flow as the static image: pick a file and a position, load it and fade it in 150 ms
		/// after the dialog closes.
		/// </summary>
		private void miTrayIconSetNewOverlayImage_Click(object sender, EventArgs e)
		{
			using (FreezeScope(FreezeMode.Dialog)) {
				using (SetOverlayImageForm dlg = new SetOverlayImageForm()) {
					dlg.FileName = _OverlayImageFileName;
					dlg.ImagePosition = _OverlayImagePosition;
					dlg.Location = new Point(_PresenterArea.Left + (_PresenterArea.Width - dlg.Width) / 2, _PresenterArea.Top + (_PresenterArea.Height - dlg.Height) / 2);
					if (dlg.ShowDialog() == DialogResult.OK) {
						_OverlayImageFileName = dlg.FileName;
						_OverlayImagePosition = dlg.ImagePosition;
						LoadOverlayImage();
						if (_OverlayImage != null) {
							switch (_OverlayImageState) {
								case ImageState.FadingIn:
								case ImageState.Visible:
									break;
								default:
									_OverlayImageState = ImageState.FadingIn;
									_OverlayImageFadeStart = DateTime.Now.AddMilliseconds(150);
									break;
							}
						} else {
							_OverlayImageState = ImageState.Hidden;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fades the already loaded overlay image back in at its current position.
		/// </summary>
		private void miTrayIconSetPreviousOverlayImage_Click(object sender, EventArgs e)
		{
			switch (_OverlayImageState) {
				case ImageState.FadingIn:
				case ImageState.Visible:
					break;
				case ImageState.Hidden:
				case ImageState.FadingOut:
					_OverlayImageState = ImageState.FadingIn;
					_OverlayImageFadeStart = DateTime.Now;
					break;
			}
		}

		/// <summary>
		/// Creates a callout 50 px inside the presenter's top-left corner; it removes itself from
		/// _Callouts when closed.
		/// </summary>
		private void miTrayIconAddCallout_Click(object sender, EventArgs e)
		{
			CalloutForm calloutForm = new CalloutForm();
			calloutForm.Location = new Point(_PresenterArea.Left + 50, _PresenterArea.Top + 50);
			calloutForm.FormClosed += delegate(object sender2, FormClosedEventArgs e2) {
				_Callouts.Remove(calloutForm);
			};
			calloutForm.Show();
			_Callouts.Add(calloutForm);
			// Keeps the mirror form in front after the new callout form has been shown.
			this.BringToFront();
		}

		/// <summary>
		/// Closes every callout; the copy is needed because each FormClosed handler removes its
		/// form from the list during the loop.
		/// </summary>
		private void miTrayIconClearAllCallouts_Click(object sender, EventArgs e)
		{
			foreach (CalloutForm callout in _Callouts.ToArray()) {
				callout.Close();
			}
			_Callouts.Clear();
		}

		/// <summary>
		/// Clear all is only enabled while at least one callout is open.
		/// </summary>
		private void mnuCallouts_DropDownOpening(object sender, EventArgs e)
		{
			miTrayIconClearAllCallouts.Enabled = _Callouts.Count > 0;
		}
	}
}
