/*
 * Draws a text label that sits inside another OSD element, and reads and writes its settings
 * through the XML hooks of OsdSubcontrol. LoadFromXml first settles on a default label: the
 * element passed in, or a new one, filled from OsdLabel.DefaultLabel while it is not yet loaded.
 * It then reads each attribute with that default's value as the fallback. The color and font
 * setters swap an empty value for the default label's value, so they only do this once LoadFromXml
 * has set defaultLabel. Paint draws the shadow, then the outline, then the text itself, so the
 * main text ends up on top.
 */
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Text;

namespace DvbViewerSkinner
{
    public class OsdSubLabel : OsdSubcontrol
    {
        /// <summary>
        /// Set by LoadFromXml; while it is null, the color and font setters store empty values as
        /// given instead of replacing them.
        /// </summary>
        protected OsdSubLabel defaultLabel;
        protected OsdColor textColor;
        protected OsdColor disabledTextColor;
        protected OsdColor selectedTextColor;
        /// <summary>
        /// Kept next to font because LoadFromXml reads the font by name and resolves it with
        /// Common.GetFontForName; a default label passes on the name, not the resolved font.
        /// </summary>
        protected string fontName;
        protected OsdFont font;
        protected string text;
        protected bool outline;
        protected OsdColor outlineColor;
        protected bool shadow;
        protected OsdColor shadowColor;
        protected Point shadowOffset;
        protected ContentAlignment textAlign;

        /// <summary>
        /// An empty color is replaced by the default label's TextColor only when a default label
        /// exists; PropertyChanged is raised on every set, even when the value is unchanged.
        /// </summary>
        [Category("Darstellung")]
        [Description("Die Textfarbe des Elements.")]
        [DisplayName("Textfarbe")]
        public OsdColor TextColor { get { return this.textColor; } set { this.textColor = !value.IsEmpty || this.defaultLabel == null ? value : this.defaultLabel.TextColor; OnPropertyChanged("TextColor"); } }
        [Category("Darstellung")]
        [Description("Die Textfarbe des deaktivierten Elements.")]
        [DisplayName("Deaktivierte Textfarbe")]
        public OsdColor DisabledTextColor { get { return this.disabledTextColor; } set { this.disabledTextColor = !value.IsEmpty || this.defaultLabel == null ? value : this.defaultLabel.DisabledTextColor; OnPropertyChanged("DisabledTextColor"); } }
        [Category("Darstellung")]
        [Description("Die Textfarbe des ausgewählten Elements.")]
        [DisplayName("Auswahltextfarbe")]
        public OsdColor SelectedTextColor { get { return this.selectedTextColor; } set { this.selectedTextColor = !value.IsEmpty || this.defaultLabel == null ? value : this.defaultLabel.SelectedTextColor; OnPropertyChanged("SelectedTextColor"); } }
        /// <summary>
        /// Same fallback rule as the colors: an empty font becomes the default label's Font once
        /// LoadFromXml has set defaultLabel.
        /// </summary>
        [Category("Darstellung")]
        [Description("Die Schriftart des Texts im Element.")]
        [DefaultValue(null)]
        [DisplayName("Schriftart")]
        public OsdFont Font { get { return this.font; } set { this.font = !value.IsEmpty || this.defaultLabel == null ? value : this.defaultLabel.Font; OnPropertyChanged("Font"); } }
        /// <summary>
        /// Unlike the colors and font, the text has no fallback and is stored exactly as given.
        /// </summary>
        [Category("Darstellung")]
        [Description("Der im Element angezeigte Text.")]
        [DisplayName("Text")]
        public virtual string Text { get { return this.text; } set { this.text = value; OnPropertyChanged("Text"); } }
        [Category("Darstellung")]
        [Description("Legt fest, ob der Text farblich umrandet dargestellt wird.")]
        [DefaultValue(false)]
        [DisplayName("Rand")]
        public virtual bool Outline { get { return this.outline; } set { this.outline = value; OnPropertyChanged("Outline"); } }
        [Category("Darstellung")]
        [Description("Die Farbe der Textumrandung.")]
        [DisplayName("Randfarbe")]
        public OsdColor OutlineColor { get { return this.outlineColor; } set { this.outlineColor = !value.IsEmpty || this.defaultLabel == null ? value : this.defaultLabel.OutlineColor; OnPropertyChanged("OutlineColor"); } }
        [Category("Darstellung")]
        [Description("Legt fest, ob ein Schatten unter dem Text dargestellt wird.")]
        [DefaultValue(false)]
        [DisplayName("Schatten")]
        public virtual bool Shadow { get { return this.shadow; } set { this.shadow = value; OnPropertyChanged("Shadow"); } }
        [Category("Darstellung")]
        [Description("Die Farbe des Schattens.")]
        [DisplayName("Schattenfarbe")]
        public OsdColor ShadowColor { get { return this.shadowColor; } set { this.shadowColor = !value.IsEmpty || this.defaultLabel == null ? value : this.defaultLabel.ShadowColor; OnPropertyChanged("ShadowColor"); } }
        [Category("Darstellung")]
        [Description("Die Position, um die der Schatten zum Text verschoben wird.")]
        [DefaultValue(typeof(Point), "0, 0")]
        [DisplayName("Schattenversatz")]
        public virtual Point ShadowOffset { get { return this.shadowOffset; } set { this.shadowOffset = value; OnPropertyChanged("ShadowOffset"); } }
        [Category("Layout")]
        [Description("Die Ausrichtung des Texts im Element.")]
        [DefaultValue(ContentAlignment.TopLeft)]
        [DisplayName("Textausrichtung")]
        public virtual ContentAlignment TextAlign { get { return this.textAlign; } set { this.textAlign = value; OnPropertyChanged("TextAlign"); } }
        
