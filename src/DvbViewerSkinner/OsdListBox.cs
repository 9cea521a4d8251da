/*
 * Models a list box control of an OSD skin: it holds left and right navigation targets, up to
 * three fonts, and colours, offsets and visibility flags for three text variants, plus an embedded
 * spin control and a row button. A shared default instance supplies the fallback for most values:
 * setters swap an empty font or colour for its value, LoadFromXml reads missing XML values from
 * it, ToXmlLocal passes its values next to the current ones, and LoadSubcontrols copies its
 * subcontrols into any left unloaded. Loading runs the base step first and then the list box's own
 * values, with subcontrols loaded in a separate call. Painting reuses the one button for each
 * visible row.
 */
using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Only left and right navigation targets are stored; up and down are fixed.
	/// </summary>
	public class OsdListBox : OsdControl, INavigatableOsdControl
	{
		protected int controlLeft;
		protected int controlRight;
		/// <summary>
		/// Font names as read from XML; LoadFromXml resolves each to font, font2 and font3 through
		/// Common.GetFontForName, while the Font setters change only the resolved fonts and leave
		/// these names as they were.
		/// </summary>
		protected string fontName;
		protected string fontName2;
		protected string fontName3;
		protected OsdFont font;
		protected OsdFont font2;
		protected OsdFont font3;
		protected Point iconOffset;
		protected Size iconSize;
		protected int itemHeight;
		protected int itemSpacing;
		protected bool keepAspectRatio;
		protected bool standalone;
		protected VerticalAlignment textAlign;
		protected OsdColor textColor;
		protected OsdColor textColor2;
		protected OsdColor textColor3;
		protected OsdColor selectedColor;
		protected OsdColor selectedColor2;
		protected OsdColor selectedColor3;
		protected Point textOffset;
		protected Point textOffset2;
		protected Point textOffset3;
		protected bool textVisible;
		protected bool textVisible2;
		protected bool textVisible3;

		/// <summary>
		/// Created with the list box and registered as subcontrols in the constructor;
		/// LoadSubcontrols and UpdateFrom change these instances in place rather than replacing
		/// them.
		/// </summary>
		protected OsdListBoxSpinControl spinControl = new OsdListBoxSpinControl();
		protected OsdListBoxButton button = new OsdListBoxButton();

		/// <summary>
		/// Built once, through the same constructor, when the type is first used; it is the
		/// fallback source for the setters, for loading, for writing and for subcontrol defaults.
		/// </summary>
		private static OsdListBox defaultListBox = new OsdListBox();

		public static OsdListBox DefaultListBox {
			get { return defaultListBox; }
		}

		/// <summary>
		/// Up and down are not configurable: both getters return int.MinValue, assigned values are
		/// dropped, and both are hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		public int ControlUp {
			get { return int.MinValue; }
			set { }
		}

		[Browsable(false)]
		public int ControlDown {
			get { return int.MinValue; }
			set { }
		}

		/// <summary>
		/// Like the other properties, the setter stores the value first and then raises
		/// OnPropertyChanged with the property's name, so a listener reads the new value.
		/// </summary>
		[DefaultValue(0)]
		[DisplayName("Links")]
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
		public int ControlLeft {
			get { return this.controlLeft; }
			set {
				this.controlLeft = value;
				this.OnPropertyChanged("ControlLeft");
			}
		}

		[Category("Navigation")]
		[DefaultValue(0)]
		[DisplayName("Rechts")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
		public int ControlRight {
			get { return this.controlRight; }
			set {
				this.controlRight = value;
				this.OnPropertyChanged("ControlRight");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(null)]
		[DisplayName("Schriftart")]
		[Description("")]
		public OsdFont Font {
			get { return this.font; }
			set {
				// An empty font falls back to the default list box's Font; on the default instance
				// itself this reassigns its current font. Font2 and Font3 follow the same rule.
				this.font = !value.IsEmpty ? value : DefaultListBox.Font;
				this.OnPropertyChanged("Font");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(null)]
		[DisplayName("Schriftart2")]
		[Description("")]
		public OsdFont Font2 {
			get { return this.font2; }
			set {
				this.font2 = !value.IsEmpty ? value : DefaultListBox.Font2;
				this.OnPropertyChanged("Font2");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(null)]
		[DisplayName("Schriftart3")]
		[Description("")]
		public OsdFont Font3 {
			get { return this.font3; }
			set {
				this.font3 = !value.IsEmpty ? value : DefaultListBox.Font3;
				this.OnPropertyChanged("Font3");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(typeof(Point), "0, 0")]
		[DisplayName("Symbolversatz")]
		[Description("Die Position, um die das Symbol verschoben wird.")]
		public Point IconOffset {
			get { return this.iconOffset; }
			set {
				this.iconOffset = value;
				this.OnPropertyChanged("IconOffset");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Symbolgröße")]
		[Description("Die Größe des Symbols, das in einem Listeneintrag angezeigt wird.")]
		public Size IconSize {
			get { return this.iconSize; }
			set {
				this.iconSize = value;
				this.OnPropertyChanged("IconSize");
			}
		}

		[Category("Layout")]
		[DisplayName("Eintragshöhe")]
		[Description("Die Höhe eines Listeneintrags in Pixeln.")]
		public int ItemHeight {
			get { return this.itemHeight; }
			set {
				this.itemHeight = value;
				this.OnPropertyChanged("ItemHeight");
			}
		}

		[Category("Layout")]
		[DefaultValue(0)]
		[DisplayName("Abstand")]
		[Description("Der Abstand zwischen zwei Listeneinträgen in Pixeln.")]
		public int ItemSpacing {
			get { return this.itemSpacing; }
			set {
				this.itemSpacing = value;
				this.OnPropertyChanged("ItemSpacing");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Seitenverhältnis")]
		[Description("Legt fest, ob das Bild im ursprünglichen Seitenverhältnis angezeigt wird.")]
		public bool KeepAspectRatio {
			get { return this.keepAspectRatio; }
			set {
				this.keepAspectRatio = value;
				this.OnPropertyChanged("KeepAspectRatio");
			}
		}

		[Category("Verhalten")]
		[DefaultValue(false)]
		[DisplayName("")]
		[Description("Legt fest, ob mit der Links-/Rechts-Navigation seitenweise in der Liste geblättert werden kann.")]
		public bool Standalone {
			get { return this.standalone; }
			set {
				this.standalone = value;
				this.OnPropertyChanged("Standalone");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(VerticalAlignment.Middle)]
		[DisplayName("Textausrichtung")]
		[Description("Die vertikale Ausrichtung des Texts in einem Listeneintrag.")]
		public VerticalAlignment TextAlign {
			get { return this.textAlign; }
			set { 
				this.textAlign = value;
				this.OnPropertyChanged("TextAlign");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Textfarbe")]
		[Description("Die Vordergrundfarbe des Elements für das Anzeigen von Text.")]
		public OsdColor TextColor {
			get { return textColor; }
			set {
				// An empty colour is replaced by the default list box's matching colour; the other
				// text and selection colour setters apply the same rule.
				this.textColor = !value.IsEmpty ? value : DefaultListBox.TextColor;
				this.OnPropertyChanged("TextColor");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Textfarbe2")]
		[Description("Die Vordergrundfarbe des Elements für das Anzeigen von Text.")]
		public OsdColor TextColor2 {
			get { return textColor2; }
			set {
				this.textColor2 = !value.IsEmpty ? value : DefaultListBox.TextColor2;
				this.OnPropertyChanged("TextColor2");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Textfarbe3")]
		[Description("Die Vordergrundfarbe des Elements für das Anzeigen von Text.")]
		public OsdColor TextColor3 {
			get { return textColor3; }
			set {
				this.textColor3 = !value.IsEmpty ? value : DefaultListBox.TextColor3;
				this.OnPropertyChanged("TextColor3");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Auswahlfarbe")]
		[Description("Die Vordergrundfarbe des Texts im ausgewählten Listeneintrag.")]
		public OsdColor SelectedColor {
			get { return this.selectedColor; }
			set {
				this.selectedColor = !value.IsEmpty ? value : DefaultListBox.SelectedColor;
				this.OnPropertyChanged("SelectedColor");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Auswahlfarbe2")]
		[Description("Die Vordergrundfarbe des Texts im ausgewählten Listeneintrag.")]
		public OsdColor SelectedColor2 {
			get { return this.selectedColor2; }
			set {
				this.selectedColor2 = !value.IsEmpty ? value : DefaultListBox.SelectedColor2;
				this.OnPropertyChanged("SelectedColor2");
			}
		}

		[Category("Darstellung")]
		[DisplayName("Auswahlfarbe3")]
		[Description("Die Vordergrundfarbe des Texts im ausgewählten Listeneintrag.")]
		public OsdColor SelectedColor3 {
			get { return this.selectedColor3; }
			set {
				this.selectedColor3 = !value.IsEmpty ? value : DefaultListBox.SelectedColor3;
				this.OnPropertyChanged("SelectedColor3");
			}
		}

		[Category("Layout")]
		[DefaultValue(typeof(Point), "0, 0")]
		[DisplayName("Textversatz")]
		[Description("Die Position, um die der Text verschoben wird. Die Bildgröße wird zusätzlich berücksichtigt.")]
		public Point TextOffset {
			get { return this.textOffset; }
			set {
				this.textOffset = value;
				this.OnPropertyChanged("TextOffset");
			}
		}

		[Category("Layout")]
		[DefaultValue(typeof(Point), "0, 0")]
		[DisplayName("Textversatz2")]
		[Description("Die Position, um die der Text verschoben wird. Die Bildgröße wird zusätzlich berücksichtigt.")]
		public Point TextOffset2 {
			get { return this.textOffset2; }
			set {
				this.textOffset2 = value;
				this.OnPropertyChanged("TextOffset2");
			}
		}

		[Category("Layout")]
		[DefaultValue(typeof(Point), "0, 0")]
		[DisplayName("Textversatz3")]
		[Description("Die Position, um die der Text verschoben wird. Die Bildgröße wird zusätzlich berücksichtigt.")]
		public Point TextOffset3 {
			get { return this.textOffset3; }
			set {
				this.textOffset3 = value;
				this.OnPropertyChanged("TextOffset3");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(true)]
		[DisplayName("Text sichtbar")]
		[Description("Legt fest, ob der Text angezeigt wird.")]
		public bool TextVisible {
			get { return this.textVisible; }
			set {
				this.textVisible = value;
				this.OnPropertyChanged("TextVisible");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(true)]
		[DisplayName("Text2 sichtbar")]
		[Description("Legt fest, ob der Text angezeigt wird.")]
		public bool TextVisible2 {
			get { return this.textVisible2; }
			set {
				this.textVisible2 = value;
				this.OnPropertyChanged("TextVisible2");
			}
		}

		[Category("Darstellung")]
		[DefaultValue(true)]
		[DisplayName("Text3 sichtbar")]
		[Description("Legt fest, ob der Text angezeigt wird.")]
		public bool TextVisible3 {
			get { return this.textVisible3; }
			set {
				this.textVisible3 = value;
				this.OnPropertyChanged("TextVisible3");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("")]
		public OsdListBoxSpinControl SpinControl {
			get { return this.spinControl; }
			set {
				this.spinControl = value;
				this.OnPropertyChanged("SpinControl");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("Listenschaltfläche")]
		[Description("")]
		public OsdListBoxButton Button {
			get { return this.button; }
			set {
				this.button = value;
				this.OnPropertyChanged("Button");
			}
		}

		public OsdListBox()
		{
			// Registers the field-initialized spin control and button under the names SpinControl
			// and Button; this runs for the shared default instance too.
			this.AddSubcontrol(this.SpinControl, "SpinControl");
			this.AddSubcontrol(this.Button, "Button");
		}

		public override void Paint(Graphics g)
		{
			if (OsdControl.ShowBorder)
			{
				// The outline uses the text colour at alpha 100 of 255 and is one pixel smaller in
				// each dimension because DrawRectangle covers width + 1 by height + 1 pixels, so a
				// 200x80 control gets a 199x79 rectangle ending on its last pixel.
				using (Pen p = new Pen(Color.FromArgb(100, (Color)this.textColor)))
				{
					g.DrawRectangle(p, new Rectangle(this.location, new Size(this.Width - 1, this.Height - 1)));
				}
			}

			// A row is drawn only while the end of its slot, spacing included, stays below Height;
			// with itemHeight 20, itemSpacing 5 and Height 80 rows 0 to 2 are drawn (75 < 80) and
			// row 3 is not (100 >= 80). If itemHeight plus itemSpacing is zero or negative, no row
			// is drawn, as the rows would never reach Height.
			for (int i = 0; this.itemHeight + this.itemSpacing > 0 && (i + 1) * (this.itemHeight + this.itemSpacing) < this.Height; ++i)
			{
				// One Button instance is moved to each row in turn: with itemHeight 20 and
				// itemSpacing 5, row i starts at y = 25 * i, giving rows at 0, 25 and 50 with the
				// control's full width; after painting, the button keeps the last row's location
				// and size.
				this.Button.Location = new Point(0, i * (this.itemHeight + this.itemSpacing));
				this.Button.Size = new Size(this.Width, this.itemHeight);
				// The row geometry is passed along with this control's Rectangle, and the third
				// argument is true only for i == 1, the second row.
				this.Button.Paint(g, this.Rectangle, i == 1);
			}
		}

		public override void LoadFromXml(XmlElement xel, bool references)
		{
			// Base values load first; then each list box field is read, a missing value taking the
			// default list box's field, except left and right, which fall back to 0.
			base.LoadFromXml(xel, references);

			this.controlLeft = Common.GetXmlInt(xel, "left", 0);
			this.controlRight = Common.GetXmlInt(xel, "right", 0);
			// Names are read before fonts are resolved from them, so a missing font attribute
			// resolves the default list box's font name.
			this.fontName = Common.GetXmlString(xel, "font", DefaultListBox.fontName);
			this.fontName2 = Common.GetXmlString(xel, "font2", DefaultListBox.fontName2);
			this.fontName3 = Common.GetXmlString(xel, "font3", DefaultListBox.fontName3);
			this.font = Common.GetFontForName(this.fontName);
			this.font2 = Common.GetFontForName(this.fontName2);
			this.font3 = Common.GetFontForName(this.fontName3);
			// Setting X, Y, Width and Height one at a time works because iconOffset, iconSize and
			// the text offsets are fields; through the Point or Size properties this would not
			// compile, as those return copies.
			this.iconOffset.X = Common.GetXmlInt(xel, "iconoffsetx", DefaultListBox.iconOffset.X);
			this.iconOffset.Y = Common.GetXmlInt(xel, "iconoffsety", DefaultListBox.iconOffset.Y);
			this.iconSize.Width = Common.GetXmlInt(xel, "imagewidth", DefaultListBox.iconSize.Width);
			this.iconSize.Height = Common.GetXmlInt(xel, "imageheight", DefaultListBox.iconSize.Height);
			this.itemHeight = Common.GetXmlInt(xel, "itemheight", DefaultListBox.itemHeight);
			this.itemSpacing = Common.GetXmlInt(xel, "space", DefaultListBox.itemSpacing);
			// Uses the default's KeepAspectRatio property, which returns the same field the other
			// lines read directly.
			this.keepAspectRatio = Common.GetXmlBool(xel, "keepaspectratio", DefaultListBox.KeepAspectRatio);
			this.standalone = Common.GetXmlBool(xel, "standalone", DefaultListBox.standalone);
			// Only one vertical alignment exists, stored under the name align1.
			this.textAlign = Common.GetXmlVAlign(xel, "align1", DefaultListBox.textAlign);
			this.textColor = Common.GetXmlColor(xel, "textcolor", DefaultListBox.textColor);
			this.textColor2 = Common.GetXmlColor(xel, "textcolor2", DefaultListBox.textColor2);
			this.textColor3 = Common.GetXmlColor(xel, "textcolor3", DefaultListBox.textColor3);
			this.selectedColor = Common.GetXmlColor(xel, "selectedcolor", DefaultListBox.selectedColor);
			this.selectedColor2 = Common.GetXmlColor(xel, "selectedcolor2", DefaultListBox.selectedColor2);
			this.selectedColor3 = Common.GetXmlColor(xel, "selectedcolor3", DefaultListBox.selectedColor3);
			this.textOffset.X = Common.GetXmlInt(xel, "textoffsetx", DefaultListBox.textOffset.X);
			this.textOffset.Y = Common.GetXmlInt(xel, "textoffsety", DefaultListBox.textOffset.Y);
			this.textOffset2.X = Common.GetXmlInt(xel, "textoffsetx2", DefaultListBox.textOffset2.X);
			this.textOffset2.Y = Common.GetXmlInt(xel, "textoffsety2", DefaultListBox.textOffset2.Y);
			this.textOffset3.X = Common.GetXmlInt(xel, "textoffsetx3", DefaultListBox.textOffset3.X);
			this.textOffset3.Y = Common.GetXmlInt(xel, "textoffsety3", DefaultListBox.textOffset3.Y);
			this.textVisible = Common.GetXmlBool(xel, "textvisible", DefaultListBox.textVisible);
			this.textVisible2 = Common.GetXmlBool(xel, "textvisible2", DefaultListBox.textVisible2);
			this.textVisible3 = Common.GetXmlBool(xel, "textvisible3", DefaultListBox.textVisible3);
		}

		public override void LoadSubcontrols(XmlElement xel, bool references)
		{
			base.LoadSubcontrols(xel, references);

			// Each child control element is matched by its description, lowered with ToLower so
			// case does not matter; updown feeds the spin control, button feeds the button, and
			// any other value, including a missing one read as empty, is skipped.
			foreach (XmlNode node in xel.SelectNodes("subcontrols/control"))
			{
				string type = Common.GetXmlString((XmlElement)node, "description", "").ToLower();
				switch (type)
				{
					case "updown":
						// The default list box's spin control is passed alongside the element; a
						// second updown element is loaded onto the same spin control again.
						this.SpinControl.LoadFromXml((XmlElement)node, DefaultListBox.SpinControl);
						break;

					case "button":
						this.Button.LoadFromXml((XmlElement)node, DefaultListBox.Button);
						break;
				}
			}

			// After the loop, any subcontrol whose IsLoaded is still false takes its values from
			// the default list box's subcontrol, so a skin without these elements still gets the
			// default settings.
			if (!this.SpinControl.IsLoaded)
			{
				this.SpinControl.UpdateFrom(DefaultListBox.SpinControl);
			}
			if (!this.Button.IsLoaded)
			{
				this.Button.UpdateFrom(DefaultListBox.Button);
			}
		}

		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			// Base values are written first. Left and right use the overload without a default or
			// references argument; every other value is passed with the default list box's value
			// and the references flag, under the same names LoadFromXml reads. Fonts are written
			// from the resolved font objects, not from the stored names.
			base.ToXmlLocal(xel, references);
			Common.AddXml(xel, "left", this.controlLeft);
			Common.AddXml(xel, "right", this.controlRight);
			Common.AddXml(xel, "font", this.font, DefaultListBox.Font, references);
			Common.AddXml(xel, "font2", this.font2, DefaultListBox.Font2, references);
			Common.AddXml(xel, "font3", this.font3, DefaultListBox.Font3, references);
			Common.AddXml(xel, "iconoffsetx", this.iconOffset.X, DefaultListBox.iconOffset.X, references);
			Common.AddXml(xel, "iconoffsety", this.iconOffset.Y, DefaultListBox.iconOffset.Y, references);
			Common.AddXml(xel, "imagewidth", this.iconSize.Width, DefaultListBox.iconSize.Width, references);
			Common.AddXml(xel, "imageheight", this.iconSize.Height, DefaultListBox.iconSize.Height, references);
			Common.AddXml(xel, "itemheight", this.itemHeight, DefaultListBox.itemHeight, references);
			Common.AddXml(xel, "space", this.itemSpacing, DefaultListBox.itemSpacing, references);
			Common.AddXml(xel, "standalone", this.standalone, DefaultListBox.standalone, references);
			Common.AddXml(xel, "align1", this.textAlign, DefaultListBox.textAlign, references);
			Common.AddXml(xel, "textcolor", this.textColor, DefaultListBox.textColor, references);
			Common.AddXml(xel, "textcolor2", this.textColor2, DefaultListBox.textColor2, references);
			Common.AddXml(xel, "textcolor3", this.textColor3, DefaultListBox.textColor3, references);
			Common.AddXml(xel, "selectedcolor", this.selectedColor, DefaultListBox.selectedColor, references);
			Common.AddXml(xel, "selectedcolor2", this.selectedColor2, DefaultListBox.selectedColor2, references);
			Common.AddXml(xel, "selectedcolor3", this.selectedColor3, DefaultListBox.selectedColor3, references);
			Common.AddXml(xel, "textoffsetx", this.textOffset.X, DefaultListBox.textOffset.X, references);
			Common.AddXml(xel, "textoffsety", this.textOffset.Y, DefaultListBox.textOffset.Y, references);
			Common.AddXml(xel, "textoffsetx2", this.textOffset2.X, DefaultListBox.textOffset2.X, references);
			Common.AddXml(xel, "textoffsety2", this.textOffset2.Y, DefaultListBox.textOffset2.Y, references);
			Common.AddXml(xel, "textoffsetx3", this.textOffset3.X, DefaultListBox.textOffset3.X, references);
			Common.AddXml(xel, "textoffsety3", this.textOffset3.Y, DefaultListBox.textOffset3.Y, references);
			Common.AddXml(xel, "textvisible", this.textVisible, DefaultListBox.textVisible, references);
			Common.AddXml(xel, "textvisible2", this.textVisible2, DefaultListBox.textVisible2, references);
			Common.AddXml(xel, "textvisible3", this.textVisible3, DefaultListBox.textVisible3, references);
			Common.AddXml(xel, "keepaspectratio", this.keepAspectRatio, DefaultListBox.KeepAspectRatio, references);
		}

		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// Writes only the spin control and the button, in that order, and does not call the
			// base implementation.
			Common.AddSubcontrols(xel, references, new OsdSubcontrol[] { this.SpinControl, this.Button });
		}

		public override void TouchFonts()
		{
			// Each of the three fonts is passed to Common.GetNameForFont with true after the base
			// call; the returned names are discarded, so only the calls' effects count.
			base.TouchFonts();
			Common.GetNameForFont(this.font, true);
			Common.GetNameForFont(this.font2, true);
			Common.GetNameForFont(this.font3, true);
		}

		public void UpdateFrom(OsdListBox other)
		{
			// Copies the base state and then each list box field directly, skipping controlLeft
			// and controlRight, so this list box keeps its own left and right targets. Direct
			// assignment bypasses the setters' empty-value fallback and their OnPropertyChanged
			// calls.
			base.UpdateFrom(other);
			this.fontName = other.fontName;
			this.fontName2 = other.fontName2;
			this.fontName3 = other.fontName3;
			this.font = other.font;
			this.font2 = other.font2;
			this.font3 = other.font3;
			this.iconOffset = other.iconOffset;
			this.iconSize = other.iconSize;
			this.itemHeight = other.itemHeight;
			this.itemSpacing = other.itemSpacing;
			this.keepAspectRatio = other.keepAspectRatio;
			this.standalone = other.standalone;
			this.textAlign = other.textAlign;
			this.textColor = other.textColor;
			this.textColor2 = other.textColor2;
			this.textColor3 = other.textColor3;
			this.selectedColor = other.selectedColor;
			this.selectedColor2 = other.selectedColor2;
			this.selectedColor3 = other.selectedColor3;
			this.textOffset = other.textOffset;
			this.textOffset2 = other.textOffset2;
			this.textOffset3 = other.textOffset3;
			this.textVisible = other.textVisible;
			this.textVisible2 = other.textVisible2;
			this.textVisible3 = other.textVisible3;
			// The subcontrols are updated in place rather than replaced, so the instances
			// registered in the constructor stay the ones in use.
			this.spinControl.UpdateFrom(other.spinControl);
			this.button.UpdateFrom(other.button);
		}

		public override string ToString()
		{
			// Labels the list box by its description, so a description of Main gives ListBox
			// {Main}.
			return "ListBox {" + this.description + "}";
		}
	}
}
