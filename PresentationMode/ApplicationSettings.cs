/*
 * Holds the application's persisted settings: hotkeys, colors, display and performance flags,
 * screen indexes, saved views, and a list of per-application shortcut mapping lines. The settings
 * round-trip through an XML file with XmlSerializer, and PostDeserialize fills any hotkey missing
 * from the file with its default. The shortcut mapping lines are parsed lazily into an ignore set
 * and a translation dictionary. IgnoreKeyboardShortcut and TranslateKeyboardShortcut query these,
 * together with a cached set built from the hotkeys themselves. After the hotkeys or mapping lines
 * change, RebuildKeyboardShortcuts must be called so that the caches are rebuilt on the next
 * query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using LORVITRA.Collections;
using LORVITRA.Text;

namespace PresentationMode
{
    /// <summary>
    /// The XmlTypeAttribute name and the XmlElement names below form the on-disk format. Renaming
    /// any of them makes existing files load with that value missing.
    /// </summary>
    [XmlTypeAttribute("ApplicationSettings")]
    public class ApplicationSettings
    {
        /// <summary>
        /// Backing field for Current. It stays null until the first read, so no file is touched
        /// before the settings are actually needed.
        /// </summary>
        private static ApplicationSettings _Current;

        /// <summary>
        /// Process-wide settings instance. The first get loads it from the default file, or builds
        /// defaults if there is no file. The setter only swaps the instance and saves nothing.
        /// </summary>
        public static ApplicationSettings Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = LoadDefault();
                }
                return _Current;
            }
            set
            {
                _Current = value;
            }
        }

        #region --- Splash Screen and Image Folder ---

        private bool _ShowSplashScreen;

        [XmlElement("splash_screen_show")]
        public bool ShowSplashScreen
        {
            get { return _ShowSplashScreen; }
            set { _ShowSplashScreen = value; }
        }

        private string _ImageFolder;

        [XmlElement("image_folder")]
        public string ImageFolder
        {
            get { return _ImageFolder; }
            // A null value is stored as an empty string and any other value is trimmed. The
            // constructor also starts it empty, so readers get a non-null string whether or not
            // the XML has the element.
            set { _ImageFolder = (value == null) ? string.Empty : value.Trim(); }
        }

        #endregion

        #region --- Xml Elements ---

        /// <summary>
        /// The constructor leaves these eleven fields null. They get values from
        /// LoadDefaultSettings, from the XML through the setters, or from PostDeserialize for
        /// elements missing from the file.
        /// </summary>
        private KeyboardShortCut _FreezeKey;
        private KeyboardShortCut _ZoomKey;
        private KeyboardShortCut _ReZoomKey;
        private KeyboardShortCut _FollowMouseKey;
        private KeyboardShortCut _LocateMouseKey;
        private KeyboardShortCut _DrawKey;
        private KeyboardShortCut _ScreenshotKey;
        private KeyboardShortCut _HighlightKey;
        private KeyboardShortCut _QuickHighlightKey;
        private KeyboardShortCut _RadialMenuKey;
        private KeyboardShortCut _SavedViewsKey;

        private bool _ShowKeyboardShortcuts;

        private string _PauseBackgroundImageFileName = string.Empty;

        private Color _FadeoutColor;
        private Color _PauseBackgroundColor;

        /// <summary>
        /// Raw mapping lines such as "App ::", "Ctrl+C =" or "Ctrl+B = Bold".
        /// ProcessKeyboardShortcuts parses them into _IgnoreKeyboardShortcutsSet and
        /// _TranslateKeyboardShortcuts.
        /// </summary>
        private List<string> _KeyboardShortcuts;

        private bool _AnimateMoveZoom;
        private bool _AnimateMoveHighlight;
        private bool _CacheZoomBitmapObjects;

        private int _PresenterScreenIndex;
        private int _MirrorScreenIndex;

        private WindowsFXWarning _Warnings = WindowsFXWarning.Everything;

        /// <summary>
        /// Created here and exposed without a setter, so the serializer adds the deserialized views
        /// into this existing list.
        /// </summary>
        private List<SavedView> _SavedViews = new List<SavedView>();

        /// <summary>
        /// Both lists and the image folder start non-null so that deserialization can append to the
        /// lists and readers never see a null folder. Every other value keeps its type default
        /// until LoadDefaultSettings or the XML sets it.
        /// </summary>
        public ApplicationSettings()
        {
            _KeyboardShortcuts = new List<string>();
            _ImageFolder = string.Empty;
        }

        [XmlElement("keyboard_shortcut_show")]
        public bool ShowKeyboardShortcuts
        {
            get { return _ShowKeyboardShortcuts; }
            set { _ShowKeyboardShortcuts = value; }
        }

        [XmlElement("pause_background_image_filename")]
        public string PauseBackgroundImageFileName
        {
            get { return _PauseBackgroundImageFileName; }
            set { _PauseBackgroundImageFileName = (value == null) ? string.Empty : value.Trim(); }
        }

        [XmlElement("key_freeze")]
        public KeyboardShortCut FreezeKey
        {
            get { return _FreezeKey; }
            // A null value is replaced by a new KeyboardShortCut instead of being stored. Every
            // hotkey setter below does the same, so a hotkey property never returns null once it
            // has been assigned.
            set { if (value == null) { _FreezeKey = new KeyboardShortCut(); } else { _FreezeKey = value; } }
        }

        [XmlElement("views_key")]
        public KeyboardShortCut SavedViewsKey
        {
            get { return _SavedViewsKey; }
            set { if (value == null) { _SavedViewsKey = new KeyboardShortCut(); } else { _SavedViewsKey = value; } }
        }

        [XmlElement("key_zoom")]
        public KeyboardShortCut ZoomKey
        {
            get { return _ZoomKey; }
            set { if (value == null) { _ZoomKey = new KeyboardShortCut(); } else { _ZoomKey = value; } }
        }

        [XmlElement("key_rezoom")]
        public KeyboardShortCut ReZoomKey
        {
            get { return _ReZoomKey; }
            set { if (value == null) { _ReZoomKey = new KeyboardShortCut(); } else { _ReZoomKey = value; } }
        }

        [XmlElement("key_follow")]
        public KeyboardShortCut FollowMouseKey
        {
            get { return _FollowMouseKey; }
            set { if (value == null) { _FollowMouseKey = new KeyboardShortCut(); } else { _FollowMouseKey = value; } }
        }

        [XmlElement("key_locate_mouse")]
        public KeyboardShortCut LocateMouseKey
        {
            get { return _LocateMouseKey; }
            set { if (value == null) { _LocateMouseKey = new KeyboardShortCut(); } else { _LocateMouseKey = value; } }
        }

        [XmlElement("key_draw")]
        public KeyboardShortCut DrawKey
        {
            get { return _DrawKey; }
            set { if (value == null) { _DrawKey = new KeyboardShortCut(); } else { _DrawKey = value; } }
        }

        [XmlElement("key_screenshot")]
        public KeyboardShortCut ScreenshotKey
        {
            get { return _ScreenshotKey; }
            set { if (value == null) { _ScreenshotKey = new KeyboardShortCut(); } else { _ScreenshotKey = value; } }
        }

        [XmlElement("key_highlight")]
        public KeyboardShortCut HighlightKey
        {
            get { return _HighlightKey; }
            set { if (value == null) { _HighlightKey = new KeyboardShortCut(); } else { _HighlightKey = value; } }
        }

        [XmlElement("key_highlight_quick")]
        public KeyboardShortCut QuickHighlightKey
        {
            get { return _QuickHighlightKey; }
            set { if (value == null) { _QuickHighlightKey = new KeyboardShortCut(); } else { _QuickHighlightKey = value; } }
        }

        [XmlElement("key_radial_menu")]
        public KeyboardShortCut RadialMenuKey
        {
            get { return _RadialMenuKey; }
            set { if (value == null) { _RadialMenuKey = new KeyboardShortCut(); } else { _RadialMenuKey = value; } }
        }

        /// <summary>
        /// Color is not written to XML directly. It is stored as the int in ShadowFadeoutColor,
        /// while this property is the one the code uses.
        /// </summary>
        [XmlIgnore()]
        public Color FadeoutColor
        {
            get { return _FadeoutColor; }
            set { _FadeoutColor = value; }
        }

        [XmlIgnore()]
        public Color PauseBackgroundColor
        {
            get { return _PauseBackgroundColor; }
            set { _PauseBackgroundColor = value; }
        }

        /// <summary>
        /// Serialized form of PauseBackgroundColor as a signed ARGB int. Color.White gives
        /// 0xFFFFFFFF, which is written as -1, and reading -1 back gives a white with the same ARGB
        /// value.
        /// </summary>
        [XmlElementAttribute("color_pause_background")]
        public int ShadowPauseBackgroundColor
        {
            get { return _PauseBackgroundColor.ToArgb(); }
            set { _PauseBackgroundColor = Color.FromArgb(value); }
        }

        [XmlElement("color_fadeout", Type = typeof(int))]
        public int ShadowFadeoutColor
        {
            get { return _FadeoutColor.ToArgb(); }
            set { _FadeoutColor = Color.FromArgb(value); }
        }

        /// <summary>
        /// Serialized as a &lt;views&gt; element wrapping one child per view. Because there is no
        /// setter, loading appends to the list that already exists.
        /// </summary>
        [XmlArray("views")]
        public List<SavedView> SavedViews
        {
            get { return _SavedViews; }
        }

        /// <summary>
        /// Changing this list through the getter does not reset the parsed caches.
        /// RebuildKeyboardShortcuts must be called before the next ignore or translate query.
        /// </summary>
        [XmlArray("keyboard_shortcut_mappings")]
        public List<string> KeyboardShortcuts
        {
            get { return _KeyboardShortcuts; }
        }

        [XmlElement("performance_animate_move_zoom")]
        public bool AnimateMoveZoom
        {
            get { return _AnimateMoveZoom; }
            set { _AnimateMoveZoom = value; }
        }

        [XmlElement("performance_animate_move_highlight")]
        public bool AnimateMoveHighlight
        {
            get { return _AnimateMoveHighlight; }
            set { _AnimateMoveHighlight = value; }
        }

        [XmlElement("performance_cache_zoom_bitmap_objects")]
        public bool CacheZoomBitmapObjects
        {
            get { return _CacheZoomBitmapObjects; }
            set { _CacheZoomBitmapObjects = value; }
        }

        [XmlElement("screen_index_presenter")]
        public int PresenterScreenIndex
        {
            get { return _PresenterScreenIndex; }
            set { _PresenterScreenIndex = value; }
        }

        [XmlElement("screen_index_mirror")]
        public int MirrorScreenIndex
        {
            get { return _MirrorScreenIndex; }
            set { _MirrorScreenIndex = value; }
        }

        /// <summary>
        /// Starts as WindowsFXWarning.Everything through its field initializer, and
        /// LoadDefaultSettings sets the same value again.
        /// </summary>
        [XmlElement("window_fx_warnings")]
        public WindowsFXWarning Warnings
        {
            get { return _Warnings; }
            set { _Warnings = value; }
        }

        #endregion

        /// <summary>
        /// Throws for a null or blank name. Errors from opening the file propagate, because the
        /// StreamReader is created outside the try block. Only deserialization failures fall back
        /// to defaults.
        /// </summary>
        public static ApplicationSettings LoadFromFile(string fileName)
        {
            if ((fileName == null) || (fileName.Trim().Length == 0))
            {
                throw new ArgumentNullException("fileName");
            }

            using (StreamReader streamReader = new StreamReader(fileName, Encoding.UTF8))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
                // XmlSerializer reports malformed XML or type mismatches as
                // InvalidOperationException, which is the only exception caught here.
                try
                {
                    ApplicationSettings applicationSettings = (ApplicationSettings)serializer.Deserialize(streamReader);
                    applicationSettings.PostDeserialize(fileName);
                    return applicationSettings;
                }
                catch (InvalidOperationException)
                {
                    // The fallback instance gets defaults but is not written back. The broken file
                    // stays on disk until SaveToFile or SaveDefault overwrites it.
                    ApplicationSettings applicationSettings = new ApplicationSettings();
                    applicationSettings.LoadDefaultSettings();

                    using (MessageDialog messageDialog = new MessageDialog())
                    {
                        messageDialog.MessageText = "There was a problem loading the application settings.\nDefault configuration will be used.\n\nDo you want to open Windows Explorer to the configuration file directory ?";
                        messageDialog.MessageIcon = MessageBoxIcon.Error;
                        messageDialog.YesNoDialog = true;

                        if (messageDialog.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The "/select," argument makes Explorer open the containing folder
                            // with the settings file selected. The path is quoted so that spaces
                            // in it survive.
                            Process.Start("explorer", "/select,\"" + fileName + "\"");
                        }
                    }

                    return applicationSettings;
                }
            }
        }

        /// <summary>
        /// Loads from the default file when it exists; otherwise returns fresh defaults without
        /// creating any file. Both branches also pass through LoadFromFile's fallback, so a usable
        /// instance always comes back unless opening the file throws.
        /// </summary>
        public static ApplicationSettings LoadDefault()
        {
            string fileName = GetDefaultFileName();
            if (Directory.Exists(Path.GetDirectoryName(fileName)) && File.Exists(fileName))
            {
                return LoadFromFile(fileName);
            }
            else
            {
                ApplicationSettings settings = new ApplicationSettings();
                settings.LoadDefaultSettings();
                return settings;
            }
        }

        /// <summary>
        /// Overwrites the hotkeys, colors, flags and mapping lines with built-in defaults. It does
        /// not touch screen indexes, the image folder, the pause image name or saved views.
        /// </summary>
        public void LoadDefaultSettings()
        {
            // The first five hotkeys get digit keys 0 through 4 with the same pair of modifier
            // flags. The rest below are created with Keys.None and no modifiers, which leaves them
            // as non-null placeholders.
            _FreezeKey = new KeyboardShortCut(Keys.D0, true, true, false, false);
            _ZoomKey = new KeyboardShortCut(Keys.D1, true, true, false, false);
            _ReZoomKey = new KeyboardShortCut(Keys.D2, true, true, false, false);
            _QuickHighlightKey = new KeyboardShortCut(Keys.D3, true, true, false, false);
            _RadialMenuKey = new KeyboardShortCut(Keys.D4, true, true, false, false);

            _FollowMouseKey = new KeyboardShortCut(Keys.None, false, false, false, false);
            _LocateMouseKey = new KeyboardShortCut(Keys.None, false, false, false, false);
            _DrawKey = new KeyboardShortCut(Keys.None, false, false, false, false);
            _ScreenshotKey = new KeyboardShortCut(Keys.None, false, false, false, false);
            _HighlightKey = new KeyboardShortCut(Keys.None, false, false, false, false);
            _SavedViewsKey = new KeyboardShortCut(Keys.None, false, false, false, false);

            _ShowKeyboardShortcuts = true;

            _FadeoutColor = Color.Lavender;
            _PauseBackgroundColor = Color.White;

            // The mapping list is refilled from the embedded IgnoreKeyboardShortcuts resource, one
            // trimmed entry per line.
            _KeyboardShortcuts.Clear();

            // Nulling these two forces ProcessKeyboardShortcuts to reparse the new lines.
            // _PresentationModeKeyboardShortcuts is not reset here.
            _TranslateKeyboardShortcuts = null;
            _IgnoreKeyboardShortcutsSet = null;

            foreach (string keyboardShortcut in StringUtils.SplitLines(Properties.Resources.IgnoreKeyboardShortcuts))
            {
                _KeyboardShortcuts.Add(keyboardShortcut.Trim());
            }

            _AnimateMoveHighlight = true;
            _AnimateMoveZoom = true;
            _CacheZoomBitmapObjects = true;
            _ShowSplashScreen = true;
            _Warnings = WindowsFXWarning.Everything;
        }

        /// <summary>
        /// Lazily built lookup caches. A null _IgnoreKeyboardShortcutsSet is the single flag that
        /// ProcessKeyboardShortcuts checks, and it fills both fields together.
        /// </summary>
        private Set<string> _IgnoreKeyboardShortcutsSet     = null;
        private Dictionary<string, string> _TranslateKeyboardShortcuts = null;

        /// <summary>
        /// Returns true for this program's own hotkeys, for an exact entry in the ignore set, or
        /// for the global form of an "APP::Keys" string. For example, "WORD::Ctrl+C" matches either
        /// a "WORD::Ctrl+C" entry or a plain "Ctrl+C" entry.
        /// </summary>
        public bool IgnoreKeyboardShortcut(string keyboardShortcut)
        {
            if (IsKeyboardShortcutForPresentationMode(keyboardShortcut))
            {
                return true;
            }

            // Must come before the set lookups below, because the set is null until the first
            // parse.
            ProcessKeyboardShortcuts();

            if (_IgnoreKeyboardShortcutsSet.Contains(keyboardShortcut))
            {
                return true;
            }

            int index = keyboardShortcut.IndexOf("::");

            // The condition is index > 0, so a string that starts with "::" has nothing before it
            // and is not stripped.
            if (index > 0)
            {
                keyboardShortcut = keyboardShortcut.Substring(index + 2);
                return _IgnoreKeyboardShortcutsSet.Contains(keyboardShortcut);
            }

            return false;
        }

        /// <summary>
        /// Looks up the application-specific mapping first, then the global one. With no match it
        /// returns the shortcut with its "APP::" prefix removed, so "WORD::Ctrl+X" with no mappings
        /// comes back as "Ctrl+X".
        /// </summary>
        public string TranslateKeyboardShortcut(string keyboardShortcut)
        {
            ProcessKeyboardShortcuts();

            string t;
            if (_TranslateKeyboardShortcuts.TryGetValue(keyboardShortcut, out t))
            {
                return t;
            }

            // Keys are compared as given, apart from the application part.
            // ProcessKeyboardShortcuts upper-cases only the application name, so callers must pass
            // the key part in the same form as the mapping lines.
            int index = keyboardShortcut.IndexOf("::");
            if (index > 0)
            {
                keyboardShortcut = keyboardShortcut.Substring(index + 2);
            }

            if (_TranslateKeyboardShortcuts.TryGetValue(keyboardShortcut, out t))
            {
                return t;
            }

            return keyboardShortcut;
        }

        /// <summary>
        /// Cached string forms of the hotkeys, normalized to the spelling that
        /// IsKeyboardShortcutForPresentationMode is queried with.
        /// </summary>
        private Set<string> _PresentationModeKeyboardShortcuts = null;

        public bool IsKeyboardShortcutForPresentationMode(string keyboardShortcut)
        {
            // This set is built from the hotkeys as they are at first use, and again after
            // RebuildKeyboardShortcuts.
            if (_PresentationModeKeyboardShortcuts == null)
            {
                _PresentationModeKeyboardShortcuts = new Set<string>();

                // Every hotkey field is read here, so they must all be non-null.
                // LoadDefaultSettings or PostDeserialize has to run before the first call.
                KeyboardShortCut[] shortcuts =
                {
                    _FreezeKey,
                    _ZoomKey,
                    _ReZoomKey,
                    _FollowMouseKey,
                    _LocateMouseKey,
                    _DrawKey,
                    _ScreenshotKey,
                    _HighlightKey,
                    _QuickHighlightKey,
                    _RadialMenuKey,
                    _SavedViewsKey,
                };

                foreach (KeyboardShortCut shortcut in shortcuts)
                {
                    string s = shortcut.ToString();

                    // Ctrl+Alt is rewritten as AltGr, so a hotkey printed as "Ctrl+Alt+D1" is
                    // stored as "AltGr+1" after the digit rewrite below.
                    s = s.Replace("Ctrl+Alt+", "AltGr+");

                    // Turns the Keys digit names "+D0" to "+D9" into bare digits, for example
                    // "Ctrl+Shift+D3" becomes "Ctrl+Shift+3".
                    for (int iDigit = 0; iDigit < 10; iDigit++)
                    {
                        s = s.Replace("+D" + iDigit, "+" + iDigit);
                    }

                    _PresentationModeKeyboardShortcuts.Add(s);
                }
            }

            // Unassigned hotkeys are added too, as whatever string Keys.None produces, so that
            // string also counts as one of this program's shortcuts.
            return _PresentationModeKeyboardShortcuts.Contains(keyboardShortcut);
        }

        /// <summary>
        /// Overwrites the file rather than appending. Each saved view is prepared before the write
        /// and notified after it. The after-save hook runs only if Serialize returns normally.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            if ((fileName == null) || (fileName.Trim().Length == 0))
            {
                throw new ArgumentNullException("fileName");
            }

            using (StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
                this.PreSerialize(fileName);
                serializer.Serialize(streamWriter, this);
                this.PostSerialize(fileName);
            }
        }

        /// <summary>
        /// Creates the settings folder first, since StreamWriter will not create missing
        /// directories. CreateDirectory does nothing when the folder already exists.
        /// </summary>
        public void SaveDefault()
        {
            string fileName = GetDefaultFileName();

            // ensure folder exists
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            this.SaveToFile(fileName);
        }

        private static string GetDefaultFileName()
        {
            // The settings file lives at
            // ApplicationData\LORVITRA\PresentationMode\ApplicationSettings.xml.
            string folderName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string folderLORVITRA = Path.Combine(folderName, "LORVITRA");
            string folderPresentationMode = Path.Combine(folderLORVITRA, "PresentationMode");
            string fileName = Path.Combine(folderPresentationMode, "ApplicationSettings.xml");
            return fileName;
        }

        /// <summary>
        /// Drops all three lazy caches. The next IgnoreKeyboardShortcut, TranslateKeyboardShortcut
        /// or IsKeyboardShortcutForPresentationMode call rebuilds them from the current hotkeys and
        /// mapping lines.
        /// </summary>
        public void RebuildKeyboardShortcuts()
        {
            _IgnoreKeyboardShortcutsSet = null;
            _TranslateKeyboardShortcuts = null;
            _PresentationModeKeyboardShortcuts = null;
        }

        /// <summary>
        /// Elements absent from the XML leave their fields null, because the constructor does not
        /// set them. Each null is replaced from a freshly built default instance. Booleans, colors
        /// and indexes missing from the file keep their type defaults instead.
        /// </summary>
        public void PostDeserialize(string fileName)
        {
            ApplicationSettings settingsDefault = new ApplicationSettings();
            settingsDefault.LoadDefaultSettings();

            _ImageFolder = _ImageFolder ?? settingsDefault._ImageFolder;

            _FreezeKey = _FreezeKey ?? settingsDefault._FreezeKey;
            _ZoomKey = _ZoomKey ?? settingsDefault._ZoomKey;
            _ReZoomKey = _ReZoomKey ?? settingsDefault._ReZoomKey;
            _FollowMouseKey = _FollowMouseKey ?? settingsDefault._FollowMouseKey;
            _LocateMouseKey = _LocateMouseKey ?? settingsDefault._LocateMouseKey;
            _DrawKey = _DrawKey ?? settingsDefault._DrawKey;
            _ScreenshotKey = _ScreenshotKey ?? settingsDefault._ScreenshotKey;
            _HighlightKey = _HighlightKey ?? settingsDefault._HighlightKey;
            _QuickHighlightKey = _QuickHighlightKey ?? settingsDefault._QuickHighlightKey;
            _RadialMenuKey = _RadialMenuKey ?? settingsDefault._RadialMenuKey;
            _SavedViewsKey = _SavedViewsKey ?? settingsDefault._SavedViewsKey;

            _PauseBackgroundImageFileName = _PauseBackgroundImageFileName ?? settingsDefault._PauseBackgroundImageFileName;

            // Runs after the defaults are merged, so each view's load hook sees the completed
            // settings and the file name.
            foreach (SavedView view in _SavedViews)
            {
                view.OnAfterLoad(fileName);
            }
        }

        private void PreSerialize(string fileName)
        {
            foreach (SavedView view in _SavedViews)
            {
                view.OnBeforeSave(fileName);
            }
        }

        private void PostSerialize(string fileName)
        {
            foreach (SavedView view in _SavedViews)
            {
                view.OnAfterSave(fileName);
            }
        }

        /// <summary>
        /// Parses _KeyboardShortcuts once into the two caches. A line with "=" and a right-hand
        /// side becomes a translation, a line with only a left-hand side becomes an ignore entry,
        /// and a bare "App ::" line starts a section. Lines that match neither pattern are skipped.
        /// </summary>
        private void ProcessKeyboardShortcuts()
        {
            if (_IgnoreKeyboardShortcutsSet == null)
            {
                // Matches "[App ::] Keys = [Target]". For example "Word :: Ctrl+B = Bold" gives an
                // app of "Word " (the trailing space is trimmed later), a key1 of "Ctrl+B" and a
                // key2 of "Bold".
                System.Text.RegularExpressions.Regex regexTranslation = new System.Text.RegularExpressions.Regex(
                    @"^\s*((?<app>[^:]+)\s*::\s*)?(?<key1>[^=]+)\s*=\s*(?<key2>.*)\s*$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Section header with nothing after the "::". The line is tested against this
                // pattern only when the mapping pattern failed, which happens when there is no
                // "=".
                System.Text.RegularExpressions.Regex applicationRegex = new System.Text.RegularExpressions.Regex(
                    @"^\s*(?<app>[^:]+)\s*::\s*$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                _IgnoreKeyboardShortcutsSet = new Set<string>();
                _TranslateKeyboardShortcuts = new Dictionary<string, string>();

                // Section state carried across lines. Once a header has been seen, every later
                // unprefixed mapping belongs to that application until the next header.
                string currentApplication = string.Empty;

                foreach (string keyboardShortcut in _KeyboardShortcuts)
                {
                    System.Text.RegularExpressions.Match match = regexTranslation.Match(keyboardShortcut);
                    if (match.Success)
                    {
                        string appName = (match.Groups["app"].Success) ? match.Groups["app"].Value : string.Empty;
                        string key1    = match.Groups["key1"].Value.Trim();
                        string key2    = match.Groups["key2"].Value.Trim();

                        // Mappings with their own "App ::" prefix, or under a section header, are
                        // stored as "APP::Keys". Mappings that appear before any header stay
                        // global, because currentApplication is still empty then.
                        if (appName.Trim().Length > 0)
                        {
                            // An inline prefix wins over the current section. "Word :: Ctrl+B =
                            // Bold" is stored under "WORD::Ctrl+B".
                            key1 = appName.Trim().ToUpper() + "::" + key1;
                        }
                        else if (!key1.Contains("::") && (currentApplication.Length > 0))
                        {
                            key1 = currentApplication + "::" + key1;
                        }

                        // Assignment by index means a later line with the same key replaces an
                        // earlier translation instead of throwing.
                        if ((key1.Length > 0) && (key2.Length > 0))
                        {
                            _TranslateKeyboardShortcuts[key1] = key2;
                        }
                        else if (key1.Length > 0)
                        {
                            _IgnoreKeyboardShortcutsSet.Add(key1);
                        }
                    }
                    else
                    {
                        // Only lines the mapping pattern rejected reach this point. A header line
                        // such as "Excel ::" sets currentApplication to "EXCEL".
                        match = applicationRegex.Match(keyboardShortcut);
                        if (match.Success)
                        {
                            currentApplication = match.Groups["app"].Value.Trim().ToUpper();
                        }
                    }
                }

                // Every letter or digit typed with Shift is added to the ignore set, so capital
                // letters and shifted characters are treated as typing, not shown as shortcuts.
                for (char ch = (char)0; ch < char.MaxValue; ch++)
                {
                    if (char.IsLetterOrDigit(ch))
                    {
                        _IgnoreKeyboardShortcutsSet.Add("Shift+" + ch);
                    }
                }
            }
        }
    }
}