        /// <summary>Paints the UI element.</summary>
        /// <param name="g">The drawing surface.</param>
        public override void Paint(Graphics g, Rectangle parentRectangle)
        {
            // OsdColor.Empty means no override, so the label's own TextColor is used for the main
            // text.
            Paint(g, parentRectangle, OsdColor.Empty);
        }

        /// <summary>Paints the UI element.</summary>
        /// <param name="g">The drawing surface.</param>
        public void Paint(Graphics g, Rectangle parentRectangle, OsdColor textColorOverride)
        {
            // location is relative to the parent, so the parent's top-left is added: location (5,
            // 3) inside a parent at (100, 40) is drawn at (105, 43).
            var p = this.location; p.Offset(parentRectangle.Location);

            // Resolve variables.
            string text = this.text;
            // When the static OsdControl.ResolveVariables flag is off, the raw text with its
            // placeholders is drawn; the local copy leaves the stored text unchanged.
            if (OsdControl.ResolveVariables)
                text = DvbViewerConnection.Instance.ResolveVariables(text);

            // Draw the text.
            using (var brush = new SolidBrush((Color)(!textColorOverride.IsEmpty ? textColorOverride : textColor)))
            {
                // Create locations and formats.
                Rectangle rectangle = new Rectangle(p, size);
                StringFormat format = new StringFormat();
                // Splits each of the nine ContentAlignment values into a horizontal Alignment and
                // a vertical LineAlignment; any other value keeps the StringFormat defaults of
                // Near, Near, which is top-left.
                switch (textAlign)
                {
                    case ContentAlignment.TopLeft: format.Alignment = StringAlignment.Near; format.LineAlignment = StringAlignment.Near; break;
                    case ContentAlignment.TopCenter: format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Near; break;
                    case ContentAlignment.TopRight: format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Near; break;
                    case ContentAlignment.MiddleLeft: format.Alignment = StringAlignment.Near; format.LineAlignment = StringAlignment.Center; break;
                    case ContentAlignment.MiddleCenter: format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Center; break;
                    case ContentAlignment.MiddleRight: format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Center; break;
                    case ContentAlignment.BottomLeft: format.Alignment = StringAlignment.Near; format.LineAlignment = StringAlignment.Far; break;
                    case ContentAlignment.BottomCenter: format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Far; break;
                    case ContentAlignment.BottomRight: format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Far; break;
                }
                // With no hotkey prefix, an '&' in the text is drawn as itself instead of
                // underlining the next character.
                format.HotkeyPrefix = HotkeyPrefix.None;
                // Text that does not fit is cut with an ellipsis, and LineLimit draws only whole
                // lines, never a partly clipped last line.
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.LineLimit;
                
                // Create font.
                using (Font font = this.font.GetFontOrDefault())
                {
                    // Set type hint to allow small fonts.
                    TextRenderingHint savedHint = g.TextRenderingHint;
                    // The previous hint is saved first and restored after all three draws, so
                    // other drawing on the same Graphics is not affected.
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;

                    // Draw shadow.
                    if (shadow)
                    {
                        using (var shadowBrush = new SolidBrush((Color)shadowColor))
                        {
                            Rectangle shadowRectangle = rectangle;
                            // With the default ShadowOffset of (0, 0), the shadow lies exactly
                            // under the text and the text covers it.
                            shadowRectangle.Offset(shadowOffset);
                            g.DrawString(text, font, shadowBrush, shadowRectangle, format);
                        }
                    }

                    // Draw outline.
                    if (outline)
                    {
                        using (var outlineBrush = new SolidBrush((Color)outlineColor))
                        {
                            // Draws the text nine times, shifted by -1, 0 and +1 in each
                            // direction, which gives a border one pixel wide; the (0, 0) pass is
                            // hidden by the main text drawn afterwards.
                            for (int x = -1; x <= 1; x++)
                            for (int y = -1; y <= 1; y++)
                            {
                                Rectangle outlineRectangle = rectangle;
                                outlineRectangle.Offset(x, y);
                                g.DrawString(text, font, outlineBrush, outlineRectangle, format);
                            }
                        }
                    }

                    // Draw text.
                    g.DrawString(text, font, brush, rectangle, format);

                    // Reset type hint.
                    g.TextRenderingHint = savedHint;
                }
                // The format is disposed by hand rather than with a using block.
                format.Dispose();
            }

        }

