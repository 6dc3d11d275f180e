/*
 * Holds the settings of one saved view and maps them to XML through XmlSerializer attributes: a
 * "view" element with name and keyboard-shortcut attributes and child elements for the rest.
 * String setters turn null into empty and trim whitespace. The two image paths are rewritten
 * around persistence. OnBeforeSave makes them relative to the settings file's folder just before
 * writing. OnAfterSave and OnAfterLoad turn them back into full paths, so each save must call
 * OnBeforeSave before serializing and OnAfterSave after it, and each load must call OnAfterLoad.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Collections.Generic;

namespace PresentationMode
{
    [XmlType("view")]
    public class SavedView
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public SavedView()
        {
        }

        #region "Properties"
            
        private string _Name = string.Empty;
        /// <summary>
        /// Set or get the view's name.
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // A null value becomes empty and surrounding whitespace is dropped, so "  Intro "
                // is stored as "Intro" and the field is never null.
                _Name = value == null ? string.Empty : value.Trim();
            }
        }
        
        private string _StaticImageFileName = string.Empty;
        [XmlElement("static_image_filename")]
        public string StaticImageFileName
        {
            get
            {
                return _StaticImageFileName;
            }
            set
            {
                // Keeping this field non-null matters because OnBeforeSave and OnAfterLoad read
                // its Length without a null check.
                _StaticImageFileName = (value ?? string.Empty).Trim();
            }
        }
        
        private string _OverlayImageFileName = string.Empty;
        [XmlElement("overlay_image_filename")]
        public string OverlayImageFileName
        {
            get
            {
                return _OverlayImageFileName;
            }
            set
            {
                _OverlayImageFileName = (value ?? string.Empty).Trim();
            }
        }
        
        /// <summary>
        /// When the XML has no overlay_image_position element, the deserializer leaves this initial
        /// value of BottomRight in place.
        /// </summary>
        private OverlayImagePosition _OverlayImagePosition = OverlayImagePosition.BottomRight;
        [XmlElement("overlay_image_position")]
        public OverlayImagePosition OverlayImagePosition
        {
            get
            {
                return _OverlayImagePosition;
            }
            set
            {
                _OverlayImagePosition = value;
            }
        }

        private bool _ShowKeyboardShortcuts;
        /// <summary>
        /// Set or get whether keyboard shortcuts should be shown.
        /// </summary>
        [XmlAttribute("show_keyboard_shortcuts")]
        public bool ShowKeyboardShortcuts
        {
            get
            {
                return _ShowKeyboardShortcuts;
            }
            set
            {
                _ShowKeyboardShortcuts = value;
            }
        }

        private Size _PresenterAreaSize;
        /// <summary>
        /// Set or get the presenter size.
        /// </summary>
        [XmlElement("presenter_size")]
        public Size PresenterAreaSize
        {
            get
            {
                return _PresenterAreaSize;
            }
            set
            {
                _PresenterAreaSize = value;
            }
        }

        private Rectangle _ZoomArea;
        /// <summary>
        /// Set or get the zoom area.
        /// </summary>
        [XmlElement("zoom_area")]
        public Rectangle ZoomArea
        {
            get
            {
                return _ZoomArea;
            }
            set
            {
                _ZoomArea = value;
            }
        }

        private bool _IsZoomed;
        /// <summary>
        /// Set or get whether zoom is enabled.
        /// </summary>
        [XmlElement("zoom_enabled")]
        public bool IsZoomed
        {
            get
            {
                return _IsZoomed;
            }
            set
            {
                _IsZoomed = value;
            }
        }

        private Rectangle _HighlightArea;
        /// <summary>
        /// Set or get the highlight area.
        /// </summary>
        [XmlElement("highlight_area")]
        public Rectangle HighlightArea
        {
            get
            {
                return _HighlightArea;
            }
            set
            {
                _HighlightArea = value;
            }
        }

        private bool _HighlightEnabled;
        /// <summary>
        /// Set or get whether highlight is enabled.
        /// </summary>
        [XmlElement("highlight_enabled")]
        public bool HighlightEnabled
        {
            get
            {
                return _HighlightEnabled;
            }
            set
            {
                _HighlightEnabled = value;
            }
        }

        /// <summary>
        /// This field has no initializer, unlike _Name, so PauseTitle returns null until a value is
        /// assigned or read from XML.
        /// </summary>
        private string _PauseTitle;
        /// <summary>
        /// Set or get the pause title.
        /// </summary>
        [XmlElement("pause_title")]
        public string PauseTitle
        {
            get
            {
                return _PauseTitle;
            }
            set
            {
                _PauseTitle = value == null ? string.Empty : value.Trim();
            }
        }
        private string _PauseInformation;
        /// <summary>
        /// Set or get the pause information.
        /// </summary>
        [XmlElement("pause_information")]
        public string PauseInformation
        {
            get
            {
                return _PauseInformation;
            }
            set
            {
                _PauseInformation = value == null ? string.Empty : value.Trim();
            }
        }

        private bool _PauseActive;
        /// <summary>
        /// Set or get whether pause is active.
        /// </summary>
        [XmlElement("pause_active")]
        public bool PauseActive
        {
            get
            {
                return _PauseActive;
            }
            set
            {
                _PauseActive = value;
            }
        }
        
        /// <summary>
        /// The property has no setter, so XmlSerializer adds the deserialized callouts into this
        /// existing list instead of replacing it.
        /// </summary>
        private List<Callout> _Callouts = new List<Callout>();
        [XmlArray("callouts")]
        public List<Callout> Callouts
        {
            get
            {
                return _Callouts;
            }
        }
        
        #endregion
        
        public void OnBeforeSave(string settingsFileName)
        {
            // Only non-empty paths are converted. If Utilities.GetRelativePath throws
            // InvalidOperationException, the catch leaves the path as it was, so it is saved
            // unchanged.
            if (_StaticImageFileName.Length > 0) {
                try {
                    _StaticImageFileName = Utilities.GetRelativePath(_StaticImageFileName, Path.GetDirectoryName(settingsFileName));
                } catch (InvalidOperationException) {
                }
            }
            // This uses the same conversion as the static image path, relative to the same
            // settings folder.
            if (_OverlayImageFileName.Length > 0) {
                try {
                    _OverlayImageFileName = Utilities.GetRelativePath(_OverlayImageFileName, Path.GetDirectoryName(settingsFileName));
                } catch (InvalidOperationException) {
                }
            }
        }
        public void OnAfterLoad(string settingsFileName)
        {
            if (_StaticImageFileName.Length > 0) {
                // A relative name is resolved against the settings file's folder: with a settings
                // file in a folder named "p" and a stored "img/a.png", the result is "p/img/a.png"
                // under that folder's full path. Path.Combine returns a name that is already
                // rooted unchanged, so paths saved as absolute come back as they were. GetFullPath
                // also collapses ".." segments.
                _StaticImageFileName = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(settingsFileName), _StaticImageFileName));
            }
            if (_OverlayImageFileName.Length > 0) {
                _OverlayImageFileName = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(settingsFileName), _OverlayImageFileName));
            }
        }

        public void OnAfterSave(string settingsFileName)
        {
            // OnBeforeSave rewrote the fields in place, so the load-time resolution is reused to
            // restore full paths for continued use after the write.
            OnAfterLoad(settingsFileName);
        }

        #region "Overrides"

        /// <summary>
        /// Returns the trimmed name, which is empty if no name was ever set.
        /// </summary>
        public override string ToString()
        {
            return _Name;
        }

        #endregion
    }
}
