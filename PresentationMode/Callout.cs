/*
 * Holds one callout's position, text, visibility and pointer side, laid out for XmlSerializer as a
 * "callout" element with x, y, point-on-top and visible attributes and the text as content.
 * Location wraps the same two coordinate fields as X and Y and is left out of the XML.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using PresentationMode.Properties;
using System.Drawing.Drawing2D;
namespace PresentationMode
{
    [XmlType("callout")]
    public class Callout
    {
        private int _X;
        private int _Y;
        private bool _PointOnTop;
        private string _Text = string.Empty;
        /// <summary>
        /// Starts true, so a deserialized element with no visible attribute comes back visible.
        /// </summary>
        private bool _Visible = true;
        public Callout()
        {
        }
        [XmlIgnore]
        public Point Location
        {
            get { return new Point(_X, _Y); }
            set { _X = value.X; _Y = value.Y; }
        }
        [XmlAttribute("x")]
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        [XmlAttribute("y")]
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        [XmlText]
        public string Text
        {
            get { return _Text; }
            // Null becomes empty, so Text never returns null.
            set { _Text = value ?? string.Empty; }
        }
        [XmlAttribute("point-on-top")]
        public bool PointOnTop
        {
            get { return _PointOnTop; }
            set { _PointOnTop = value; }
        }
        [XmlAttribute("visible")]
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }
        public Callout Clone()
        {
            // Sets the fields directly, so the copy shares no state that later edits could change.
            return new Callout { _X = _X, _Y = _Y, _Text = _Text, _Visible = _Visible, _PointOnTop = _PointOnTop };
        }
    }
}