        /// <summary>Loads UI element data from an XmlElement object.</summary>
        /// <param name="xel">The XmlElement to load data from.</param>
        public override void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
        {
            // A null defaultValue, or one that is not a label, gives a new OsdSubLabel as the
            // baseline for every attribute that is missing.
            OsdSubLabel realDefaultValue = defaultValue as OsdSubLabel ?? new OsdSubLabel();
            defaultLabel = realDefaultValue;

            // A default not yet loaded from XML takes its values from OsdLabel.DefaultLabel. These
            // setters do not set loaded, so the copy runs again each time the same unloaded
            // default is passed in.
            if (!realDefaultValue.IsLoaded)
            {
                realDefaultValue.TextColor = OsdLabel.DefaultLabel.TextColor;
                realDefaultValue.SelectedTextColor = OsdLabel.DefaultLabel.SelectedTextColor;
                realDefaultValue.DisabledTextColor = OsdLabel.DefaultLabel.DisabledTextColor;
                // fontName has no property, so the field is set directly; Font is set on its own
                // line.
                realDefaultValue.fontName = OsdLabel.DefaultLabel.fontName;
                realDefaultValue.Font = OsdLabel.DefaultLabel.Font;
                realDefaultValue.Text = OsdLabel.DefaultLabel.Text;
                realDefaultValue.Outline = OsdLabel.DefaultLabel.Outline;
                realDefaultValue.OutlineColor = OsdLabel.DefaultLabel.OutlineColor;
                realDefaultValue.Shadow = OsdLabel.DefaultLabel.Shadow;
                realDefaultValue.ShadowColor = OsdLabel.DefaultLabel.ShadowColor;
                realDefaultValue.ShadowOffset = OsdLabel.DefaultLabel.ShadowOffset;
                realDefaultValue.TextAlign = OsdLabel.DefaultLabel.TextAlign;
            }
            // The base gets the original defaultValue, not realDefaultValue, so position and size
            // fall back to 0 when none was passed; the base also stores defaultValue and sets
            // loaded.
            base.LoadFromXml(xel, defaultValue);
            this.textColor = Common.GetXmlColor(xel, "textcolor", realDefaultValue.TextColor);
            this.disabledTextColor = Common.GetXmlColor(xel, "disabledcolor", realDefaultValue.DisabledTextColor);
            this.selectedTextColor = Common.GetXmlColor(xel, "textselectedcolor", realDefaultValue.SelectedTextColor);
            this.fontName = Common.GetXmlString(xel, "font", realDefaultValue.fontName);
            // The font is always resolved from the name just read, never copied from the default's
            // font object.
            this.font = Common.GetFontForName(this.fontName);
            this.text = Common.GetXmlString(xel, "label", realDefaultValue.Text);
            this.outline = Common.GetXmlBool(xel, "outline", realDefaultValue.Outline);
            this.outlineColor = Common.GetXmlColor(xel, "outlinecolor", realDefaultValue.OutlineColor);
            this.shadow = Common.GetXmlBool(xel, "shadow", realDefaultValue.Shadow);
            // ToXmlLocal writes "Shadowcolor", which Common.ReadXmlFile lowercases in a file but
            // which Duplizieren reads as written.
            this.shadowColor = Common.GetXmlColor(xel, "shadowcolor|Shadowcolor", realDefaultValue.ShadowColor);
            // Each offset component is set on the field directly, which works only because
            // shadowOffset is a field and not a property returning a copy.
            this.shadowOffset.X = Common.GetXmlInt(xel, "shadowx", realDefaultValue.ShadowOffset.X);
            this.shadowOffset.Y = Common.GetXmlInt(xel, "shadowy", realDefaultValue.ShadowOffset.Y);
            // Horizontal and vertical alignment come from two attributes, "align" and
            // "verticalalign", which are combined into one ContentAlignment.
            this.textAlign = Common.GetXmlAlign(xel, "align", "verticalalign", realDefaultValue.TextAlign);
        }

