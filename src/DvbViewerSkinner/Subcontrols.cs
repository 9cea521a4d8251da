/*
 * Defines skin elements that load from and save to XML: a spin subcontrol with up and down arrow
 * images plus text settings, a subclass of it that differs only in ToString, and a text label.
 * Each attribute read from XML falls back to a default object when absent, and is written back
 * through Common.AddXml against that same default. The spin control takes its fallbacks from the
 * defaultValue given to LoadFromXml, first filling an unloaded default from
 * OsdSpinControl.DefaultSpinControl, while the label uses its static DefaultLabel. Setters raise
 * OnPropertyChanged; UpdateFrom copies fields directly. The spin control holds a size covering
 * both arrow halves and halves it only while the base writes it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using Point = System.Drawing.Point;

namespace DvbViewerSkinner
{
    // A spin control with some functionality of a push button.
    public class OsdSubSpinControl : OsdSubcontrol
    {
        // Default spin control.
        protected OsdSubSpinControl defaultSpinControl;

        // Number of characters (digits) in the spin control.
        protected int charCount;

        // Direction of the spin control's layout: either horizontal or vertical.
        protected OsdDirection direction;

        // Name of the font used by the spin control.
        protected string fontName;

        // Actual font used by the spin control.
        protected OsdFont font;

        // Whether or not to display the range of the spin control's value.
        protected bool showMax;

        // Alignment of the text within the spin control:
        // either on the left, center or right.
        protected HorizontalAlignment textAlign;

        // Color of the text within the spin control.
        protected OsdColor textColor;

        // Color of the text within the disabled spin control.
        protected OsdColor disabledTextColor;

        // Color of the text within the selected spin control.
        protected OsdColor selectedTextColor;

        // Type of the spin control: numeric, float (with decimal point), or alphanumeric.
        protected OsdUpDownType upDownType;

        // Number of characters (digits) in the spin control.
        [Category("Darstellung")]
        [Description("Die Anzahl der Zeichen bzw. Ziffern (inkl. führenden Nullen).")]
        [DisplayName("")]
        public int CharCount
        {
            get { return charCount; }
            set
            {
                // Stores any value without a range check, so zero or negative counts reach the
                // "digits" attribute that ToXmlLocal writes.
                charCount = value;
                OnPropertyChanged("CharCount");
            }
        }

        // Direction of the spin control's layout: either horizontal or vertical.
        [Category("Darstellung")]
        [DisplayName("Ausrichtung")]
        [Description("Die Ausrichtung der Schaltflächen (horizontal oder vertikal).")]
        [DefaultValue(OsdDirection.Horizontal)]
        public OsdDirection Direction
        {
            get { return direction; }
            set
            {
                direction = value;
                OnPropertyChanged("Direction");
            }
        }

        // Font used by the spin control.
        [Category("Darstellung")]
        [DisplayName("Schriftart")]
        [Description("")]
        [DefaultValue(null)]
        public OsdFont Font
        {
            get { return font; }
            set
            {
                // An empty font is replaced by the default spin control's font, but only once
                // LoadFromXml has set defaultSpinControl; on a freshly constructed instance the
                // empty value is stored as given.
                font = !value.IsEmpty || defaultSpinControl == null 
                    ? value : defaultSpinControl.Font;
                OnPropertyChanged("Font");
            }
        }

        // Whether or not to display the range of the spin control's value.
        [Category("Darstellung")]
        [DisplayName("Maximum anzeigen")]
        [Description("Legt fest, ob der Maximalwert mit dem Text angezeigt wird.")]
        public bool ShowMax
        {
            get { return showMax; }
            set
            {
                showMax = value;
                OnPropertyChanged("ShowMax");
            }
        }

        // Alignment of the text within the spin control:
        // either on the left, center or right.
        [Category("Darstellung")]
        [DisplayName("Textausrichtung")]
        [Description(
            "Die Ausrichtung des Texts zu den Auf-/Ab-Schaltflächen "
            + "(links davon, dazwischen, rechts davon).")]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                OnPropertyChanged("TextAlign");
            }
        }

        // Color of the text within the spin control.
        [DisplayName("Textfarbe")]
        [Category("Darstellung")]
        [Description("Die Textfarbe des Elements.")]
        public OsdColor TextColor
        {
            get { return textColor; }
            set
            {
                // Same fallback rule as Font: an empty colour takes defaultSpinControl's colour
                // when a default exists, otherwise the empty colour is kept.
                textColor = !value.IsEmpty || defaultSpinControl == null 
                    ? value : defaultSpinControl.TextColor;
                OnPropertyChanged("TextColor");
            }
        }

        // Color of the text within the disabled spin control.
        [DisplayName("Deaktivierte Textfarbe")]
        [Category("Darstellung")]
        [Description("Die Textfarbe des deaktivierten Elements.")]
        public OsdColor DisabledTextColor
        {
            get { return disabledTextColor; }
            set
            {
                // Follows the same empty-value fallback as TextColor, using the default's disabled
                // colour.
                disabledTextColor = !value.IsEmpty || defaultSpinControl == null 
                    ? value : defaultSpinControl.DisabledTextColor;
                OnPropertyChanged("DisabledTextColor");
            }
        }

        // Color of the text within the selected spin control.
        [DisplayName("Auswahltextfarbe")]
        [Category("Darstellung")]
        [Description("Die Textfarbe des ausgewählten Elements.")]
        public OsdColor SelectedTextColor
        {
            get { return selectedTextColor; }
            set
            {
                selectedTextColor = !value.IsEmpty || defaultSpinControl == null 
                    ? value : defaultSpinControl.SelectedTextColor;
                OnPropertyChanged("SelectedTextColor");
            }
        }

        // Type of the spin control: numeric, float (with decimal point), or alphanumeric.
        [DisplayName("")]
        [Category("")]
        [Description("")]
        [DefaultValue(OsdUpDownType.Integer)]
        public OsdUpDownType UpDownType
        {
            get { return upDownType; }
            set
            {
                upDownType = value;
                OnPropertyChanged("UpDownType");
            }
        }

        // Image for the up or right arrow.
        protected OsdSpinControlImage upImage = new OsdSpinControlImage();

        // Image for the up or right arrow (focused).
        protected OsdSpinControlImage upFocusImage = new OsdSpinControlImage();

        // Image for the down or left arrow.
        protected OsdSpinControlImage downImage = new OsdSpinControlImage();

        // Image for the down or left arrow (focused).
        protected OsdSpinControlImage downFocusImage = new OsdSpinControlImage();

        // Image for the up or right arrow.
        [Category("Unterelemente")]
        [DisplayName("")]
        [Description("Das Bild, das für den Pfeil nach oben oder rechts angezeigt wird.")]
        public OsdSpinControlImage UpImage
        {
            get { return upImage; }
            set
            {
                upImage = value;
                OnPropertyChanged("UpImage");
            }
        }

        // Image for the up or right arrow (focused).
        [Category("Unterelemente")]
        [DisplayName("")]
        [Description(
            "Das Bild, das für den ausgewählten "
            + "Pfeil nach oben oder rechts angezeigt wird.")]
        public OsdSpinControlImage UpFocusImage
        {
            get { return upFocusImage; }
            set
            {
                upFocusImage = value;
                OnPropertyChanged("UpFocusImage");
            }
        }

        // Image for the down or left arrow.
        [Category("Unterelemente")]
        [DisplayName("")]
        [Description("Das Bild, das für den Pfeil nach unten oder links angezeigt wird.")]
        public OsdSpinControlImage DownImage
        {
            get { return downImage; }
            set
            {
                downImage = value;
                OnPropertyChanged("DownImage");
            }
        }

        // Image for the down or left arrow (focused).
        [Category("Unterelemente")]
        [DisplayName("")]
        [Description(
            "Das Bild, das für den ausgewählten "
            + "Pfeil nach unten oder links angezeigt wird.")]
        public OsdSpinControlImage DownFocusImage
        {
            get { return downFocusImage; }
            set
            {
                downFocusImage = value;
                OnPropertyChanged("DownFocusImage");
            }
        }

        /// <summary>
        /// Registers the four arrow images, already created by the field initializers, under the
        /// names of their properties; UpdateFrom later refreshes these same objects in place rather
        /// than replacing them.
        /// </summary>
        public OsdSubSpinControl()
        {
            AddSubcontrol(UpImage, "UpImage");
            AddSubcontrol(UpFocusImage, "UpFocusImage");
            AddSubcontrol(DownImage, "DownImage");
            AddSubcontrol(DownFocusImage, "DownFocusImage");
        }

        // Renders the subcontrol at the specified location.
        public override void Paint(Graphics g, Rectangle parentRectangle)
        {
            Point point = location;
            // Lays the arrow images out in the control's local coordinates: horizontal puts
            // DownImage in the left half and UpImage in the right, vertical puts UpImage on top
            // and DownImage below. Example: a horizontal control 40 wide and 12 high gives
            // DownImage at (0,0) sized 20x12 and UpImage at (20,0) sized 20x12; odd sizes round
            // the halves down.
            if (direction == OsdDirection.Horizontal)
            {
                DownImage.Location = new Point();
                DownImage.Size = new Size(Width / 2, Height);
                UpImage.Location = new Point(Width / 2, 0);
                UpImage.Size = new Size(Width / 2, Height);
            }
            else
            {
                UpImage.Location = new Point();
                UpImage.Size = new Size(Width, Height / 2);
                DownImage.Location = new Point(0, Height / 2);
                DownImage.Size = new Size(Width, Height / 2);
            }
            // Both images receive the same rectangle, the control's location and full size; only
            // their own Location and Size set above tell the halves apart.
            UpImage.Paint(g, new Rectangle(point, this.size));
            DownImage.Paint(g, new Rectangle(point, this.size));
        }

        // Loads the attributes of the subcontrol from XML.
        // The defaultValue attribute contains the inherited values,
        // which may be used by descendants to provide falbacks.
        public override void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
        {
            // A defaultValue of any other type, or null, is replaced by a fresh OsdSubSpinControl,
            // so def is never null below.
            OsdSubSpinControl def 
                = defaultValue as OsdSubSpinControl != null
                ? defaultValue as OsdSubSpinControl : new OsdSubSpinControl();
            // Kept so the font and colour setters can fall back to it for empty values after
            // loading.
            this.defaultSpinControl = def;
            // A default that has not been loaded itself is filled from the global
            // OsdSpinControl.DefaultSpinControl. This writes into the passed defaultValue object,
            // so later users of that object, such as LoadSubcontrols, see the filled values.
            // Setters are used; on a fresh default defaultSpinControl is null, so empty values are
            // copied as they are.
            if (!def.IsLoaded)
            {
                def.CharCount = OsdSpinControl.DefaultSpinControl.CharCount;
                def.Direction = OsdSpinControl.DefaultSpinControl.Direction;
                def.fontName = OsdSpinControl.DefaultSpinControl.fontName;
                def.Font = OsdSpinControl.DefaultSpinControl.Font;
                def.ShowMax = OsdSpinControl.DefaultSpinControl.ShowMax;
                def.TextAlign = OsdSpinControl.DefaultSpinControl.TextAlign;
                def.TextColor = OsdSpinControl.DefaultSpinControl.TextColor;
                def.DisabledTextColor = OsdSpinControl.DefaultSpinControl.DisabledTextColor;
                def.SelectedTextColor = OsdSpinControl.DefaultSpinControl.SelectedTextColor;
                def.UpDownType = OsdSpinControl.DefaultSpinControl.UpDownType;
                def.UpImage.UpdateFrom(OsdSpinControl.DefaultSpinControl.UpImage);
                def.UpFocusImage.UpdateFrom(OsdSpinControl.DefaultSpinControl.UpFocusImage);
                def.DownImage.UpdateFrom(OsdSpinControl.DefaultSpinControl.DownImage);
                def.DownFocusImage.UpdateFrom(OsdSpinControl.DefaultSpinControl.DownFocusImage);
            }
            // The base loads its own attributes first; the doubling at the end of this method then
            // acts on the size held after this call.
            base.LoadFromXml(xel, defaultValue);

            // Each attribute below falls back to def's value when absent, so an unloaded default
            // ends up supplying the global spin control's settings.
            this.charCount = Common.GetXmlInt(xel, "digits", def.charCount);

            // Orientation: "vertical" gives Vertical, an empty or missing value (read with the
            // empty default) gives Horizontal, and any other text keeps def's direction. Example:
            // orientation="horizontal" matches no case, so the direction comes from def.
            string valueOrientation = Common.GetXmlString(xel, "orientation", "");
            switch (valueOrientation)
            {
                case "vertical":
                    this.direction = OsdDirection.Vertical; break;
                case "":
                    this.direction = OsdDirection.Horizontal; break;
                default:
                    this.direction = def.Direction; break;
            }

            // fontName keeps the name as read, and font resolves that same name through
            // Common.GetFontForName; both reads use the same attribute and fallback, so the two
            // agree.
            this.fontName = Common.GetXmlString(xel, "font", def.fontName);
            this.font = Common.GetFontForName(Common.GetXmlString(xel, "font", def.fontName));
            this.showMax = Common.GetXmlBool(xel, "showrange", def.showMax);
            this.textAlign = Common.GetXmlHAlign(xel, "align", def.TextAlign);
            this.textColor = Common.GetXmlColor(xel, "textcolor", def.TextColor);
            this.disabledTextColor = Common.GetXmlColor(xel, "disabledcolor", def.DisabledTextColor);
            this.selectedTextColor = Common.GetXmlColor(xel, "textselectedcolor", def.SelectedTextColor);

            // Subtype maps "int", "float" and "string" to the three types; anything else,
            // including a missing attribute, takes def's type.
            string valueSubtype = Common.GetXmlString(xel, "subtype", "");
            switch (valueSubtype)
            {
                case "int":
                    this.upDownType = OsdUpDownType.Integer; break;
                case "float":
                    this.upDownType = OsdUpDownType.Float; break;
                case "string":
                    this.upDownType = OsdUpDownType.AlphaNum;  break;
                default:
                    this.upDownType = def.UpDownType; break;
            }

            // Treats the size read from XML as one arrow's size and doubles it along the layout
            // direction, so the in-memory size covers both halves; Paint splits it again and
            // ToXmlLocal halves it before writing. Example: width 20, horizontal, becomes 40 here.
            if (direction == OsdDirection.Horizontal)
            {
                this.Width *= 2;
            }
            else
            {
                this.Height *= 2;
            }
        }

        // Loads the subcontrols from XML.
        // The defaultValue attribute contains the inherited values,
        // which may be used by descendants to provide falbacks.
        public override void LoadSubcontrols(
            XmlElement xel, OsdSubcontrol defaultValue)
        {
            // The base handles its own subcontrols first; this then looks only at
            // subcontrols/control children and routes each to the image whose description matches.
            base.LoadSubcontrols(xel, defaultValue);

            // Same fallback as in LoadFromXml; when the same defaultValue passed through
            // LoadFromXml first, its images already hold the global defaults.
            OsdSubSpinControl def 
                = defaultValue as OsdSubSpinControl != null
                ? defaultValue as OsdSubSpinControl : new OsdSubSpinControl();
            XmlNodeList nodeListSubcontrols
                = xel.SelectNodes("subcontrols/control");
            foreach (XmlNode nodeOsdImage in nodeListSubcontrols)
            {
                // Descriptions are lowercased before matching, so "ImgSpinUp" and "imgspinup" both
                // reach UpImage; elements with any other description are ignored.
                string valueDescription 
                    = Common.GetXmlString(
                        (XmlElement)nodeOsdImage, "description", "").ToLower();
                switch (valueDescription)
                {
                    case "imgspinup":
                        this.UpImage.LoadFromXml(
                            (XmlElement)nodeOsdImage, def.UpImage);
                        break;
                    case "imgspinupfocus":
                        this.UpFocusImage.LoadFromXml(
                            (XmlElement)nodeOsdImage, def.UpFocusImage);
                        break;
                    case "imgspindown":
                        this.DownImage.LoadFromXml(
                            (XmlElement)nodeOsdImage, def.DownImage);
                        break;
                    case "imgspindownfocus":
                        this.DownFocusImage.LoadFromXml(
                            (XmlElement)nodeOsdImage, def.DownFocusImage);
                        break;
                }
            }
            // Any image not loaded from a matching element copies def's image; when def is a fresh
            // instance, those copies come from newly constructed images.
            if (!UpImage.IsLoaded)
            {
                UpImage.UpdateFrom(def.UpImage);
            }
            if (!UpFocusImage.IsLoaded)
            {
                UpFocusImage.UpdateFrom(def.UpFocusImage);
            }
            if (!DownImage.IsLoaded)
            {
                DownImage.UpdateFrom(def.DownImage);
            }
            if (!DownFocusImage.IsLoaded)
            {
                DownFocusImage.UpdateFrom(def.DownFocusImage);
            }
        }

        // Creates an element that represents the control.
        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            // Defaults come from the base's defaultValue field, or a fresh instance when it is not
            // a spin control; every attribute below is compared against it.
            OsdSubSpinControl defaultValue 
                = this.defaultValue as OsdSubSpinControl != null
                ? this.defaultValue as OsdSubSpinControl : new OsdSubSpinControl();

            // Halves the size along the layout direction so the base sees one arrow's size, the
            // inverse of the doubling in LoadFromXml, then restores it after base.ToXmlLocal.
            // Example: a horizontal 40x12 control is passed on as 20x12 and is 40x12 again
            // afterwards.
            if (direction == OsdDirection.Horizontal)
            {
                this.size.Width /= 2;
            }
            else
            {
                this.size.Height /= 2;
            }

            base.ToXmlLocal(xel, references);

            if (direction == OsdDirection.Horizontal)
            {
                this.size.Width *= 2;
            }
            else
            {
                this.size.Height *= 2;
            }

            Common.AddXml(xel, "digits", charCount, defaultValue.charCount, references);

            // Orientation is written only when it differs from the default or references is set;
            // Horizontal is written as the empty string, which LoadFromXml maps back to
            // Horizontal, and Vertical as "vertical".
            if ((direction != defaultValue.Direction) || references)
            {
                switch (this.direction)
                {
                    case OsdDirection.Horizontal:
                        Common.AddXml(xel, "orientation", ""); break;
                    case OsdDirection.Vertical:
                        Common.AddXml(xel, "orientation", "vertical"); break;
                }
            }

            // The remaining attributes use the names LoadFromXml reads, each passed with its
            // default and the references flag.
            Common.AddXml(xel, "font", font, defaultValue.Font, references);
            Common.AddXml(xel, "showrange", showMax, defaultValue.showMax, references);
            Common.AddXml(xel, "align", textAlign, defaultValue.TextAlign, references);
            Common.AddXml(xel, "textcolor", textColor, defaultValue.TextColor, references);
            Common.AddXml(
                xel, "disabledcolor", disabledTextColor, defaultValue.DisabledTextColor, references);
            Common.AddXml(
                xel, "textselectedcolor", selectedTextColor, defaultValue.SelectedTextColor, references);
            // Subtype uses the same differ-or-references rule and writes "int", "float" or
            // "string", the three values LoadFromXml recognizes.
            if ((upDownType != defaultValue.UpDownType) || references)
            {
                switch (this.upDownType)
                {
                    case OsdUpDownType.Integer:
                        Common.AddXml(xel, "subtype", "int"); break;
                    case OsdUpDownType.Float:
                        Common.AddXml(xel, "subtype", "float"); break;
                    case OsdUpDownType.AlphaNum:
                        Common.AddXml(xel, "subtype", "string"); break;
                }
            }
        }

        // Creates an element that represents the subcontrols.
        protected override void SubcontrolsToXml(XmlElement xel, bool references)
        {
            // Writes the four arrow images in the order up, up focus, down, down focus.
            Common.AddSubcontrols(
                xel, references, UpImage, UpFocusImage, DownImage, DownFocusImage);
        }

        public override void TouchFonts()
        {
            base.TouchFonts();
            // After the base, passes this control's font to Common.GetNameForFont with true; the
            // returned name is not kept here.
            Common.GetNameForFont(this.font, true);
        }

        public override string ToString()
        {
            return "SubSpinControl {" + description + "}";
        }

        public void UpdateFrom(OsdSubSpinControl other)
        {
            // Copies fields directly, bypassing the setters, so no OnPropertyChanged is raised and
            // empty fonts or colours are copied without falling back to a default.
            base.UpdateFrom(other);
            charCount = other.charCount;
            direction = other.direction;
            fontName = other.fontName;
            font = other.font;
            showMax = other.showMax;
            textAlign = other.textAlign;
            textColor = other.textColor;
            disabledTextColor = other.disabledTextColor;
            selectedTextColor = other.selectedTextColor;
            upDownType = other.upDownType;

            // Images are updated in place, so the objects registered in the constructor remain the
            // ones this control holds.
            upImage.UpdateFrom(other.upImage);
            upFocusImage.UpdateFrom(other.upFocusImage);
            downImage.UpdateFrom(other.downImage);
            downFocusImage.UpdateFrom(other.downFocusImage);
        }
    }

    // A spin control representing the thumbnail panel.
    public class OsdThumbnailPanelSpinControl : OsdSubSpinControl
    {
        /// <summary>
        /// The subclass inherits all loading, saving and painting from OsdSubSpinControl; only its
        /// text representation differs.
        /// </summary>
        public override string ToString()
        {
            return "ThumbnailPanelSpinControl {" + description + "}";
        }
    }

    // Simple UI element with colors, size and appearance.
    public class OsdLabel : OsdControl
    {
        // The static default label.
        private static OsdLabel defaultLabel = new OsdLabel();

        // The static default label.
        public static OsdLabel DefaultLabel
        {
            // Shared by all labels: the setters, LoadFromXml and ToXmlLocal fall back to or
            // compare against its values, so changing it shifts what counts as default for every
            // label.
            get { return defaultLabel; }
        }

        // Color of the label text.
        protected OsdColor textColor;

        // Color of the disabled label text.
        protected OsdColor disabledTextColor;

        // Color of the selected label text.
        protected OsdColor selectedTextColor;

        // Name of the font used by the label.
        protected internal string fontName;

        // Actual font used by the label.
        protected OsdFont font;

        // Actual text of the label.
        protected string text;

        // Whether or not to draw a border around the label text.
        protected bool outline;

        // Color of the label text's border.
        protected OsdColor outlineColor;

        // Whether or not to display a shadow offset from the label text.
        protected bool shadow;

        // Color of the shadow.
        protected OsdColor shadowColor;

        // Shadow's offset along the two axes.
        protected Point shadowOffset;

        // Alignment of the text within the label.
        protected ContentAlignment textAlign;

        // Color of the label text.
        [Category("Darstellung")]
        [DisplayName("Textfarbe")]
        [Description("Die Textfarbe des Elements.")]
        public OsdColor TextColor
        {
            get { return textColor; }
            set
            {
                // An empty colour falls back to DefaultLabel's colour; on DefaultLabel itself that
                // is its own current value.
                textColor = !value.IsEmpty ? value : DefaultLabel.TextColor;
                OnPropertyChanged("TextColor");
            }
        }

        // Color of the disabled label text.
        [Category("Darstellung")]
        [DisplayName("Deaktivierte Textfarbe")]
        [Description("Die Textfarbe des deaktivierten Elements.")]
        public OsdColor DisabledTextColor
        {
            get { return disabledTextColor; }
            set
            {
                disabledTextColor = !value.IsEmpty 
                    ? value : DefaultLabel.DisabledTextColor;
                OnPropertyChanged("DisabledTextColor");
            }
        }

        // Color of the selected label text.
        [Category("Darstellung")]
        [DisplayName("Auswahltextfarbe")]
        [Description("Die Textfarbe des ausgewählten Elements.")]
        public OsdColor SelectedTextColor
        {
            get { return selectedTextColor; }
            set
            {
                selectedTextColor = !value.IsEmpty 
                    ? value : DefaultLabel.SelectedTextColor;
                OnPropertyChanged("SelectedTextColor");
            }
        }

        // Font used by the label.
        [Category("Darstellung")]
        [Description("Die Schriftart des Texts im Element.")]
        [DisplayName("Schriftart")]
        [DefaultValue(null)]
        public OsdFont Font
        {
            get { return font; }
            set
            {
                // Same empty-value fallback as the colours, taking DefaultLabel's font.
                font = !value.IsEmpty ? value : DefaultLabel.Font;
                OnPropertyChanged("Font");
            }
        }

        // Actual text of the label.
        [DisplayName("Text")]
        [Category("Darstellung")]
        [Description("Der im Element angezeigte Text.")]
        public string Text
        {
            get { return text; }
            set
            {
                // Stored without variable resolution; Paint resolves variables at draw time when
                // ResolveVariables is set, so the stored text keeps its unresolved form.
                text = value;
                OnPropertyChanged("Text");
            }
        }

        // Whether or not to draw a border around the label text.
        [Category("Darstellung")]
        [DisplayName("Rand")]
        [Description("Legt fest, ob der Text farblich umrandet dargestellt wird.")]
        [DefaultValue(false)]
        public bool Outline
        {
            get { return outline; }
            set
            {
                outline = value;
                OnPropertyChanged("Outline");
            }
        }

        // Color of the label text's border.
        [Category("Darstellung")]
        [DisplayName("Randfarbe")]
        [Description("Die Farbe der Textumrandung.")]
        public OsdColor OutlineColor
        {
            get { return outlineColor; }
            set
            {
                outlineColor = !value.IsEmpty ? value : DefaultLabel.OutlineColor;
                OnPropertyChanged("OutlineColor");
            }
        }

        // Whether or not to display a shadow offset from the label text.
        [Category("Darstellung")]
        [DisplayName("Schatten")]
        [Description("Legt fest, ob ein Schatten unter dem Text dargestellt wird.")]
        [DefaultValue(false)]
        public bool Shadow
        {
            get { return shadow; }
            set
            {
                shadow = value;
                OnPropertyChanged("Shadow");
            }
        }

        // Color of the shadow.
        [Category("Darstellung")]
        [DisplayName("Schattenfarbe")]
        [Description("Die Farbe des Schattens.")]
        public OsdColor ShadowColor
        {
            get { return shadowColor; }
            set
            {
                shadowColor = !value.IsEmpty ? value : DefaultLabel.ShadowColor;
                OnPropertyChanged("ShadowColor");
            }
        }

        // Shadow's offset along the two axes.
        [Category("Darstellung")]
        [DisplayName("Schattenversatz")]
        [Description("Die Position, um die der Schatten zum Text verschoben wird.")]
        [DefaultValue(typeof(Point), "0, 0")]
        public Point ShadowOffset
        {
            get { return shadowOffset; }
            set
            {
                shadowOffset = value;
                OnPropertyChanged("ShadowOffset");
            }
        }

        // Alignment of the text within the label.
        [Category("Layout")]
        [DisplayName("Textausrichtung")]
        [Description("Die Ausrichtung des Texts im Element.")]
        [DefaultValue(ContentAlignment.TopLeft)]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                OnPropertyChanged("TextAlign");
            }
        }

        // Renders the label.
        public override void Paint(Graphics g)
        {
            // draw a translucent border around the label
            if (ShowBorder)
            {
                // The border uses the text colour at alpha 100 of 255, and is one pixel smaller in
                // each direction because DrawRectangle strokes Width+1 by Height+1 pixels.
                // Example: a 100x20 label draws a 99x19 rectangle that spans pixels 0 to 99 across
                // and 0 to 19 down.
                using (Pen p = new Pen(Color.FromArgb(100, this.textColor)))
                {
                    g.DrawRectangle(
                        p, new Rectangle(this.location,
                        new Size(Width - 1, Height - 1)));
                }
            }

            string drawnText = text;

            // get (variable-)translated text, if necessary
            if (ResolveVariables)
            {
                // Variables are resolved through the shared connection instance on every paint;
                // the label's stored text is left unchanged.
                drawnText = DvbViewerConnection.Instance.ResolveVariables(drawnText);
            }

            Brush textBrush = new SolidBrush(textColor);

            Rectangle rect = new Rectangle(this.location, this.size);
            StringFormat format = new StringFormat();

            // Maps the nine ContentAlignment values to StringFormat: the column (Left, Center,
            // Right) sets Alignment to Near, Center or Far, and the row (Top, Middle, Bottom) sets
            // LineAlignment the same way. Example: BottomCenter gives Center horizontally and Far
            // vertically. Any other value keeps StringFormat's initial Near, Near.
            switch (textAlign)
            {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
            // No hotkey prefix, so an ampersand is drawn literally; overlong text ends in an
            // ellipsis, and LineLimit shows only lines that fit fully in the rectangle.
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.LineLimit;

            Font drawFont = font.GetFontOrDefault();
            // The previous rendering hint is saved here and restored after the last DrawString, so
            // the caller's Graphics keeps its setting.
            var prevHint = g.TextRenderingHint;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // Draw order sets the layering: shadow first, then outline, then the text, so each
            // later pass covers the earlier. The shadow is the same text moved by shadowOffset;
            // (2,2) draws it two pixels right and down.
            if (shadow)
            {
                Brush shadowBrush = new SolidBrush(shadowColor);
                Rectangle shadowOffsetRect = rect;
                shadowOffsetRect.Offset(shadowOffset);
                g.DrawString(drawnText, drawFont, shadowBrush, shadowOffsetRect, format);
                shadowBrush.Dispose();
            }
            if (outline)
            {
                Brush outlineBrush = new SolidBrush(outlineColor);
                // The outline draws the text nine times at every offset from -1 to 1 in x and y,
                // including (0,0), forming a one-pixel rim whose middle the final text pass
                // covers.
                for (int x = -1; x <= 1; x++)
                {
                    for (int y = -1; y <= 1; y++)
                    {
                        Rectangle outlineRect = rect;
                        outlineRect.Offset(x, y);
                        g.DrawString(
                            drawnText, drawFont, outlineBrush, outlineRect, format);
                    }
                }
                outlineBrush.Dispose();
            }

            g.DrawString(
                drawnText, drawFont, textBrush, rect, format);
            g.TextRenderingHint = prevHint;
            format.Dispose();
            drawFont.Dispose();
            textBrush.Dispose();
        }

        // Loads the attributes of the control from XML.
        public override void LoadFromXml(XmlElement xel, bool references)
        {
            // The base loads its own attributes first; every label attribute then falls back to
            // DefaultLabel when absent, not to a per-control default.
            base.LoadFromXml(xel, references);

            if (references)
            {
                outlineColor = OsdColor.Black;
                shadowColor = OsdColor.Black;
            }

            this.textColor = Common.GetXmlColor(
                xel, "textcolor", DefaultLabel.TextColor);
            this.disabledTextColor = 
                Common.GetXmlColor(xel, "disabledcolor", DefaultLabel.DisabledTextColor);
            this.selectedTextColor =
                Common.GetXmlColor(xel, "textselectedcolor", DefaultLabel.SelectedTextColor);
            // fontName keeps the name read, and font is resolved from that name, so the two stay
            // paired.
            this.fontName = Common.GetXmlString(xel, "font", DefaultLabel.fontName);
            this.font = Common.GetFontForName(this.fontName);
            this.text = Common.GetXmlString(xel, "label", DefaultLabel.Text);
            this.outline = Common.GetXmlBool(xel, "outline", DefaultLabel.Outline);
            this.outlineColor 
                = Common.GetXmlColor(xel, "outlinecolor", DefaultLabel.OutlineColor);
            this.shadow = Common.GetXmlBool(xel, "shadow", DefaultLabel.Shadow);
            // ToXmlLocal writes "Shadowcolor", which Common.ReadXmlFile lowercases in a file but
            // which Duplizieren reads as written.
            this.shadowColor = Common.GetXmlColor(xel, "shadowcolor|Shadowcolor", DefaultLabel.ShadowColor);
            // The shadow offset is read as two separate integers, shadowx and shadowy, each
            // falling back to DefaultLabel's coordinate.
            this.shadowOffset.X = Common.GetXmlInt(xel, "shadowx", DefaultLabel.ShadowOffset.X);
            this.shadowOffset.Y = Common.GetXmlInt(xel, "shadowy", DefaultLabel.ShadowOffset.Y);

            // Horizontal and vertical alignment come from two attributes, align and verticalalign,
            // which Common.GetXmlAlign combines into one ContentAlignment.
            this.textAlign = 
                Common.GetXmlAlign(
                    xel, "align", "verticalalign", DefaultLabel.TextAlign);
        }

        // Creates an element that represents the control.
        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            // Writes each attribute under the name LoadFromXml reads, comparing against
            // DefaultLabel and passing the references flag through to Common.AddXml.
            base.ToXmlLocal(xel, references);

            Common.AddXml(xel, "label", this.text, DefaultLabel.Text, references);
            Common.AddXml(xel, "font", font, DefaultLabel.Font, references);
            Common.AddXml(xel, "textcolor", textColor, DefaultLabel.TextColor, references);
            Common.AddXml(xel, "disabledcolor", this.disabledTextColor, DefaultLabel.DisabledTextColor, references);
            Common.AddXml(
                xel, "textselectedcolor", this.selectedTextColor, DefaultLabel.SelectedTextColor, references);
            Common.AddXml(xel, "outline", outline, DefaultLabel.Outline, references);
            Common.AddXml(xel, "outlinecolor", this.outlineColor, DefaultLabel.OutlineColor, references);
            Common.AddXml(xel, "shadow", shadow, DefaultLabel.Shadow, references);
            Common.AddXml(xel, "Shadowcolor", this.shadowColor, DefaultLabel.ShadowColor, references);
            Common.AddXml(xel, "shadowx", this.shadowOffset.X, DefaultLabel.ShadowOffset.X, references);
            Common.AddXml(xel, "shadowy", this.shadowOffset.Y, DefaultLabel.ShadowOffset.Y, references);

            // Alignment is written as the two attributes align and verticalalign, mirroring
            // GetXmlAlign in LoadFromXml.
            Common.AddXml(
                xel, "align", "verticalalign", 
                this.textAlign, DefaultLabel.TextAlign, references);
        }

        public override void TouchFonts()
        {
            base.TouchFonts();
            // Like the spin control, passes the label's font to Common.GetNameForFont with true
            // after the base call.
            Common.GetNameForFont(this.font, true);
        }

        public void UpdateFrom(OsdLabel other)
        {
            // Copies every instance field declared in OsdLabel directly, bypassing the setters, so
            // no change notifications are raised and empty colours or fonts are copied as they are
            // rather than replaced by DefaultLabel's.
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

        public override string ToString()
        {
            // Shows the raw, unresolved text followed by the description in braces.
            return "Label: " + text + " {" + description + "}";
        }
    }
}
