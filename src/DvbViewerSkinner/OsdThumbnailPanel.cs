/*
 * Models a navigable thumbnail grid on the OSD with font, text colours, zoom and two sets of
 * item/texture/thumbnail geometry, plus three sub-controls: normal item background, selected item
 * background and a spin control. A static default panel supplies fallbacks for empty property
 * values, missing XML attributes and unloaded sub-controls, and its values are passed alongside
 * each value when saving. LoadFromXml and ToXmlLocal share the same attribute names so a skin
 * round-trips, and LoadSubcontrols matches child controls by their description. Paint draws a
 * fixed preview grid with one highlighted cell and the spin control on top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace DvbViewerSkinner
{
    public class OsdThumbnailPanel : OsdControl, INavigatableOsdControl
    {
        /// <summary>
        /// The sub-control objects are created here so the constructor can register them;
        /// UpdateFrom later copies into these same instances instead of replacing them.
        /// </summary>
        protected OsdThumbnailPanelImage itemImage = new OsdThumbnailPanelImage();
        protected OsdThumbnailPanelImage selectedItemImage = new OsdThumbnailPanelImage();
        protected OsdThumbnailPanelSpinControl spinControl = new OsdThumbnailPanelSpinControl();

        /// <summary>
        /// IDs of the controls reached when navigating up, left or right; 0 is the default when the
        /// XML has no attribute.
        /// </summary>
        protected int controlUp;
        protected int controlLeft;
        protected int controlRight;
        /// <summary>
        /// The raw font name read from XML; font holds the OsdFont resolved from it, and both are
        /// copied together by UpdateFrom.
        /// </summary>
        protected string fontName;
        protected OsdFont font;
        protected OsdColor textColor;
        protected OsdColor selectedTextColor;
        protected bool textVisible;
        /// <summary>
        /// Enlargement of the selected item follows f(n) = 1 + 1/n, so the default 8 gives 1.125.
        /// </summary>
        protected int zoomFactor = 8;
        /// <summary>
        /// Small ("low") and large ("big") views each keep an item size, a background texture size,
        /// a thumbnail offset and a thumbnail size, stored in XML as separate width/height or x/y
        /// attributes.
        /// </summary>
        protected Size smallItemSize;
        protected Size smallImageSize;
        protected Point smallThumbOffset;
        protected Size smallThumbSize;
        protected Size largeItemSize;
        protected Size largeImageSize;
        protected Point largeThumbOffset;
        protected Size largeThumbSize;

        #region Default OSD control

        /// <summary>
        /// Built with the plain field initialisers and used everywhere as the source of fallback
        /// and comparison values, so changing it changes every panel's defaults.
        /// </summary>
        private static OsdThumbnailPanel defaultThumbnailPanel = new OsdThumbnailPanel();
        public static OsdThumbnailPanel DefaultThumbnailPanel { get { return defaultThumbnailPanel; } }

        #endregion

        #region Properties

        /// <summary>
        /// The navigation setters store the ID unchecked and raise a change notice named after the
        /// property.
        /// </summary>
        [Category("Navigation")]
        [DisplayName("Hoch")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
        [DefaultValue(0)]
        public int ControlUp
        {
            get { return controlUp; }
            set
            {
                controlUp = value;
                OnPropertyChanged("ControlUp");
            }
        }

        /// <summary>
        /// Hidden from the grid; the getter returns int.MinValue and the setter stores nothing, so
        /// no downward target exists, and neither loading nor saving touches a "down" attribute.
        /// </summary>
        [Browsable(false)]
        public int ControlDown
        {
            get { return int.MinValue; }
            set { }
        }

        [Category("Navigation")]
        [DisplayName("Links")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
        [DefaultValue(0)]
        public int ControlLeft
        {
            get { return controlLeft; }
            set
            {
                controlLeft = value;
                OnPropertyChanged("ControlLeft");
            }
        }

        [Category("Navigation")]
        [DisplayName("Rechts")]
        [Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
        [DefaultValue(0)]
        public int ControlRight
        {
            get { return controlRight; }
            set
            {
                controlRight = value;
                OnPropertyChanged("ControlRight");
            }
        }

        [Category("Darstellung")]
        [DisplayName("Schriftart")]
        [Description("Die Schriftart des Texts im Element.")]
        [DefaultValue(null)]
        public OsdFont Font
        {
            get { return font; }
            set
            {
                // An empty font falls back to the default panel's font instead of being stored.
                font = !value.IsEmpty ? value : OsdThumbnailPanel.defaultThumbnailPanel.Font;
                OnPropertyChanged("Font");
            }
        }

        [Category("Darstellung")]
        [DisplayName("Textfarbe")]
        [Description("Die Textfarbe der Listeneinträge.")]
        public OsdColor TextColor
        {
            get { return textColor; }
            set
            {
                // As with the font, an empty colour is replaced by the default panel's colour;
                // SelectedTextColor follows the same rule.
                textColor = !value.IsEmpty ? value : OsdThumbnailPanel.defaultThumbnailPanel.TextColor;
                OnPropertyChanged("TextColor");
            }
        }

        [Category("Darstellung")]
        [DisplayName("Auswahltextfarbe")]
        [Description("Die Textfarbe des ausgewählten Listeneintrags.")]
        public OsdColor SelectedTextColor
        {
            get { return selectedTextColor; }
            set
            {
                selectedTextColor = !value.IsEmpty ? value : OsdThumbnailPanel.defaultThumbnailPanel.SelectedTextColor;
                OnPropertyChanged("SelectedTextColor");
            }
        }

        [Category("Darstellung")]
        [DisplayName("Text anzeigen")]
        [Description("Legt fest, ob in den Symbolansichten der Text angezeigt wird.")]
        [DefaultValue(true)]
        public bool TextVisible
        {
            // Persisted inverted as the "hidetext" attribute, so this flag is the negation of what
            // the XML holds.
            get { return textVisible; }
            set
            {
                textVisible = value;
                OnPropertyChanged("TextVisible");
            }
        }

        [Category("Darstellung")]
        [DisplayName("Zoomfaktor")]
        [Description("Der Faktor, um den der ausgewählte Listeneintrag vergrößert angezeigt wird. f(n) = 1 + 1/n")]
        [DefaultValue(8)]
        public int ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                // 0 is replaced by the default panel's value, because n = 0 in 1 + 1/n has no
                // meaning.
                zoomFactor = value != 0 ? value : OsdThumbnailPanel.defaultThumbnailPanel.ZoomFactor;
                OnPropertyChanged("ZoomFactor");
            }
        }

        [Category("Layout")]
        [DisplayName("Kleine Symbole, Eintraggröße")]
        [Description("Die Größe eines Listeneintrags in der Ansicht „kleine Symbole“.")]
        public Size SmallItemSize
        {
            get { return smallItemSize; }
            set
            {
                // Layout sizes and offsets are stored as given with no range check; Paint only
                // draws the grid when both small item dimensions are positive.
                smallItemSize = value;
                OnPropertyChanged("SmallItemSize");
            }
        }

        [Category("Layout")]
        [DisplayName("Kleine Symbole, Bildgröße")]
        [Description("Die Größe des Button-Hintergrundbilds in der Ansicht „kleine Symbole“.")]
        public Size SmallImageSize
        {
            get { return smallImageSize; }
            set
            {
                smallImageSize = value;
                OnPropertyChanged("SmallImageSize");
            }
        }

        [Category("Layout")]
        [DisplayName("Kleine Symbole, Bildoffset")]
        [Description("Der Offset des Thumbnail-Bilds in der Ansicht „kleine Symbole“.")]
        public Point SmallThumbOffset
        {
            get { return smallThumbOffset; }
            set
            {
                smallThumbOffset = value;
                OnPropertyChanged("SmallThumbOffset");
            }
        }

        [Category("Layout")]
        [DisplayName("Kleine Symbole, Bildgröße")]
        [Description("Die Größe des Thumbnail-Bilds in der Ansicht „kleine Symbole“.")]
        public Size SmallThumbSize
        {
            get { return smallThumbSize; }
            set
            {
                smallThumbSize = value;
                OnPropertyChanged("SmallThumbSize");
            }
        }

        [Category("Layout")]
        [DisplayName("Große Symbole, Eintraggröße")]
        [Description("Die Größe eines Listeneintrags in der Ansicht „große Symbole“.")]
        public Size LargeItemSize
        {
            get { return largeItemSize; }
            set
            {
                largeItemSize = value;
                OnPropertyChanged("LargeItemSize");
            }
        }

        [Category("Layout")]
        [DisplayName("Große Symbole, Bildgröße")]
        [Description("Die Größe des Button-Hintergrundbilds in der Ansicht „große Symbole“.")]
        public Size LargeImageSize
        {
            get { return largeImageSize; }
            set
            {
                largeImageSize = value;
                OnPropertyChanged("LargeImageSize");
            }
        }

        [Category("Layout")]
        [DisplayName("Große Symbole, Bildoffset")]
        [Description("Der Offset des Thumbnail-Bilds in der Ansicht „große Symbole“.")]
        public Point LargeThumbOffset
        {
            get { return largeThumbOffset; }
            set
            {
                largeThumbOffset = value;
                OnPropertyChanged("LargeThumbOffset");
            }
        }

        [Category("Layout")]
        [DisplayName("Große Symbole, Bildgröße")]
        [Description("Die Größe des Thumbnail-Bilds in der Ansicht „große Symbole“.")]
        public Size LargeThumbSize
        {
            get { return largeThumbSize; }
            set
            {
                largeThumbSize = value;
                OnPropertyChanged("LargeThumbSize");
            }
        }

        [Category("Unterelemente")]
        [DisplayName("Bild Eintragshintergrund")]
        [Description("Das Bild, das im Hintergrund eines nicht ausgewählten Eintrags angezeigt wird.")]
        public OsdThumbnailPanelImage ItemImage
        {
            get { return itemImage; }
            set 
            { 
                itemImage = value;
                OnPropertyChanged("ItemImage");
            }
        }

        [Category("Unterelemente")]
        [DisplayName("Bild ausgewählter Eintragshintergrund")]
        [Description("Das Bild, das im Hintergrund des ausgewählten Eintrags angezeigt wird.")]
        public OsdThumbnailPanelImage SelectedItemImage
        {
            get { return selectedItemImage; }
            set
            {
                selectedItemImage = value;
                OnPropertyChanged("SelectedItemImage");
            }
        }

        [Category("Unterelemente")]
        [DisplayName("Seitensprungsteuerung")]
        [Description("")]
        public OsdThumbnailPanelSpinControl SpinControl
        {
            get { return spinControl; }
            set
            {
                spinControl = value;
                OnPropertyChanged("SpinControl");
            }
        }


        #endregion

        // Constructor     
        public OsdThumbnailPanel()
        {
            // Registers the three sub-controls under fixed names; field initialisers run before
            // this body, so the getters return the instances created above.
            AddSubcontrol(ItemImage, "ItemImage");
            AddSubcontrol(SelectedItemImage, "SelectedItemImage");
            AddSubcontrol(SpinControl, "SpinControl");
        }

        // Paint method
        public override void Paint(Graphics g)
        {
            // The border is drawn in the text colour at alpha 100 out of 255, so it shows as a
            // faint outline.
            if (ShowBorder)
            {
                using (Pen pen = new Pen(Color.FromArgb(100, (Color)this.textColor)))
                {
                    // Width and height are reduced by 1 so the right and bottom edges fall inside
                    // the control rather than one pixel outside.
                    g.DrawRectangle(pen, new Rectangle(location, new Size(Width - 1, Height - 1)));
                }
            }

            // Without positive small item dimensions the loops below would step by zero or less
            // and never end, so the grid is skipped.
            if (smallItemSize.Width > 0 && smallItemSize.Height > 0)
            {
                // Both backgrounds get the origin and the small texture size once before the
                // loops; each cell's position comes only from the offset rectangle passed to
                // Paint.
                ItemImage.Location = new Point(0, 0);
                ItemImage.Size = smallImageSize;
                SelectedItemImage.Location = new Point(0, 0);
                SelectedItemImage.Size = smallImageSize;

                // Rows start while top is below Height minus one item height, capped at six rows;
                // e.g. item height 80 and Height 600 give tops 0, 80, ... 400.
                for (int top = 0; top < Height - smallItemSize.Height && top < smallItemSize.Height * 6; top += smallItemSize.Height)
                {
                    // Columns likewise start only while left is below Width minus one item width;
                    // item width 100 and Width 650 give lefts 0 to 500, six columns.
                    for (int left = 0; left < Width - smallItemSize.Width; left += smallItemSize.Width)
                    {
                        // In the sixth row (top = 5 × item height) drawing stops after the column
                        // at left = 5 × item width, so that row has at most six cells.
                        if (top == smallItemSize.Height * 5 && left > smallItemSize.Width * 5)
                        {
                            break;
                        }
                        else
                        {
                            // Each cell is the panel rectangle shifted by the cell's offset,
                            // keeping the panel's own size.
                            Rectangle rect = this.Rectangle;
                            rect.Offset(left, top);
                            // The cell in the third column of the second row is drawn with the
                            // selected background as a preview of the focused item.
                            if (left == smallItemSize.Width * 2 && top == smallItemSize.Height)
                                SelectedItemImage.Paint(g, rect);
                            else
                                ItemImage.Paint(g, rect);
                        }
                    }
                }
            }
            // Painted last with the whole panel rectangle so it sits above the grid.
            SpinControl.Paint(g, this.Rectangle);
        }

        // Load the specific OSD properties for this class from XmlNode.
        public override void LoadFromXml(XmlElement xel, bool references)
        {
            // Base properties are loaded first; the fields below are then written directly, so no
            // property-change notices are raised during loading.
            base.LoadFromXml(xel, references);

            // Properties
            this.controlUp = Common.GetXmlInt(xel, "up", 0);
            this.controlLeft = Common.GetXmlInt(xel, "left", 0);
            this.controlRight = Common.GetXmlInt(xel, "right", 0);
            // Only the name is read from XML, defaulting to the default panel's name, and then
            // resolved to a font object.
            this.fontName = Common.GetXmlString(xel, "font", OsdThumbnailPanel.defaultThumbnailPanel.fontName);
            this.font = Common.GetFontForName(this.fontName);
            this.textColor = Common.GetXmlColor(xel, "textcolor", OsdThumbnailPanel.defaultThumbnailPanel.TextColor);
            this.selectedTextColor = Common.GetXmlColor(xel, "selectedcolor", OsdThumbnailPanel.defaultThumbnailPanel.SelectedTextColor);
            // The XML stores "hidetext", so both the read value and its default are negated;
            // hidetext="true" yields textVisible false, and a missing attribute keeps the default
            // panel's visibility.
            this.textVisible = !Common.GetXmlBool(xel, "hidetext", !OsdThumbnailPanel.defaultThumbnailPanel.TextVisible);
            // This read bypasses the ZoomFactor setter, so a stored 0 is kept instead of being
            // replaced by the default.
            this.zoomFactor = Common.GetXmlInt(xel, "zoomfactor", OsdThumbnailPanel.defaultThumbnailPanel.ZoomFactor);
            // Each struct component is read as its own attribute with the matching component of
            // the default panel as fallback, so a skin can override just one dimension.
            this.smallItemSize.Width = Common.GetXmlInt(xel, "itemwidthlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallItemSize.Width);
            this.smallItemSize.Height = Common.GetXmlInt(xel, "itemheightlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallItemSize.Height);
            this.smallImageSize.Width = Common.GetXmlInt(xel, "texturewidthlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallImageSize.Width);
            this.smallImageSize.Height = Common.GetXmlInt(xel, "textureheightlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallImageSize.Height);
            this.smallThumbOffset.X = Common.GetXmlInt(xel, "thumbxposlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbOffset.X);
            this.smallThumbOffset.Y = Common.GetXmlInt(xel, "thumbyposlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbOffset.Y);
            this.smallThumbSize.Width = Common.GetXmlInt(xel, "thumbwidthlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbSize.Width);
            this.smallThumbSize.Height = Common.GetXmlInt(xel, "thumbheightlow", OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbSize.Height);
            this.largeItemSize.Width = Common.GetXmlInt(xel, "itemwidthbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeItemSize.Width);
            this.largeItemSize.Height = Common.GetXmlInt(xel, "itemheightbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeItemSize.Height);
            this.largeImageSize.Width = Common.GetXmlInt(xel, "texturewidthbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeImageSize.Width);
            this.largeImageSize.Height = Common.GetXmlInt(xel, "textureheightbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeImageSize.Height);
            this.largeThumbOffset.X = Common.GetXmlInt(xel, "thumbxposbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbOffset.X);
            this.largeThumbOffset.Y = Common.GetXmlInt(xel, "thumbyposbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbOffset.Y);
            this.largeThumbSize.Width = Common.GetXmlInt(xel, "thumbwidthbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbSize.Width);
            this.largeThumbSize.Height = Common.GetXmlInt(xel, "thumbheightbig", OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbSize.Height);
        }

        public override void LoadSubcontrols(XmlElement xel, bool references)
        {
            // Base sub-controls are loaded before this class's three are matched.
            base.LoadSubcontrols(xel, references);
            // Subcontrols
            foreach (XmlNode xnode in xel.SelectNodes("subcontrols/control"))
            {
                XmlElement xchild = (XmlElement) xnode;
                switch (Common.GetXmlString(xchild, "description", "").ToLower())
                {
                    case "imgfolder":
                        // A second element with the same description is loaded into the same
                        // sub-control again.
                        ItemImage.LoadFromXml(xchild, OsdThumbnailPanel.defaultThumbnailPanel.ItemImage);
                        break;
                    case "imgfolderfocus":
                        SelectedItemImage.LoadFromXml(xchild, OsdThumbnailPanel.defaultThumbnailPanel.SelectedItemImage);
                        break;
                    case "updown":
                        SpinControl.LoadFromXml(xchild, OsdThumbnailPanel.defaultThumbnailPanel.SpinControl);
                        break;
                }
            }

            // Make sure all subcontrol references are loaded
            if (!ItemImage.IsLoaded)
            {
                ItemImage.UpdateFrom(OsdThumbnailPanel.defaultThumbnailPanel.ItemImage);
            }
            if (!SelectedItemImage.IsLoaded)
            {
                SelectedItemImage.UpdateFrom(OsdThumbnailPanel.defaultThumbnailPanel.SelectedItemImage);
            }
            if (!SpinControl.IsLoaded)
            {
                SpinControl.UpdateFrom(OsdThumbnailPanel.defaultThumbnailPanel.SpinControl);
            }
        }

        // Save the specific OSD properties for this class to XmlNode.
        protected override void ToXmlLocal(XmlElement xel, bool references)
        {
            // Base properties are written first, mirroring the order in LoadFromXml.
            base.ToXmlLocal(xel, references);

            // Properties
            Common.AddXml(xel, "up", controlUp);
            Common.AddXml(xel, "left", controlLeft);
            Common.AddXml(xel, "right", controlRight);
            // Each remaining value is passed with the default panel's value and the references
            // flag; the attribute names must stay equal to those read in LoadFromXml for a skin to
            // round-trip.
            Common.AddXml(xel, "font", this.font, OsdThumbnailPanel.defaultThumbnailPanel.Font, references);
            Common.AddXml(xel, "textcolor", this.textColor, OsdThumbnailPanel.defaultThumbnailPanel.TextColor, references);
            Common.AddXml(xel, "selectedcolor", this.selectedTextColor, OsdThumbnailPanel.defaultThumbnailPanel.SelectedTextColor, references);
            // Saved inverted, matching the negation applied when loading.
            Common.AddXml(xel, "hidetext", !this.textVisible, !OsdThumbnailPanel.defaultThumbnailPanel.TextVisible, references);
            Common.AddXml(xel, "zoomfactor", this.zoomFactor, OsdThumbnailPanel.defaultThumbnailPanel.ZoomFactor, references);
            Common.AddXml(xel, "itemwidthlow", this.smallItemSize.Width, OsdThumbnailPanel.defaultThumbnailPanel.SmallItemSize.Width, references);
            Common.AddXml(xel, "itemheightlow", this.smallItemSize.Height, OsdThumbnailPanel.defaultThumbnailPanel.SmallItemSize.Height, references);
            Common.AddXml(xel, "texturewidthlow", this.smallImageSize.Width, OsdThumbnailPanel.defaultThumbnailPanel.SmallImageSize.Width, references);
            Common.AddXml(xel, "textureheightlow", this.smallImageSize.Height, OsdThumbnailPanel.defaultThumbnailPanel.SmallImageSize.Height, references);
            Common.AddXml(xel, "thumbxposlow", this.smallThumbOffset.X, OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbOffset.X, references);
            Common.AddXml(xel, "thumbyposlow", this.smallThumbOffset.Y, OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbOffset.Y, references);
            Common.AddXml(xel, "thumbwidthlow", this.smallThumbSize.Width, OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbSize.Width, references);
            Common.AddXml(xel, "thumbheightlow", this.smallThumbSize.Height, OsdThumbnailPanel.defaultThumbnailPanel.SmallThumbSize.Height, references);
            Common.AddXml(xel, "itemwidthbig", this.largeItemSize.Width, OsdThumbnailPanel.defaultThumbnailPanel.LargeItemSize.Width, references);
            Common.AddXml(xel, "itemheightbig", this.largeItemSize.Height, OsdThumbnailPanel.defaultThumbnailPanel.LargeItemSize.Height, references);
            Common.AddXml(xel, "texturewidthbig", this.largeImageSize.Width, OsdThumbnailPanel.defaultThumbnailPanel.LargeImageSize.Width, references);
            Common.AddXml(xel, "textureheightbig", this.largeImageSize.Height, OsdThumbnailPanel.defaultThumbnailPanel.LargeImageSize.Height, references);
            Common.AddXml(xel, "thumbxposbig", this.largeThumbOffset.X, OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbOffset.X, references);
            Common.AddXml(xel, "thumbyposbig", this.largeThumbOffset.Y, OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbOffset.Y, references);
            Common.AddXml(xel, "thumbwidthbig", this.largeThumbSize.Width, OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbSize.Width, references);
            Common.AddXml(xel, "thumbheightbig", this.largeThumbSize.Height, OsdThumbnailPanel.defaultThumbnailPanel.LargeThumbSize.Height, references);
        }

        // Save sub-controls to XmlNode.
        protected override void SubcontrolsToXml(XmlElement xel, bool references)
        {
            // The three sub-controls are written in the same order they were registered in the
            // constructor; the base method is not called.
            Common.AddSubcontrols(xel, references, new OsdSubcontrol[] { ItemImage, SelectedItemImage, SpinControl });
        }

        public override void TouchFonts()
        {
            base.TouchFonts();
            // Called with true after the base fonts are handled; any return value is discarded, so
            // only the call's effect on the shared font state matters here.
            Common.GetNameForFont(font, true);
        }

        public void UpdateFrom(OsdThumbnailPanel other)
        {
            // Copies appearance, layout and sub-control settings from another panel; the up, left
            // and right navigation IDs are not copied and keep their current values.
            base.UpdateFrom(other);
            this.fontName = other.fontName;
            this.font = other.font;
            this.textColor = other.textColor;
            this.selectedTextColor = other.selectedTextColor;
            this.textVisible = other.textVisible;
            this.zoomFactor = other.zoomFactor;
            // Size and Point are structs, so these assignments copy the values rather than sharing
            // them.
            this.smallItemSize = other.smallItemSize;
            this.smallImageSize = other.smallImageSize;
            this.smallThumbOffset = other.smallThumbOffset;
            this.smallThumbSize = other.smallThumbSize;
            this.largeItemSize = other.largeItemSize;
            this.largeImageSize = other.largeImageSize;
            this.largeThumbOffset = other.largeThumbOffset;
            this.largeThumbSize = other.largeThumbSize;
            // Sub-controls are updated in place, so the instances registered in the constructor
            // remain the ones painted and saved.
            this.itemImage.UpdateFrom(other.itemImage);
            this.selectedItemImage.UpdateFrom(other.selectedItemImage);
            this.spinControl.UpdateFrom(other.spinControl);
        }

        #region Overrides

        public override string ToString()
        {
            return "ThumbnailPanel {" + description + "}";
        }

        #endregion
    }
}