        /// <summary>Converts UI element data to an XmlElement object.</summary>
        /// <param name="xel">The XmlElement object to store the data in.</param>
        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            // The base writes description, type, position, size and the flags first.
            base.ToXmlLocal(xel, references);

            // The baseline is the defaultValue stored by LoadFromXml, not defaultLabel; when that
            // is null or not a label, a new OsdSubLabel with plain field defaults is used.
            OsdSubLabel realDefaultValue = defaultValue as OsdSubLabel ?? new OsdSubLabel();
            Common.AddXml(xel, "textcolor", this.textColor, realDefaultValue.TextColor, references);
            Common.AddXml(xel, "disabledcolor", this.disabledTextColor, realDefaultValue.DisabledTextColor, references);
            Common.AddXml(xel, "textselectedcolor", this.selectedTextColor, realDefaultValue.SelectedTextColor, references);
            Common.AddXml(xel, "font", this.font, realDefaultValue.Font, references);
            // The label text is written with the overload that takes no default or references
            // argument, unlike the other attributes here.
            Common.AddXml(xel, "label", this.text);
            Common.AddXml(xel, "outline", this.outline, realDefaultValue.Outline, references);
            Common.AddXml(xel, "outlinecolor", this.outlineColor, realDefaultValue.OutlineColor, references);
            Common.AddXml(xel, "shadow", this.shadow, realDefaultValue.Shadow, references);
            Common.AddXml(xel, "Shadowcolor", this.shadowColor, realDefaultValue.ShadowColor, references);
            Common.AddXml(xel, "shadowx", this.shadowOffset.X, realDefaultValue.ShadowOffset.X, references);
            Common.AddXml(xel, "shadowy", this.shadowOffset.Y, realDefaultValue.ShadowOffset.Y, references);
            Common.AddXml(xel, "align", "verticalalign", this.textAlign, realDefaultValue.TextAlign, references);
        }

        /// <summary>Touches fonts for unused font warnings.</summary>
        public override void TouchFonts()
        {
            base.TouchFonts();
            // The returned name is discarded; the call is made with true only for its effect on
            // this font.
            Common.GetNameForFont(this.font, true);
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() { return "SubLabel: " + this.text + " {" + this.description + "}"; }

        /// <summary>
        /// Copies every field directly, without the setters, so no PropertyChanged fires and no
        /// empty-value fallback is applied; defaultLabel is not copied.
        /// </summary>
        public void UpdateFrom(OsdSubLabel other)
        {
            // Copies basePath, position, size, description and the visible and enabled flags.
            base.UpdateFrom(other);

            this.textColor = other.textColor;
            this.disabledTextColor = other.disabledTextColor;
            this.selectedTextColor = other.selectedTextColor;
            this.fontName = other.fontName;
            this.font = other.font;
            this.text = other.text;
            this.outline = other.outline;
            this.outlineColor = other.outlineColor;
            this.shadow = other.shadow;
            this.shadowColor = other.shadowColor;
            this.shadowOffset = other.shadowOffset;
            this.textAlign = other.textAlign;
        }
    }
}
