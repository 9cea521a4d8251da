using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Menu control.
	/// </summary>
	public class OsdMenu : OsdControl
	{
		#region Statics
		
		/// <summary>
		/// Shared instance built by the parameterless constructor. Its fields are the fallback
		/// values for loading, for saving, and for empty input to Font and SelectedTextColor.
		/// </summary>
		private static OsdMenu defaultMenu = new OsdMenu();
		public static OsdMenu DefaultMenu
		{
			get { return defaultMenu; }
		}
		
		#endregion

		#region Fields

		protected bool doAlpha;
		protected string fontName;
		protected OsdFont font;
		protected OsdColor selectedTextColor;
		protected int itemSpacing;
		protected bool standalone;
		protected bool useHotZones;
		protected int paddingLeft;
		protected int paddingRight;
		
		protected OsdMenuImage backgroundImage = new OsdMenuImage();
		protected OsdMenuButton button = new OsdMenuButton();

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DvbViewerSkinner.OsdMenu"/> class.
		/// </summary>
		public OsdMenu()
		{
			// Registers the two prototype subcontrols under fixed names. UpdateFrom copies into
			// these same instances rather than replacing them, so the registration stays valid.
			AddSubcontrol(BackgroundImage, "BackgroundImage");
			AddSubcontrol(Button, "Button");
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// Gets enabled state.
		/// </summary>
		[Browsable(false)]
		public override bool Enabled
		{
			get { return true; }
			// A menu is always enabled. The setter ignores the value but still raises the change
			// notification.
			set { enabled = true; OnPropertyChanged("Enabled");; }
		}
		
		[DisplayName("Ausblenden"),
		Category("Darstellung"),
		DefaultValue(false),
		Description("Legt fest, ob die am oberen und unteren Rand liegenden Menüeinträge zunehmend transparent dargestellt werden.")]
		public bool DoAlpha
		{
			get { return doAlpha; }
			set { doAlpha = value; OnPropertyChanged("DoAlpha");; }
		}
		
		[Category("Darstellung"),
		DefaultValue(null),
		DisplayName("Schriftart"),
		Description("Die Schriftart der nicht ausgewählten Menüeinträge.")]
		/// <summary>
		/// Gets or sets the small font.
		/// </summary>
		public OsdFont Font
		{
			get { return font; }
			// An empty font falls back to the default menu's font, so after a set the property
			// never holds an empty font.
			set { font = value.IsEmpty ? DefaultMenu.Font : value; OnPropertyChanged("Font");; }
		}
		
		[Description("Die Textfarbe des ausgewählten Menüeintrags."),
		Category("Darstellung"),
		DisplayName("Auswahltextfarbe")]
		/// <summary>
		/// Gets or sets the text color of the selected item.
		/// </summary>
		public OsdColor SelectedTextColor
		{
			get { return selectedTextColor; }
			// An empty color falls back to the default menu's selected text color.
			set { selectedTextColor = value.IsEmpty ? DefaultMenu.SelectedTextColor : value; OnPropertyChanged("SelectedTextColor");; }
		}
		
		[DisplayName("Abstand"),
		Category("Layout"),
		DefaultValue(0),
		Description("Der Abstand zwischen zwei Listeneinträgen in Pixeln.")]
		/// <summary>
		/// Gets or sets the item spacing.
		/// </summary>
		public int ItemSpacing
		{
			get { return itemSpacing; }
			set { itemSpacing = value;  OnPropertyChanged("ItemSpacing");; }
		}
		
		
		[DisplayName(""),
		Category("Verhalten"),
		DefaultValue(false),
		Description("Legt fest, ob mit der Links-/Rechts-Navigation seitenweise in der Liste geblättert werden kann.")]
		/// <summary>
		/// Gets or sets a value indicating whether the menu is standalone.
		/// If true, left/right keyboard navigation pages through the menu items.
		/// </summary>
		public bool Standalone
		{
			get { return standalone; }
			set { standalone = value; OnPropertyChanged("Standalone");; }
		}
		
		
		[DisplayName("Autom. Blättern"),
		Category("Verhalten"),
		ReadOnly(true),
		DefaultValue(true),
		Description("Legt fest, ob das Menü automatisch geblättert wird, wenn sich " +
		            "der Mauszeiger am oberen bzw. unteren Rand befindet. (Ist immer aktiviert.)")]
		/// <summary>
		/// Gets or sets a value indicating whether to use hot zones.
		/// </summary>
		public bool UseHotZones
		{
			get { return useHotZones; }
			set { useHotZones = value; OnPropertyChanged("UseHotZones");; }
		}
		
		[Description("Der Abstand der Menü-Buttons zum linken Rand des Menüs."),
		Category("Layout"),
		DisplayName("Innenabstand links")]
		/// <summary>
		/// Gets or sets left padding of menu items.
		/// </summary>
		public int PaddingLeft
		{
			get { return paddingLeft; }
			set { paddingLeft = value; OnPropertyChanged("PaddingLeft");; }
		}
		
		[Category("Layout"),
		Description("Der Abstand der Menü-Buttons zum rechten Rand des Menüs."),
		DisplayName("Innenabstand rechts")]
		/// <summary>
		/// Gets or sets right padding of menu items.
		/// </summary>
		public int PaddingRight
		{
			get { return paddingRight; }
			set { paddingRight = value; OnPropertyChanged("PaddingRight");; }
		}
		
		
		[Description("Das Bild, das im Hintergrund des Menüs angezeigt wird."),
		Category("Unterelemente"),
		DisplayName("Hintergrundbild")]
		/// <summary>
		/// Gets or sets the image displayed in the background of the menu.
		/// </summary>
		public OsdMenuImage BackgroundImage
		{
			get { return backgroundImage; }
			set { backgroundImage = value; OnPropertyChanged("BackgroundImage");; }
		}
		
		[Description("Die Schaltfläche, die den ausgewählten Menüeintrag darstellt."),
		Category("Unterelemente"),
		DisplayName("Menüschaltfläche")]
		/// <summary>
		/// Gets or sets a prototype for the buttons.
		/// </summary>
		public OsdMenuButton Button
		{
			get { return button; }
			set { button = value; OnPropertyChanged("Button");; }
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Paints this menu.
		/// </summary>
		/// <param name="g">Graphics object to paint with.</param>
		public override void Paint(Graphics g)
		{
			if (ShowBorder) {
				using (Pen borderPen = new Pen(Color.FromArgb(100, Button.Label.TextColor))) {
					g.DrawRectangle(borderPen, new Rectangle(location, new Size(Width - 1, Height - 1)));
				}
			}
			
			BackgroundImage.Location = new Point();
			BackgroundImage.Size = Size;
			BackgroundImage.Paint(g, Rectangle);
			
			// Y position to paint selected button
			int centeredY = Height / 2 - Button.Height / 2;
			
			// The selected button is centred vertically and stretched between the paddings; for
			// example, Width 300 with padding 4 and 4 gives a button 292 wide.
			Button.Location = new Point(paddingLeft, centeredY);
			Button.Size = new Size(Width - paddingLeft - paddingRight, Button.Size.Height);
			Button.PaintFocus(g, Rectangle, true, selectedTextColor);
			
			// Vertical step between items; for example, a button height of 30 and spacing of 2
			// give 32.
			int adder = Button.Height + itemSpacing;
			int itemsPainted = 0;
			// The upper loop keeps going while at most 45% of a button sticks out above the top.
			// With a button height of 30 it stops once upY drops below -13. A step of zero or less
			// would never get there, so then only the selected button is painted.
			int upY = centeredY - adder;
			
			// Paint buttons from above the center to the top
			while (adder > 0 && upY >= -(int)(Button.Height * 0.45)) {
				Button.Location = new Point(paddingLeft, upY);
				// Opacity is the button's bottom relative to half the height, so items fade toward
				// the top edge. With Height 400, a bottom of 100 gives 0.5.
				double alpha = doAlpha ? (double) Button.Bottom / (Height / 2) : 1.0;
				OsdColor textColor = new OsdColor(Unclassified.Drawing.ColorMath.Blend(Color.Transparent, Button.Label.TextColor, alpha));
				Button.PaintFocus(g, Rectangle, false, textColor);
				// Counts the upper items so that the lower loop paints exactly as many, keeping
				// the list symmetric around the selection.
				++itemsPainted;
				upY -= adder;
			}
			
			int downY = centeredY + adder;
			
			// Paint buttons from below the center to the bottom
			for (; itemsPainted > 0; --itemsPainted) {
				Button.Location = new Point(paddingLeft, downY);
				// Mirror of the upper fade, measured from the centre down. With Height 400, a top
				// of 300 gives 1 - 100/200 = 0.5.
				double alpha = doAlpha ? 1.0 - (double) (Button.Top - Height / 2) / (Height / 2) : 1.0;
				OsdColor textColor = new OsdColor(Unclassified.Drawing.ColorMath.Blend(Color.Transparent, Button.Label.TextColor, alpha));
				Button.PaintFocus(g, Rectangle, false, textColor);
				downY += adder;
			}
		}
		
		/// <summary>
		/// Loads a menu from a XML element.
		/// </summary>
		/// <param name="xel">XML element.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		public override void LoadFromXml(XmlElement xel, bool references)
		{
			base.LoadFromXml(xel, references);
			
			if (references) {
				paddingLeft = 4;
				paddingRight = 4;
			}
			
			// Forced on regardless of anything the base loader read.
			enabled = true;
			
			// Every attribute missing from the XML takes the default menu's value, except that a
			// reference keeps the padding of 4 set above.
			doAlpha = Common.GetXmlBool(xel, "doalpha", DefaultMenu.doAlpha);
			fontName = Common.GetXmlString(xel, "smallfont", DefaultMenu.fontName);
			// The font object is resolved from the name; the name itself is kept separately in
			// fontName.
			font = Common.GetFontForName(fontName);
			selectedTextColor = Common.GetXmlColor(xel, "selectedcolor", DefaultMenu.SelectedTextColor);
			itemSpacing = Common.GetXmlInt(xel, "space", DefaultMenu.itemSpacing);
			standalone = Common.GetXmlBool(xel, "standalone", DefaultMenu.standalone);
			useHotZones = Common.GetXmlBool(xel, "usehotzones", DefaultMenu.useHotZones);
			paddingLeft = Common.GetXmlInt(xel, "xoffset", references ? paddingLeft : DefaultMenu.paddingLeft);
			paddingRight = Common.GetXmlInt(xel, "widthoffset", references ? paddingRight : DefaultMenu.paddingRight);
		}
		
		/// <summary>
		/// Loads the subcontrols from a XML element.
		/// </summary>
		/// <param name="xel">XML element.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		public override void LoadSubcontrols(XmlElement xel, bool references)
		{
			base.LoadSubcontrols(xel, references);
			
			foreach (XmlNode node in xel.SelectNodes("subcontrols/control")) {
				// The description is matched case-insensitively, and descriptions that match no
				// case are ignored.
				switch (Common.GetXmlString((XmlElement) node, "description", "").ToLower()) {
					case "image":
						BackgroundImage.LoadFromXml((XmlElement) node, DefaultMenu.BackgroundImage);
						break;
					case "button":
						// For reference skins only, a button without textoffsetx gets 10 written
						// into the XML node before loading. Int32.MinValue serves as the marker
						// for a missing attribute, and an existing value is kept.
						if (references && Common.GetXmlInt((XmlElement) node, "textoffsetx", Int32.MinValue) == Int32.MinValue) {
							Common.AddXml((XmlElement) node, "textoffsetx", 10);
						}
						Button.LoadFromXml((XmlElement) node, DefaultMenu.Button);
						break;
				}
			}
			
			// Any subcontrol the XML did not supply is copied from the default menu.
			if (!BackgroundImage.IsLoaded) {
				BackgroundImage.UpdateFrom(DefaultMenu.BackgroundImage);
			}
			if (!Button.IsLoaded) {
				Button.UpdateFrom(DefaultMenu.Button);
			}
		}
		
		/// <summary>
		/// Adds local properties to a XML element that represents this object.
		/// </summary>
		/// <param name="xel">XML element to add the properties to.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			base.ToXmlLocal(xel, references);
			
			// Each value is passed together with the default menu's counterpart and the references
			// flag.
			Common.AddXml(xel, "space", itemSpacing, DefaultMenu.itemSpacing, references);
			Common.AddXml(xel, "smallfont", font, DefaultMenu.font, references);
			Common.AddXml(xel, "usehotzones", useHotZones, DefaultMenu.useHotZones, references);
			Common.AddXml(xel, "doalpha", doAlpha, DefaultMenu.doAlpha, references);
			Common.AddXml(xel, "widthoffset", paddingRight, DefaultMenu.paddingRight, references);
			Common.AddXml(xel, "xoffset", paddingLeft, DefaultMenu.paddingLeft, references);
			Common.AddXml(xel, "selectedcolor", selectedTextColor, DefaultMenu.SelectedTextColor, references);
			Common.AddXml(xel, "standalone", standalone, DefaultMenu.standalone, references);
		}
		
		/// <summary>
		/// Adds the subcontrols to a XML element representing this object.
		/// </summary>
		/// <param name="xel">XML element to add the subcontrols to.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// Button is written before BackgroundImage.
			Common.AddSubcontrols(xel, references, Button, BackgroundImage);
		}

		/// <summary>
		/// Tells the controls to update the fonts without the possibly costly variable resolution.
		/// </summary>
		public override void TouchFonts()
		{
			base.TouchFonts();
			// Registers the current font's name without resolving variables.
			Common.GetNameForFont(font, true);
		}
		
		/// <summary>
		/// Copies the specified other.
		/// </summary>
		/// <param name="other">The other.</param>
		public void UpdateFrom(OsdMenu other)
		{
			base.UpdateFrom(other);
			
			// Copies the plain fields one by one; subcontrols follow below.
			doAlpha = other.doAlpha;
			fontName = other.fontName;
			font = other.font;
			selectedTextColor = other.selectedTextColor;
			itemSpacing = other.itemSpacing;
			standalone = other.standalone;
			useHotZones = other.useHotZones;
			paddingLeft = other.paddingLeft;
			paddingRight = other.paddingRight;
			
			// Copies into the existing subcontrol instances instead of replacing them.
			button.UpdateFrom(other.button);
			backgroundImage.UpdateFrom(other.backgroundImage);
		}
		
		/// <summary>
		/// Returns a string that represents the current <see cref="DvbViewerSkinner.OsdMenu"/>.
		/// </summary>
		/// <returns>A string that represents the current <see cref="DvbViewerSkinner.OsdMenu"/>.</returns>
		public override string ToString()
		{
			return String.Format("Menu {{{0}}}", description);
		}
		
		#endregion
	}
}
