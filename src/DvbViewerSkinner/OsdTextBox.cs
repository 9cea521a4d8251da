/*
 * An OSD text element with a nested spin control. A static default instance supplies the fallback
 * values when loading, the value for an empty font or color, and the baseline when saving.
 * LoadFromXml reads the text attributes with the default as fallback. LoadSubcontrols loads the
 * spin control from a child node whose description is "updown", or copies it from the default's
 * spin control. Paint draws an optional border, then the text, then the spin control inside the
 * element's rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml;

namespace DvbViewerSkinner
{
    /// <summary>UI element showing a text with an optional up/down control.</summary>
    public class OsdTextBox : OsdControl
    {
        /// <summary>Gets the default OSD element.</summary>
        public static OsdTextBox DefaultTextBox { get { return defaultTextBox; } }
        /// <summary>
        /// Built by the ordinary constructor; when it is loaded itself, its current values serve as
        /// its own fallbacks.
        /// </summary>
        static OsdTextBox defaultTextBox = new OsdTextBox();

        protected bool enableUpDown;
        protected string fontName;
        protected OsdFont font;
        protected string text;
        protected OsdColor textColor;
        protected int spacing;
        protected bool standalone;
        protected HorizontalAlignment textAlign;
        /// <summary>
        /// One per instance; the constructor registers it through AddSubcontrol so its changes and
        /// repaint requests reach this element.
        /// </summary>
        protected OsdTextBoxSpinControl spinControl = new OsdTextBoxSpinControl();

        [Category("")]
        [Description("")]
        [DisplayName("")]
        public bool EnableUpDown { get { return enableUpDown; } set { enableUpDown = value; OnPropertyChanged("EnableUpDown"); } }

        [Category("Darstellung")]
        [Description("Die Schriftart des Texts im Element.")]
        [DefaultValue(null)]
        [DisplayName("Schriftart")]
        public OsdFont Font { get { return font; } set { font = !value.IsEmpty ? value : DefaultTextBox.Font; OnPropertyChanged("Font"); } }
        [Category("Darstellung")]
        [Description("Der im Element angezeigte Text.")]
        [DisplayName("Text")]
        public string Text { get { return text; } set { text = value; OnPropertyChanged("Text"); } }
        [Category("Darstellung")]
        [Description("Die Vordergrundfarbe des Elements für das Anzeigen von Text.")]
        [DisplayName("Textfarbe")]
        public OsdColor TextColor { get { return textColor; } set { textColor = !value.IsEmpty ? value : DefaultTextBox.TextColor; OnPropertyChanged("TextColor"); } }
        [Category("")]
        [Description("")]
        [DisplayName("")]
        public int Spacing { get { return spacing; } set { spacing = value; OnPropertyChanged("Spacing"); } }
        [Category("")]
        [Description("")]
        [DefaultValue(false)]
        [DisplayName("")]
        public bool Standalone { get { return standalone; } set { standalone = value; OnPropertyChanged("Standalone"); } }
        [Category("Darstellung")]
        [Description("")]
        [DefaultValue(HorizontalAlignment.Left)]
        [DisplayName("Textausrichtung")]
        public HorizontalAlignment TextAlign { get { return textAlign; } set { textAlign = value; OnPropertyChanged("TextAlign"); } }

        [Category("Unterelemente")]
        [Description("")]
        [DisplayName("")]
        public OsdTextBoxSpinControl SpinControl { get { return spinControl; } set { spinControl = value; OnPropertyChanged("SpinControl"); } }

        /// <summary>Initializes a new instance of the OsdTextBox class with default values.</summary>
        public OsdTextBox()
        {
            // Add subcontrols.
            AddSubcontrol(this.SpinControl, "SpinControl");
        }

        /// <summary>Paints the UI element.</summary>
        /// <param name="g">The drawing surface.</param>
        public override void Paint(Graphics g)
        {
            // Draw border.
            if (ShowBorder)
            {
                // The border uses the text color at alpha 100 and the element's own location, with
                // no parent offset, drawn one pixel smaller to stay inside.
                using (var pen = new Pen(Color.FromArgb(100, (Color)this.textColor)))
                    g.DrawRectangle(pen, new Rectangle(this.location, new Size(this.Width - 1, this.Height - 1)));
            }

            // Resolve variables.
            string text = this.text;
            // ResolveVariables is the static flag inherited from OsdControl; the local copy leaves
            // the stored text unchanged.
            if (ResolveVariables)
                text = DvbViewerConnection.Instance.ResolveVariables(text);

            // Draw the text.
            using (var brush = new SolidBrush((Color)this.textColor))
            {
                var rectangle = new Rectangle(this.location, this.size);
                var format = new StringFormat();
                // Only the horizontal alignment varies; the text is always placed at the top, and
                // an unknown value keeps Near.
                switch (this.textAlign)
                {
                    case HorizontalAlignment.Left: format.Alignment = StringAlignment.Near; break;
                    case HorizontalAlignment.Center: format.Alignment = StringAlignment.Center; break;
                    case HorizontalAlignment.Right: format.Alignment = StringAlignment.Far; break;
                }
                format.LineAlignment = StringAlignment.Near;
                format.HotkeyPrefix = HotkeyPrefix.None;
                format.Trimming = StringTrimming.EllipsisCharacter;
                
                using (Font font = this.Font.GetFontOrDefault())
                {
                    var savedHint = g.TextRenderingHint;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;     
                    g.DrawString(text, font, brush, rectangle, format);
                    g.TextRenderingHint = savedHint;
                }
                format.Dispose();
                // The element's rectangle is passed as the parent, so the spin control's location
                // is relative to this text box; it is drawn on top of the text.
                SpinControl.Paint(g, this.Rectangle);
            }
        }

        /// <summary>Loads UI element data from an XmlElement object.</summary>
        /// <param name="xel">The XmlElement to load data from.</param>
        public override void LoadFromXml(XmlElement xel, bool references)
        {
            // The base reads the shared attributes before the text box's own ones.
            base.LoadFromXml(xel, references);

            this.enableUpDown = Common.GetXmlBool(xel, "enableupdown", DefaultTextBox.EnableUpDown);
            this.fontName = Common.GetXmlString(xel, "font", DefaultTextBox.fontName);
            // The font is resolved from the name just read, not copied from the default's font
            // object.
            this.font = Common.GetFontForName(this.fontName);
            this.text = Common.GetXmlString(xel, "label", DefaultTextBox.Text);
            this.textColor = Common.GetXmlColor(xel, "textcolor", DefaultTextBox.TextColor);
            this.spacing = Common.GetXmlInt(xel, "space", DefaultTextBox.Spacing);
            this.standalone = Common.GetXmlBool(xel, "standalone", DefaultTextBox.Standalone);
            // Only the "align" attribute is read, because this element aligns text horizontally
            // only.
            this.textAlign = Common.GetXmlHAlign(xel, "align", DefaultTextBox.TextAlign);
        }

        /// <summary>Loads the subcontrols from an XmlElement object.</summary>
        /// <param name="xel">The XmlElement to load data from.</param>
        public override void LoadSubcontrols(XmlElement xel, bool references)
        {
            base.LoadSubcontrols(xel, references);

            // Matches "control" children of a "subcontrols" child. The description is lowercased
            // so "UpDown" also matches, other descriptions are ignored, and if several match, the
            // last one wins.
            foreach (XmlNode childNode in xel.SelectNodes("subcontrols/control"))
            {
                string subDescription = Common.GetXmlString((XmlElement)childNode, "description", "").ToLower();
                switch (subDescription)
                {
                    case "updown": this.SpinControl.LoadFromXml((XmlElement)childNode, DefaultTextBox.SpinControl); break;
                }
            }

            // If no matching node was found, the spin control copies the default's values
            // directly; once it has been loaded from XML, IsLoaded stays true.
            if (!this.SpinControl.IsLoaded)
                this.SpinControl.UpdateFrom(DefaultTextBox.SpinControl);
        }

        /// <summary>Converts UI element data to an XmlElement object.</summary>
        /// <param name="xel">The XmlElement object to store the data in.</param>
        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            base.ToXmlLocal(xel, references);

            // Each value is compared with DefaultTextBox, the same source LoadFromXml falls back
            // to.
            Common.AddXml(xel, "enableupdown", this.enableUpDown, DefaultTextBox.EnableUpDown, references);
            Common.AddXml(xel, "font", this.font, DefaultTextBox.Font, references);
            Common.AddXml(xel, "label", this.text, DefaultTextBox.Text, references);
            Common.AddXml(xel, "textcolor", this.textColor, DefaultTextBox.TextColor, references);
            Common.AddXml(xel, "space", this.spacing, DefaultTextBox.Spacing, references);
            Common.AddXml(xel, "standalone", this.standalone, DefaultTextBox.Standalone, references);
            Common.AddXml(xel, "align", this.textAlign, DefaultTextBox.TextAlign, references);
        }

        /// <summary>Converts the subcontrols to an XmlElement object.</summary>
        /// <param name="xel">The XmlElement object to store the data in.</param>
        protected override void SubcontrolsToXml(XmlElement xel, bool references)
        {
            // Writes the spin control as a nested element.
            Common.AddSubcontrols(xel, references, this.SpinControl);
        }

        /// <summary>Touches fonts for unused font warnings.</summary>
        public override void TouchFonts()
        {
            base.TouchFonts();
            Common.GetNameForFont(this.font, true);
        }
        
        /// <summary>
        /// Copies fields without the setters; the spin control's values are copied into the
        /// existing instance, so the event wiring made in the constructor stays in place.
        /// </summary>
        public void UpdateFrom(OsdTextBox other)
        {
            base.UpdateFrom(other);

            this.enableUpDown = other.enableUpDown;
            this.fontName = other.fontName;
            this.font = other.font;
            this.text = other.text;
            this.textColor = other.textColor;
            this.spacing = other.spacing;
            this.standalone = other.standalone;
            this.textAlign = other.textAlign;
            this.spinControl.UpdateFrom(other.spinControl);
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() { return "TextBox: " + this.text + " {" + this.description + "}"; }
    }
}
