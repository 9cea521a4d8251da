/*
 * Base class for pieces of an OSD element: it holds a position relative to the parent, a size, a
 * description, the visible and enabled flags, and a list of nested subcontrols. LoadFromXml reads
 * the shared attributes, falling back to a default element, then calls LoadSubcontrols, and only
 * then marks the element loaded. ToXml writes the element's own attributes through ToXmlLocal and
 * then its nested elements through SubcontrolsToXml; derived classes override both. Subcontrols
 * registered with AddSubcontrol pass their property changes up under the owner's property name,
 * and pass their repaint requests to the owner's listeners.
 */
using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    /// <summary>Base class for OSD UI elements which are an integral part of a different element.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class OsdSubcontrol : GlobalizedObject, IDisposable
    {
        #region Event definitions

        /// <summary>Notifies listeners that a property of this control has changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Notifies listeners that this control should be repainted.</summary>
        public event EventHandler PaintRequested;

        #endregion

        /// <summary>
        /// The element passed to the last LoadFromXml call, possibly null; derived ToXmlLocal
        /// methods use it as the baseline when writing.
        /// </summary>
        protected OsdSubcontrol defaultValue;
        /// <summary>
        /// Becomes true only at the end of LoadFromXml and is never reset.
        /// </summary>
        protected bool loaded = false;
        protected string basePath;
        protected Point location = new Point();
        protected Size size = new Size();
        protected string description;
        protected bool enabled;
        protected bool visible;
        /// <summary>
        /// Filled by AddSubcontrol; Dispose, TouchFonts and LoadSubcontrols go through it.
        /// </summary>
        protected List<OsdSubcontrol> subcontrols = new List<OsdSubcontrol>();

        [Browsable(false)] public OsdSubcontrol DefaultValue { get { return defaultValue; } }
        [Browsable(false)] public bool IsLoaded { get { return loaded; } }
        [Browsable(false)] public string BasePath { get { return basePath; } set { basePath = value; } }

        // Serialization hints.
        protected virtual bool SerializeX { get { return true; } }
        /// <summary>
        /// Derived classes return false to leave a value out of ToXmlLocal; on reading, the missing
        /// value then falls back as LoadFromXml describes.
        /// </summary>
        protected virtual bool SerializeY { get { return true; } }
        protected virtual bool SerializeWidth { get { return true; } }
        protected virtual bool SerializeHeight { get { return true; } }
        protected virtual bool SerializeVisible { get { return true; } }
        protected virtual bool SerializeEnabled { get { return true; } }

        [Category("Layout")]
        [Description("Die Koordinaten der oberen linken Ecke des Elements in Pixeln, relativ zum übergeordneten Element.")]
        [DisplayName("Position")]
        public virtual Point Location { get { return this.location; } set { this.location = value; OnPropertyChanged("Location"); } }
        [Category("Layout")]
        [Description("Die Größe des Elements in Pixeln.")]
        [DisplayName("Größe")]
        public virtual Size Size { get { return this.size; } set { this.size = value; OnPropertyChanged("Size"); } }
        /// <summary>
        /// ReadOnly only hides editing in the property grid; code can still set the description
        /// through the setter.
        /// </summary>
        [Category("Entwurf")]
        [ReadOnly(true)]
        [Description("Die Beschreibung des Elements. (Kann für Subcontrols nicht geändert werden.)")]
        [DisplayName("Beschreibung")]
        public virtual string Description { get { return this.description; } set { this.description = value; OnPropertyChanged("Description"); } }
        [Category("Verhalten")]
        [Description("Legt fest, ob das Element aktiv ist.")]
        [DefaultValue(true)]
        [DisplayName("Aktiv")]
        public bool Enabled { get { return this.enabled; } set { this.enabled = value; OnPropertyChanged("Enabled"); } }
        [Category("Verhalten")]
        [Description("Legt fest, ob das Element sichtbar ist.")]
        [DefaultValue(true)]
        [DisplayName("Sichtbar")]
        public bool Visible { get { return this.visible; } set { this.visible = value; OnPropertyChanged("Visible"); } }

        /// <summary>
        /// These go through the virtual Location and Size properties, so any overrides and
        /// PropertyChanged still apply.
        /// </summary>
        [Browsable(false)] public virtual int Left { get { return this.Location.X; } set { this.Location = new Point(value, this.Location.Y); } }
        [Browsable(false)] public virtual int Top { get { return this.Location.Y; } set { this.Location = new Point(this.Location.X, value); } }
        [Browsable(false)] public virtual int Width { get { return this.Size.Width; } set { this.Size = new Size(value, this.Size.Height); } }
        [Browsable(false)] public virtual int Height { get { return this.Size.Height; } set { this.Size = new Size(this.Size.Width, value); } }
        /// <summary>
        /// Right and Bottom are the last pixel inside the element: X 10 with width 20 gives 29, and
        /// a width of 0 gives 9.
        /// </summary>
        [Browsable(false)]
        public int Right { get { return this.location.X + this.size.Width - 1; } }
        [Browsable(false)]
        public int Bottom { get { return this.location.Y + this.size.Height - 1; } }
        [Browsable(false)] public Rectangle Rectangle { get { return new Rectangle(this.Location, this.Size); } }

        /// <summary>
        /// Disposes only the nested subcontrols; the event subscriptions made by AddSubcontrol stay
        /// in place.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.subcontrols != null)
            foreach (OsdSubcontrol subcontrol in this.subcontrols)
                subcontrol.Dispose();
        }

        /// <summary>Paints the UI element.</summary>
        /// <param name="g">The drawing surface.</param>
        public virtual void Paint(Graphics g, Rectangle parentRectangle)
        {
            // A design-time placeholder: a black fill at 32 alpha and a border. The border is one
            // pixel smaller because DrawRectangle covers width+1 pixels, so a 20-wide element gets
            // a border from 0 to 19.
            var p = this.location;
            p.Offset(parentRectangle.Location);

            // Draw background (for design reasons only).
            using (var brush = new SolidBrush(Color.FromArgb(32, Color.Black))) g.FillRectangle(brush, new Rectangle(p, this.size));
            // Draw border (for design reasons only).
            using (var pen = new Pen(Color.Black)) g.DrawRectangle(pen, new Rectangle(p, new Size(this.Width - 1, this.Height - 1)));
        }

        /// <summary>Loads UI element data from an XmlElement object.</summary>
        /// <param name="xel">The XmlElement to load data from.</param>
        /// <param name="defaultValue">The default element to load missing properties from.</param>
        public virtual void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
        {
            // Stored even when null, for later ToXmlLocal calls.
            this.defaultValue = defaultValue;

            // Read position and size.
            this.location.X = Common.GetXmlInt(xel, "x", defaultValue != null ? defaultValue.location.X : 0);
            this.location.Y = Common.GetXmlInt(xel, "y", defaultValue != null ? defaultValue.location.Y : 0);
            // A missing position or size is taken from the default element, or is 0 without one,
            // as the writers leave out what their SerializeX, SerializeY, SerializeWidth and
            // SerializeHeight exclude.
            this.size.Width = Common.GetXmlInt(xel, "width", defaultValue != null ? defaultValue.size.Width : 0);
            this.size.Height = Common.GetXmlInt(xel, "height", defaultValue != null ? defaultValue.size.Height : 0);

            // Read basic information.
            this.description = Common.GetXmlString(xel, "description", "");

            // Read visibility and enabled flags.
            this.visible = Common.GetXmlBool(xel, "visible", true);
            // The file stores a "disabled" flag, so it is inverted here, and inverted again on
            // writing.
            this.enabled = !Common.GetXmlBool(xel, "disabled", false);

            // Load subcontrols
            this.LoadSubcontrols(xel, defaultValue);

            this.loaded = true;
        }

        /// <summary>
        /// The base version only copies basePath to each nested element and ignores defaultValue,
        /// so basePath must be set before loading to reach the children.
        /// </summary>
        public virtual void LoadSubcontrols(XmlElement xel, OsdSubcontrol defaultValue)
        {
            if (subcontrols != null)
            foreach (OsdSubcontrol subcontrol in this.subcontrols)
                subcontrol.BasePath = this.basePath;
        }

        /// <summary>Converts UI element data to an XmlElement object.</summary>
        /// <param name="xel">The XmlElement object to store the data in.</param>
        public void ToXml(XmlElement xel, bool references)
        {
            // The element's own attributes are written before its nested subcontrols.
            ToXmlLocal(xel, references);
            SubcontrolsToXml(xel, references);
        }

        protected virtual void ToXmlLocal(XmlElement xel, bool references)
        {
            // Simple values.
            Common.AddXml(xel, "description", this.description);
            // The type written comes from Common.GetSubcontrolType for the runtime object.
            Common.AddXml(xel, "type", Common.GetSubcontrolType(this));

            // Position and size.
            if (this.SerializeX) Common.AddXml(xel, "x", this.location.X);
            if (this.SerializeY) Common.AddXml(xel, "y", this.location.Y);
            if (this.SerializeWidth) Common.AddXml(xel, "width", this.size.Width);
            if (this.SerializeHeight) Common.AddXml(xel, "height", this.size.Height);

            // Visibility and enabled flags.
            if (this.SerializeVisible) Common.AddXml(xel, "visible", this.visible, true, false);
            // Like visible, this is written with false for references, whatever value the caller
            // passed.
            if (this.SerializeEnabled) Common.AddXml(xel, "disabled", !this.enabled, false, false);
        }

        /// <summary>
        /// Empty here; classes that own subcontrols override it to write them.
        /// </summary>
        protected virtual void SubcontrolsToXml(XmlElement xel, bool references)
        {
        }

        /// <summary>Touches fonts for unused font warnings.</summary>
        public virtual void TouchFonts()
        {
            if (this.subcontrols != null)
            foreach (OsdSubcontrol subcontrol in this.subcontrols) subcontrol.TouchFonts();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() { return "Subcontrol {" + this.description + "}"; }

        /// <summary>
        /// Copies fields without raising events and leaves defaultValue, loaded and the subcontrols
        /// list as they are; it is not virtual, so a derived UpdateFrom hides it.
        /// </summary>
        public void UpdateFrom(OsdSubcontrol other)
        {
            this.basePath = other.basePath;
            this.location = other.location;
            this.size = other.size;
            this.description = other.description;
            this.visible = other.visible;
            this.enabled = other.enabled;
        }

        #region Event Invocators

        protected void AddSubcontrol(OsdSubcontrol subcontrol, string propertyName)
        {
            // The lambda captures propertyName, so any change inside the nested element is
            // reported as a change of the owner's property with that name; the anonymous handler
            // cannot be removed later.
            subcontrol.PropertyChanged += new PropertyChangedEventHandler((sender, e) => { OnPropertyChanged(propertyName); });
            subcontrol.PaintRequested += new EventHandler(Subcontrol_PaintRequested);
            this.subcontrols.Add(subcontrol);
        }

        /// <summary>
        /// Passes a nested element's repaint request up the chain, so it reaches whoever listens at
        /// the top.
        /// </summary>
        protected void Subcontrol_PaintRequested(object sender, EventArgs e)
        {
            OnPaintRequested();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        protected void OnPaintRequested()
        {
            if (PaintRequested != null) PaintRequested(this, EventArgs.Empty);
        }

        #endregion
    }
}
