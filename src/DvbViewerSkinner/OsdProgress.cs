/*
 * Models a progress-bar OSD element made of five subcontrols (background, left, middle and right
 * images, and a label), plus explicit up/down/left/right navigation IDs and a text string. Loading
 * from XML first reads the element's own attributes, then LoadSubcontrols matches child controls
 * by description and fills any that were not loaded from the shared DefaultProgress instance.
 * Paint recomputes the layout of the images every time it runs, paints them side by side, then
 * draws the label and the resolved text on top. Saving mirrors loading through ToXmlLocal and
 * SubcontrolsToXml.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace DvbViewerSkinner
{
    public class OsdProgress : OsdControl, INavigatableOsdControl
    {
        /// <summary>
        /// A single template instance, created when the class is initialised, that supplies
        /// fallback text and subcontrol settings for loading, saving and filling in missing
        /// subcontrols.
        /// </summary>
        private static OsdProgress _default = new OsdProgress();

        public static OsdProgress DefaultProgress
        {
            get { return _default; }
        }

        /// <summary>
        /// Navigation target IDs are read from XML with 0 as the fallback when the attribute is
        /// absent, matching the DefaultValue attribute.
        /// </summary>
        protected int controlUp;

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Hoch"), Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
        public int ControlUp
        {
            get { return controlUp; }
            // Each setter here raises OnPropertyChanged with the property's own name after storing
            // the value.
            set { controlUp = value; OnPropertyChanged("ControlUp"); }
        }

        protected int controlDown;

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Runter"), Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
        public int ControlDown
        {
            get { return controlDown; }
            set { controlDown = value; OnPropertyChanged("ControlDown"); }
        }

        protected int controlLeft;

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Links"), Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
        public int ControlLeft
        {
            get { return controlLeft; }
            set { controlLeft = value; OnPropertyChanged("ControlLeft"); }
        }

        protected int controlRight;

        [DefaultValue(0)]
        [Category("Navigation"), DisplayName("Rechts"), Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
        public int ControlRight
        {
            get { return controlRight; }
            set { controlRight = value; OnPropertyChanged("ControlRight"); }
        }


        /// <summary>
        /// Paint draws this string centred in white over the control, after optional variable
        /// resolution; in XML it is stored in the "label" attribute, separately from the Label
        /// subcontrol.
        /// </summary>
        protected string text;

        [Category("Darstellung")]
        [DisplayName("Text"), Description("(TODO: Bedeutung unklar, jedenfalls nicht der angezeigte Text)")]
        public string Text
        {
            get { return text; }
            set { text = value; OnPropertyChanged("Text"); }
        }

        protected OsdProgressImage backgroundImage = new OsdProgressImage();

        [Category("Unterelemente"), DisplayName("Hintergrundbild"), Description("Das Bild, das im Hintergrund des Elements angezeigt wird.")]
        public OsdProgressImage BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; OnPropertyChanged("BackgroundImage"); }
        }

        protected OsdProgressImage leftImage = new OsdProgressImage();

        [Category("Unterelemente"), DisplayName("Linker Rand"), Description("Das Bild, das am linken Ende des Fortschrittsbalkens angezeigt wird.")]
        public OsdProgressImage LeftImage
        {
            get { return leftImage; }
            set { leftImage = value; OnPropertyChanged("LeftImage"); }
        }

        protected OsdProgressImage middleImage = new OsdProgressImage();

        [Category("Unterelemente"), DisplayName("Mittleres Bild"), Description("Das Bild, das im mittleren Bereich des Fortschrittsbalkens angezeigt wird.")]
        public OsdProgressImage MiddleImage
        {
            get { return middleImage; }
            set { middleImage = value; OnPropertyChanged("MiddleImage"); }
        }

        protected OsdProgressImage rightImage = new OsdProgressImage();

        [Category("Unterelemente"), DisplayName("Rechter Rand"), Description("Das Bild, das am rechten Ende des Fortschrittsbalkens angezeigt wird.")]
        public OsdProgressImage RightImage
        {
            get { return rightImage; }
            set { rightImage = value; OnPropertyChanged("RightImage"); }
        }

        /// <summary>
        /// The label subcontrol is separate from the text field above; Paint draws both, the label
        /// first and then the text.
        /// </summary>
        protected OsdProgressLabel label = new OsdProgressLabel();

        [Category("Unterelemente"), DisplayName("")]
        [Description("Der Text, der im Element angezeigt wird.")]
        public OsdProgressLabel Label
        {
            get { return label; }
            set { label = value; OnPropertyChanged("Label"); }
        }


        /// <summary>
        /// Registers the five subcontrols under fixed names in the order they are painted; the
        /// instances created by the field initialisers are the ones registered.
        /// </summary>
        public OsdProgress()
            : base()
        {
            AddSubcontrol(BackgroundImage, "BackgroundImage");
            AddSubcontrol(LeftImage, "LeftImage");
            AddSubcontrol(MiddleImage, "MiddleImage");
            AddSubcontrol(RightImage, "RightImage");
            AddSubcontrol(Label, "Label");
        }

        #region OsdControl

        public override void Paint(Graphics g)
        {
            // Layout is recomputed on every paint, so positions and heights set elsewhere are
            // overwritten; only the left and right image widths survive and drive the layout.
            BackgroundImage.Location = new Point();
            BackgroundImage.Size = Size;
            BackgroundImage.Paint(g, Rectangle);

            LeftImage.Location = new Point();
            LeftImage.Size = new Size(LeftImage.Width, Height);
            LeftImage.Paint(g, Rectangle);

            // The right image gets its height now, but its position only after the middle image
            // has been placed.
            RightImage.Size = new Size(RightImage.Width, Height);

            MiddleImage.Location = new Point(LeftImage.Width, 0);
            // Middle width is 40 percent of the control width minus both edge widths, floored at
            // 0; e.g. Width 200 with edges of 10 each gives round(80) - 10 - 10 = 60, placed at x
            // = 10.
            MiddleImage.Size = new Size(Math.Max(0, (int)Math.Round(Width * 0.4) - LeftImage.Width - RightImage.Width), Height);
            MiddleImage.Paint(g, Rectangle);

            // The right edge starts one pixel past the middle image's Right, so it follows the
            // middle image however narrow that is.
            RightImage.Location = new Point(MiddleImage.Right + 1, 0);
            RightImage.Paint(g, Rectangle);

            Label.Location = new Point(0, 0);
            Label.Size = Size;
            Label.Paint(g, Rectangle);

            // The raw text is used unless ResolveVariables is set, in which case the DVBViewer
            // connection substitutes its variables first.
            string txt = this.text;
            if (ResolveVariables)
            {
                txt = DvbViewerConnection.Instance.ResolveVariables(txt);
            }

            Brush brush = new SolidBrush(Color.White);
            // The text is laid out in a rectangle built from the control's own Location and Size.
            Rectangle rect = new Rectangle(this.Location, this.Size);

            // Centred horizontally and vertically, ampersands shown literally, only whole lines
            // shown, and overlong text cut with an ellipsis.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;
            Font font = SystemFonts.MessageBoxFont;
            // The current rendering hint is saved and restored after drawing, so later painting on
            // the same Graphics keeps its own setting.
            TextRenderingHint trh = g.TextRenderingHint;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            g.DrawString(txt, font, brush, rect, sf);
            g.TextRenderingHint = trh;
            sf.Dispose();
            font.Dispose();
            brush.Dispose();
        }

        public override void LoadFromXml(XmlElement xel, bool references)
        {
            // Base attributes load first; navigation IDs fall back to 0 and the text to the
            // default progress's text when their attributes are absent.
            base.LoadFromXml(xel, references);

            controlUp = Common.GetXmlInt(xel, "up", 0);
            controlDown = Common.GetXmlInt(xel, "down", 0);
            controlLeft = Common.GetXmlInt(xel, "left", 0);
            controlRight = Common.GetXmlInt(xel, "right", 0);
            text = Common.GetXmlString(xel, "label", OsdProgress.DefaultProgress.Text);
        }

        public override void LoadSubcontrols(XmlElement xel, bool references)
        {
            base.LoadSubcontrols(xel, references);

            // Each child under subcontrols/control is matched by its description attribute in
            // lower case, so "Mid" and "mid" both reach the middle image; unknown descriptions are
            // ignored, and each match is loaded with the default progress's corresponding
            // subcontrol passed along.
            foreach (XmlNode xn in xel.SelectNodes("subcontrols/control"))
            {
                switch (Common.GetXmlString((XmlElement)xn, "description", "").ToLower())
                {
                    case "background":
                        BackgroundImage.LoadFromXml((XmlElement)xn, OsdProgress.DefaultProgress.BackgroundImage);
                        break;

                    case "left":
                        LeftImage.LoadFromXml((XmlElement)xn, OsdProgress.DefaultProgress.LeftImage);
                        break;

                    case "mid":
                        MiddleImage.LoadFromXml((XmlElement)xn, OsdProgress.DefaultProgress.MiddleImage);
                        break;

                    case "right":
                        RightImage.LoadFromXml((XmlElement)xn, OsdProgress.DefaultProgress.RightImage);
                        break;

                    case "label":
                        Label.LoadFromXml((XmlElement)xn, OsdProgress.DefaultProgress.Label);
                        break;
                }
            }

            // Any subcontrol whose IsLoaded is still false after the loop takes the default
            // progress's settings through UpdateFrom.
            if (!BackgroundImage.IsLoaded)
            {
                BackgroundImage.UpdateFrom(OsdProgress.DefaultProgress.BackgroundImage);
            }
            if (!LeftImage.IsLoaded)
            {
                LeftImage.UpdateFrom(OsdProgress.DefaultProgress.LeftImage);
            }
            if (!MiddleImage.IsLoaded)
            {
                MiddleImage.UpdateFrom(OsdProgress.DefaultProgress.MiddleImage);
            }
            if (!RightImage.IsLoaded)
            {
                RightImage.UpdateFrom(OsdProgress.DefaultProgress.RightImage);
            }
            if (!Label.IsLoaded)
            {
                Label.UpdateFrom(OsdProgress.DefaultProgress.Label);
            }
        }

        #endregion

        #region Save

        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            base.ToXmlLocal(xel, references);

            // Navigation IDs are always written; the text is passed together with the default
            // progress's text and the references flag.
            Common.AddXml(xel, "up", controlUp);
            Common.AddXml(xel, "down", controlDown);
            Common.AddXml(xel, "left", controlLeft);
            Common.AddXml(xel, "right", controlRight);
            Common.AddXml(xel, "label", text, OsdProgress.DefaultProgress.text, references);
        }

        protected override void SubcontrolsToXml(XmlElement xel, bool references)
        {
            // This writes the right image before the middle one, unlike the constructor's order;
            // LoadSubcontrols matches children by description rather than position.
            Common.AddSubcontrols(xel, references,
                BackgroundImage,
                LeftImage,
                RightImage,
                MiddleImage,
                Label);
        }

        #endregion

        /// <summary>
        /// Copies the text and each subcontrol's settings into the existing subcontrol objects
        /// instead of replacing them, so the instances registered in the constructor stay in place.
        /// </summary>
        public void UpdateFrom(OsdProgress other)
        {
            base.UpdateFrom(other);

            this.text = other.text;
            this.backgroundImage.UpdateFrom(other.backgroundImage);
            this.leftImage.UpdateFrom(other.leftImage);
            this.rightImage.UpdateFrom(other.rightImage);
            this.middleImage.UpdateFrom(other.middleImage);
            this.label.UpdateFrom(other.label);
        }

        public override string ToString()
        {
            // E.g. text "abc" with description "x" gives "Progress: abc {x}".
            return "Progress: " + text + " {" + description + "}";
        }
    }
}
