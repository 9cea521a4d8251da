/*
 * Defines a skin spin-control element with up and down arrow images, four navigation target IDs
 * and text settings, which it reads from and writes to skin XML. A shared static default instance
 * supplies fallbacks: setters swap empty values for its values, missing XML attributes and
 * unloaded images take its values, and on save several settings are compared against it. The
 * dimension along the button direction is held doubled in memory. LoadFromXml doubles it after
 * reading, ToXmlLocal halves it only for the base write, and the Size setter keeps it even so the
 * halving is exact.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace DvbViewerSkinner {
	public class OsdSpinControl : OsdControl, INavigatableOsdControl {
		/// <summary>
		/// Fallback source for setters, loading and saving; it is a plain constructed instance
		/// created by the static field initializer.
		/// </summary>
		public static OsdSpinControl DefaultSpinControl {
			get { return defaultSpinControl; }
		}

		/// <summary>
		/// The images exist from construction so the constructor can register them as subcontrols;
		/// UpdateFrom changes these objects in place instead of replacing them.
		/// </summary>
		protected OsdSpinControlImage upImage = new OsdSpinControlImage();
		protected OsdSpinControlImage upFocusImage = new OsdSpinControlImage();
		protected OsdSpinControlImage downImage = new OsdSpinControlImage();
		protected OsdSpinControlImage downFocusImage = new OsdSpinControlImage();

		/// <summary>
		/// Target control IDs for navigation; LoadFromXml uses 0 when the matching attribute is
		/// missing.
		/// </summary>
		protected int controlUp;
		protected int controlDown;
		protected int controlLeft;
		protected int controlRight;

		/// <summary>
		/// Read from and written to the "digits" attribute.
		/// </summary>
		protected int charCount;

		protected OsdDirection direction;

		/// <summary>
		/// Name from the "font" attribute; font holds the object that Common.GetFontForName
		/// resolves from it.
		/// </summary>
		protected internal string fontName;
		protected OsdFont font;

		protected bool showMax;

		protected HorizontalAlignment textAlign;

		protected OsdColor textColor;

		protected OsdColor disabledTextColor;

		protected OsdColor selectedTextColor;

		protected OsdUpDownType upDownType;

		/// <summary>
		/// Registers the four image instances under fixed names; replacing an image later through
		/// its setter does not repeat this registration here.
		/// </summary>
		public OsdSpinControl() {
			AddSubcontrol(UpImage, "UpImage");
			AddSubcontrol(UpFocusImage, "UpFocusImage");
			AddSubcontrol(DownImage, "DownImage");
			AddSubcontrol(DownFocusImage, "DownFocusImage");
		}

		[DisplayName("Größe")]
		[Category("Layout")]
		[Description("Die Größe des Elements in Pixeln.")]
		public override System.Drawing.Size Size {
			get { return size; }
			set {
				// Only the dimension along the button direction is rounded to even, so it can
				// later be halved exactly for saving and split into two equal halves in Paint.
				if(value != size) {
					if(direction == OsdDirection.Horizontal) {	// horizontal -> width is rounded to an even number
						// Rounds toward the change: width 10 set to 13 gives ceil(6.5)*2 = 14,
						// while 10 set to 9 gives floor(4.5)*2 = 8, so every one-pixel step still
						// moves the size.
						bool widthHasRisen = value.Width > size.Width;
						size = value;
						if(widthHasRisen) {	// Hiermit passt eine ungerade Breite die aktuelle Größe an.
							size.Width = (int) Math.Ceiling(size.Width / 2f) * 2;
						} else {
							size.Width = (int) Math.Floor(size.Width / 2f) * 2;
						}
					} else {									// vertical -> height is rounded to an even number
						bool heightHasRisen = value.Height > size.Height;
						size = value;
						if(heightHasRisen) {
							size.Height = (int) Math.Ceiling(size.Height / 2f) * 2;
						} else {
							size.Height = (int) Math.Floor(size.Height / 2f) * 2;
						}
					}
				}
				// Raised even when the value was equal and nothing was changed.
				OnPropertyChanged("Size");
			}
		}

		[DisplayName("Hoch")]
		[DefaultValue(0)]
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
		public int ControlUp {
			get { return controlUp; }
			set {
				controlUp = value;
				OnPropertyChanged("ControlUp");
			}
		}

		[DefaultValue(0)]
		[DisplayName("Runter")]
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
		public int ControlDown {
			get { return controlDown; }
			set {
				controlDown = value;
				OnPropertyChanged("ControlDown");
			}
		}

		[DefaultValue(0)]
		[DisplayName("Links")]
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
		public int ControlLeft {
			get { return controlLeft; }
			set {
				controlLeft = value;
				OnPropertyChanged("ControlLeft");
			}
		}

		[DefaultValue(0)]
		[DisplayName("Rechts")]
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
		public int ControlRight {
			get { return controlRight; }
			set {
				controlRight = value;
				OnPropertyChanged("ControlRight");
			}
		}

		[DisplayName("")]
		[Category("Darstellung")]
		[Description("Die Anzahl der Zeichen bzw. Ziffern (inkl. führenden Nullen).")]
		public int CharCount {
			get { return charCount; }
			set {
				charCount = value;
				OnPropertyChanged("CharCount");
			}
		}

		[DefaultValue(OsdDirection.Horizontal)]
		[DisplayName("Ausrichtung")]
		[Category("Darstellung")]
		[Description("Die Ausrichtung der Schaltflächen (horizontal oder vertikal).")]
		public OsdDirection Direction {
			get { return direction; }
			set {
				direction = value;
				OnPropertyChanged("Direction");
			}
		}

		[DefaultValue(null)]
		[DisplayName("Schriftart")]
		[Category("Darstellung")]
		[Description("")]
		public OsdFont Font {
			get { return font; }
			set {
				// An empty font falls back to the default control's font instead of being stored.
				font = value.IsEmpty ? DefaultSpinControl.Font : value;
				OnPropertyChanged("Font");
			}
		}

		[DisplayName("Maximum anzeigen")]
		[Category("Darstellung")]
		[Description("Legt fest, ob der Maximalwert mit dem Text angezeigt wird.")]
		public bool ShowMax {
			get { return showMax; }
			set {
				showMax = value;
				OnPropertyChanged("ShowMax");
			}
		}

		[DefaultValue(HorizontalAlignment.Left)]
		[DisplayName("Textausrichtung")]
		[Category("Darstellung")]
		[Description("Die Ausrichtung des Texts zu den Auf-/Ab-Schaltflächen (links davon, dazwischen, rechts davon).")]
		public HorizontalAlignment TextAlign {
			get { return textAlign; }
			set {
				textAlign = value;
				OnPropertyChanged("TextAlign");
			}
		}

		[DisplayName("Textfarbe")]
		[Category("Darstellung")]
		[Description("Die Textfarbe des Elements.")]
		public OsdColor TextColor {
			get { return textColor; }
			set {
				// Empty colors fall back to the default control's matching color, as in the other
				// two color setters.
				textColor = value.IsEmpty ? DefaultSpinControl.TextColor : value;
				OnPropertyChanged("TextColor");
			}
		}

		[DisplayName("Deaktivierte Textfarbe")]
		[Category("Darstellung")]
		[Description("Die Textfarbe des deaktivierten Elements.")]
		public OsdColor DisabledTextColor {
			get { return disabledTextColor; }
			set {
				disabledTextColor = value.IsEmpty ? DefaultSpinControl.DisabledTextColor : value;
				OnPropertyChanged("DisabledTextColor");
			}
		}

		[DisplayName("Auswahltextfarbe")]
		[Category("Darstellung")]
		[Description("Die Textfarbe des ausgewählten Elements.")]
		public OsdColor SelectedTextColor {
			get { return selectedTextColor; }
			set {
				selectedTextColor = value.IsEmpty ? DefaultSpinControl.SelectedTextColor : value;
				OnPropertyChanged("SelectedTextColor");
			}
		}

		[DefaultValue(OsdUpDownType.Integer)]
		[Category("")]
		[DisplayName("")]
		[Description("")]
		public OsdUpDownType UpDownType {
			get { return upDownType; }
			set {
				upDownType = value;
				OnPropertyChanged("UpDownType");
			}
		}

		[DisplayName("")]
		[Category("Unterelemente")]
		[Description("Das Bild, das für den Pfeil nach oben oder rechts angezeigt wird.")]
		public OsdSpinControlImage UpImage {
			get { return upImage; }
			set {
				upImage = value;
				OnPropertyChanged("UpImage");
			}
		}

		[DisplayName("")]
		[Category("Unterelemente")]
		[Description("Das Bild, das für den ausgewählten Pfeil nach oben oder rechts angezeigt wird.")]
		public OsdSpinControlImage UpFocusImage {
			get { return upFocusImage; }
			set {
				upFocusImage = value;
				OnPropertyChanged("UpFocusImage");
			}
		}

		[DisplayName("")]
		[Category("Unterelemente")]
		[Description("Das Bild, das für den Pfeil nach unten oder links angezeigt wird.")]
		public OsdSpinControlImage DownImage {
			get { return downImage; }
			set {
				downImage = value;
				OnPropertyChanged("DownImage");
			}
		}

		[DisplayName("")]
		[Category("Unterelemente")]
		[Description("Das Bild, das für den ausgewählten Pfeil nach unten oder links angezeigt wird.")]
		public OsdSpinControlImage DownFocusImage {
			get { return downFocusImage; }
			set {
				downFocusImage = value;
				OnPropertyChanged("DownFocusImage");
			}
		}

		public override void Paint(System.Drawing.Graphics g) {
			// Horizontal puts Down on the left half and Up on the right; vertical puts Up on top
			// and Down below. With an even width, for example 14, each half is 7 pixels and no
			// pixel is lost.
			if(direction == OsdDirection.Horizontal) {
				DownImage.Location = new System.Drawing.Point(0, 0);
				DownImage.Size = new System.Drawing.Size(Width / 2, Height);
				UpImage.Location = new System.Drawing.Point(Width / 2, 0);
				UpImage.Size = new System.Drawing.Size(Width / 2, Height);
			} else {
				UpImage.Location = new System.Drawing.Point(0, 0);
				UpImage.Size = new System.Drawing.Size(Width, Height / 2);
				DownImage.Location = new System.Drawing.Point(0, Height / 2);
				DownImage.Size = new System.Drawing.Size(Width, Height / 2);
			}
			// Only UpImage and DownImage are laid out and drawn here; the focus images get no
			// location or size in this method.
			UpImage.Paint(g, Rectangle);
			DownImage.Paint(g, Rectangle);
		}

		public override void LoadFromXml(XmlElement xel, bool references) {
			// The base call runs first, so the size it reads is the one doubled at the end of this
			// method.
			base.LoadFromXml(xel, references);
			// Navigation IDs default to 0, not to the default control's values.
			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);
			controlLeft = Common.GetXmlInt(xel, "left", 0);
			controlRight = Common.GetXmlInt(xel, "right", 0);
			charCount = Common.GetXmlInt(xel, "digits", DefaultSpinControl.charCount);

			// "vertical" gives Vertical, a missing or empty attribute gives Horizontal, and any
			// other text takes the default control's direction.
			string orientationStr = Common.GetXmlString(xel, "orientation", "");
			switch(orientationStr) {
				case "vertical":
					direction = OsdDirection.Vertical;
					break;
				case "":
					direction = OsdDirection.Horizontal;
					break;
				default:
					direction = DefaultSpinControl.Direction;
					break;
			}

			// The name is resolved to a font object right away, so font and fontName stay in step
			// after loading.
			fontName = Common.GetXmlString(xel, "font", DefaultSpinControl.fontName);
			font = Common.GetFontForName(fontName);

			showMax = Common.GetXmlBool(xel, "showrange", DefaultSpinControl.showMax);
			textAlign = Common.GetXmlHAlign(xel, "align", DefaultSpinControl.TextAlign);

			textColor = Common.GetXmlColor(xel, "textcolor", DefaultSpinControl.TextColor);
			disabledTextColor = Common.GetXmlColor(xel, "disabledcolor", DefaultSpinControl.DisabledTextColor);
			selectedTextColor = Common.GetXmlColor(xel, "textselectedcolor", DefaultSpinControl.SelectedTextColor);

			// "int", "float" and "string" are the same strings ToXmlLocal writes; any other value
			// takes the default control's type.
			string typeStr = Common.GetXmlString(xel, "subtype", "");
			switch(typeStr) {
				case "int":
					upDownType = OsdUpDownType.Integer;
					break;
				case "float":
					upDownType = OsdUpDownType.Float;
					break;
				case "string":
					upDownType = OsdUpDownType.AlphaNum;
					break;
				default:
					upDownType = DefaultSpinControl.UpDownType;
					break;
			}

			// Must come after direction is set, because the direction picks which dimension is
			// doubled; for example, a stored width of 7 becomes 14.
			if(direction == OsdDirection.Horizontal) {
				Width *= 2;
			} else {
				Height *= 2;
			}
		}

		public override void LoadSubcontrols(XmlElement xel, bool references) {
			base.LoadSubcontrols(xel, references);
			// Child controls are matched by description, ignoring case; children with other
			// descriptions are skipped.
			foreach(XmlNode childNode in xel.SelectNodes("subcontrols/control")) {
				switch(Common.GetXmlString((XmlElement) childNode, "description", "").ToLower()) {
					case "imgspinup":
						// Each image loads with the default control's matching image passed along.
						UpImage.LoadFromXml((XmlElement) childNode, DefaultSpinControl.UpImage);
						break;
					case "imgspinupfocus":
						UpFocusImage.LoadFromXml((XmlElement) childNode, DefaultSpinControl.UpFocusImage);
						break;
					case "imgspindown":
						DownImage.LoadFromXml((XmlElement) childNode, DefaultSpinControl.DownImage);
						break;
					case "imgspindownfocus":
						DownFocusImage.LoadFromXml((XmlElement) childNode, DefaultSpinControl.DownFocusImage);
						break;
				}
			}

			// Any image that no child element loaded copies the default control's image instead.
			if(!UpImage.IsLoaded) {
				UpImage.UpdateFrom(DefaultSpinControl.UpImage);
			}
			if(!UpFocusImage.IsLoaded) {
				UpFocusImage.UpdateFrom(DefaultSpinControl.UpFocusImage);
			}
			if(!DownImage.IsLoaded) {
				DownImage.UpdateFrom(DefaultSpinControl.DownImage);
			}
			if(!DownFocusImage.IsLoaded) {
				DownFocusImage.UpdateFrom(DefaultSpinControl.DownFocusImage);
			}
		}

		protected override void ToXmlLocal(XmlElement xel, bool references) {
			// Halves the doubled dimension so the base writes the stored size, for example 14
			// becomes 7; it is restored right after the base call.
			if(direction == OsdDirection.Horizontal) {
				size.Width /= 2;	// adjust the size value for the write in base.ToXmlLocal
			} else {
				size.Height /= 2;	// adjust the size value for the write in base.ToXmlLocal
			}
			base.ToXmlLocal(xel, references);
			// Multiplying back gives the original value only while the dimension is even, which
			// the Size setter and the doubling in LoadFromXml both ensure.
			if(direction == OsdDirection.Horizontal) {
				size.Width *= 2;	// set the size value back
			} else {
				size.Height *= 2;	// set the size value back
			}

			// Navigation IDs are written on every save, with no comparison to the default control.
			Common.AddXml(xel, "up", controlUp);
			Common.AddXml(xel, "down", controlDown);
			Common.AddXml(xel, "left", controlLeft);
			Common.AddXml(xel, "right", controlRight);

			Common.AddXml(xel, "digits", charCount, DefaultSpinControl.charCount, references);
			// Orientation is written only if it differs from the default control's or when
			// references is set; Horizontal is written as an empty string, which LoadFromXml reads
			// back as Horizontal.
			if(direction != DefaultSpinControl.Direction || references) {
				switch(direction) {
					case OsdDirection.Horizontal:
						Common.AddXml(xel, "orientation", "");
						break;
					case OsdDirection.Vertical:
						Common.AddXml(xel, "orientation", "vertical");
						break;
				}
			}

			Common.AddXml(xel, "font", font, DefaultSpinControl.Font, references);
			Common.AddXml(xel, "showrange", showMax, DefaultSpinControl.showMax, references);
			Common.AddXml(xel, "align", textAlign, DefaultSpinControl.TextAlign, references);

			Common.AddXml(xel, "textcolor", textColor, DefaultSpinControl.TextColor, references);
			Common.AddXml(xel, "disabledcolor", disabledTextColor, DefaultSpinControl.DisabledTextColor, references);
			Common.AddXml(xel, "textselectedcolor", selectedTextColor, DefaultSpinControl.SelectedTextColor, references);

			// Same rule as orientation, with the strings LoadFromXml maps back to each type.
			if(upDownType != DefaultSpinControl.UpDownType || references) {
				switch(upDownType) {
					case OsdUpDownType.Integer:
						Common.AddXml(xel, "subtype", "int");
						break;
					case OsdUpDownType.Float:
						Common.AddXml(xel, "subtype", "float");
						break;
					case OsdUpDownType.AlphaNum:
						Common.AddXml(xel, "subtype", "string");
						break;
				}
			}
		}

		protected override void SubcontrolsToXml(XmlElement xel, bool references) {
			// Writes the four images in a fixed order; the base method is not called here.
			Common.AddSubcontrols(xel, references, UpImage, UpFocusImage, DownImage, DownFocusImage);
		}

		public override void TouchFonts() {
			base.TouchFonts();
			// Adds this control's own font to the base class's font pass.
			Common.GetNameForFont(font, true);
		}

		public void UpdateFrom(OsdSpinControl other) {
			// Navigation IDs are not copied, so a control keeps its own links while taking over
			// the other's appearance.
			base.UpdateFrom(other);

			charCount = other.charCount;

			direction = other.direction;

			// Name and font object are copied together so they keep matching.
			fontName = other.fontName;
			font = other.font;

			showMax = other.showMax;

			textAlign = other.textAlign;

			textColor = other.textColor;

			disabledTextColor = other.disabledTextColor;

			selectedTextColor = other.selectedTextColor;

			upDownType = other.upDownType;

			// Copies into the existing image objects so that the instances registered in the
			// constructor stay in use.
			upImage.UpdateFrom(other.upImage);
			upFocusImage.UpdateFrom(other.upFocusImage);
			downImage.UpdateFrom(other.downImage);
			downFocusImage.UpdateFrom(other.downFocusImage);
		}

		public override string ToString() {
			// The description field is inserted as it stands, so an empty description gives
			// "SpinControl {}".
			return "SpinControl {" + description + "}";
		}

		/// <summary>
		/// Declared last but still initialized with the class, before any instance can read
		/// DefaultSpinControl.
		/// </summary>
		private static OsdSpinControl defaultSpinControl = new OsdSpinControl();
	}
}
