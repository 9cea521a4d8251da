#region Using directives
using System;
using System.Drawing;
using System.Xml;
#endregion

namespace DvbViewerSkinner
{
	/// <summary>
	/// Provides a navigatable slider to select a value within a range.
	/// </summary>
	public class OsdSlider : OsdControl, INavigatableOsdControl
	{
		#region Private fields
		
		/// <summary>
		/// The default instance is built with the same constructor as any slider, so its
		/// subcontrols and fields hold the plain initial values; loading and saving compare against
		/// it to decide what to inherit or omit.
		/// </summary>
		private static OsdSlider defaultSlider = new OsdSlider();
		protected int controlUp;
		protected int controlDown;
		protected OsdUpDownType upDownType;
		protected OsdSliderImage backgroundImage = new OsdSliderImage();
		protected OsdSliderGripImage middleImage = new OsdSliderGripImage();
		protected OsdSliderGripImage middleFocusImage = new OsdSliderGripImage();
		protected OsdSliderLabel label = new OsdSliderLabel();
		
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Returns the default OsdSlider instance. This can be used as
		/// default value of other properties to check whether they should be
		/// serialized and if and how they can be inherited to other OsdSlider
		/// instances.
		/// </summary>
		public static OsdSlider DefaultSlider
		{
			get { return defaultSlider; }
		}
		
		/// <summary>
		/// Gets or sets the control ID of a control above the current one,
		/// used for keyboard and remote control navigation.
		/// </summary>
		[DisplayName("Hoch")]
		[System.ComponentModel.Category("Navigation")]
		[System.ComponentModel.Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
		[System.ComponentModel.DefaultValue(0)]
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
		/// Gets or sets the control ID of a control below the current one,
		/// used for keyboard and remote control navigation.
		/// </summary>
		[DisplayName("Runter")]
		[System.ComponentModel.Category("Navigation")]
		[System.ComponentModel.Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
		[System.ComponentModel.DefaultValue(0)]
		public int ControlDown
		{
			get { return controlDown; }
			set
			{
				controlDown = value;
				OnPropertyChanged("ControlDown");
			}
		}
		
		/// <summary>
		/// Gets or sets the control ID of a control left to the current one,
		/// used for keyboard and remote control navigation.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int ControlLeft
		{
			// The slider only navigates up and down; int.MinValue marks that no left or right
			// target exists, and the setter discards any value so the interface can still be
			// implemented.
			get { return int.MinValue; }
			set { }
		}
		
		/// <summary>
		/// Gets or sets the control ID of a control right to the current one,
		/// used for keyboard and remote control navigation.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int ControlRight
		{
			get { return int.MinValue; }
			set { }
		}
		
		/// <summary>
		/// The blank description, category and display name are still passed to the property grid
		/// as they stand.
		/// </summary>
		[System.ComponentModel.Description("")]
		[System.ComponentModel.DefaultValue(OsdUpDownType.Integer)]
		[System.ComponentModel.Category("")]
		[DisplayName("")]
		public OsdUpDownType UpDownType
		{
			get { return upDownType; }
			set {
				upDownType = value;
				OnPropertyChanged("UpDownType");
			}
		}
		
		/// <summary>
		/// Gets or sets the image displayed as background behind the slider.
		/// </summary>
		[System.ComponentModel.Category("Unterelemente")]
		[System.ComponentModel.Description("Das Bild, das im Hintergrund des Elements angezeigt wird.")]
		[DisplayName("")]
		public OsdSliderImage BackgroundImage
		{
			get { return backgroundImage; }
			set {
				backgroundImage = value;
				OnPropertyChanged("BackgroundImage");
			}
		}
		
		/// <summary>
		/// Gets or sets the image displayed at the slider when it is not selected.
		/// </summary>
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Category("Unterelemente")]
		[DisplayName("")]
		public OsdSliderGripImage MiddleImage
		{
			get { return middleImage; }
			set {
				middleImage = value;
				OnPropertyChanged("MiddleImage");
			}
		}
		
		/// <summary>
		/// Gets or sets the image displayed at the slider when it is selected.
		/// </summary>
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Category("Unterelemente")]
		[DisplayName("")]
		public OsdSliderGripImage MiddleFocusImage
		{
			get { return middleFocusImage; }
			set {
				middleFocusImage = value;
				OnPropertyChanged("MiddleFocusImage");
			}
		}
		
		/// <summary>
		/// Gets or sets the text displayed at the slider.
		/// </summary>
		[System.ComponentModel.Description("")]
		[DisplayName("")]
		[System.ComponentModel.Category("Unterelemente")]
		public OsdSliderLabel Label
		{
			get { return label; }
			set {
				label = value;
				OnPropertyChanged("Label");
			}
		}
				
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Subcontrols are registered under their property names; the same four objects must stay
		/// referenced by the fields, because the setters replace the field without registering the
		/// new instance.
		/// </summary>
		public OsdSlider()
		{
			AddSubcontrol(BackgroundImage, "BackgroundImage");
			AddSubcontrol(MiddleImage, "MiddleImage");
			AddSubcontrol(MiddleFocusImage, "MiddleFocusImage");
			AddSubcontrol(Label, "Label");
		}
		
		#endregion
		
		#region Paint function
		
		/// <summary>
		/// Paints this OSD element into the specified graphics surface.
		/// No drawing is done in areas outside the Rectangle area of the
		/// graphics surface.
		/// </summary>
		/// <param name="g">The graphics surface where this element is drawn.</param>
		public override void Paint(Graphics g)
		{
			// The background is stretched to the whole slider on every paint, so its own stored
			// location and size never matter for the preview.
			BackgroundImage.Location = new Point(0, 0);
			BackgroundImage.Size = Size;
			BackgroundImage.Paint(g, Rectangle);

			// The grip is centred at 40 percent of the width. With Width 200 and a grip 20 wide,
			// it is drawn at x = 80 - 10 = 70.
			MiddleImage.Location = new Point((int) (Width * 0.4) - (MiddleImage.Width / 2), 0);
			MiddleImage.Paint(g, Rectangle);
		}
		
		#endregion
		
		#region Load and save functions
		
		/// <summary>
		/// Loads the element content from the specified XML element.
		/// </summary>
		/// <param name="xel">The XML element from which to load the content.</param>
		/// <param name="references">Specifies whether the user has selected the
		/// option to inherit default values. This is usefull for creating the
		/// properties dialog but usually has no meaning at runtime.</param>
		public override void LoadFromXml(XmlElement xel, bool references)
		{
			base.LoadFromXml(xel, references);
			
			// Missing navigation IDs read as 0, which matches the DefaultValue(0) shown in the
			// property grid.
			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);

			// Only "int", "float" and "string" are recognised, and they are case sensitive; an
			// absent or unknown subtype falls back to the default slider's type.
			switch (Common.GetXmlString(xel, "subtype", ""))
			{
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
					upDownType = DefaultSlider.UpDownType;
					break;
			}
		}
				
		/// <summary>
		/// Loads the subcontrols of this element from the specified XML element.
		/// </summary>
		/// <param name="xel">The XML element from which to load the subcontrols.</param>
		/// <param name="references">Specifies whether the user has selected the
		/// option to inherit default values. This is usefull for creating the
		/// properties dialog but usually has no meaning at runtime.</param>
		public override void LoadSubcontrols(XmlElement xel, bool references)
		{
			base.LoadSubcontrols(xel, references);
			
			// Subcontrols are matched by their description, ignoring case; entries with other
			// descriptions are skipped. A later entry with the same description loads over an
			// earlier one.
			foreach (XmlNode xn in xel.SelectNodes("subcontrols/control"))
			{
				switch (Common.GetXmlString((XmlElement) xn, "description", "").ToLower())
				{
					case "background":
						BackgroundImage.LoadFromXml((XmlElement) xn, DefaultSlider.BackgroundImage);
						break;
					case "mid":
						MiddleImage.LoadFromXml((XmlElement) xn, DefaultSlider.MiddleImage);
						break;
					case "midfocus":
						MiddleFocusImage.LoadFromXml((XmlElement) xn, DefaultSlider.MiddleFocusImage);
						break;
					case "label":
						Label.LoadFromXml((XmlElement) xn, DefaultSlider.Label);
						break;
				}
			}
			
			// A subcontrol absent from the XML takes all its settings from the default slider, so
			// the preview does not keep values from before the load.
			if (!BackgroundImage.IsLoaded) {
				BackgroundImage.UpdateFrom(DefaultSlider.BackgroundImage);
			}
			if (!MiddleImage.IsLoaded) {
				MiddleImage.UpdateFrom(DefaultSlider.MiddleImage);
			}
			if (!MiddleFocusImage.IsLoaded) {
				MiddleFocusImage.UpdateFrom(DefaultSlider.MiddleFocusImage);
			}
			if (!Label.IsLoaded) {
				Label.UpdateFrom(DefaultSlider.Label);
			}
		}
		
		/// <summary>
		/// Writes this element local properties to the specified XML element.
		/// </summary>
		/// <param name="xel">The XML element where this local properties are written to.</param>
		/// <param name="references">Specifies whether the user has selected the
		/// option to inherit default values. This is usefull for creating a
		/// theme definition file that contains all settings fo the theme creator
		/// but usually has no meaning at runtime.</param>
		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			base.ToXmlLocal(xel, references);
			
			Common.AddXml(xel, "up", controlUp);
			Common.AddXml(xel, "down", controlDown);
			
			// The subtype is written only when it differs from the default, or always when
			// references is set. Loading maps an absent subtype back to the default, so the round
			// trip keeps the value.
			if (upDownType != DefaultSlider.UpDownType || references) {
				switch (upDownType) {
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
		
		/// <summary>
		/// Writes the subcontrols of this element to the specified XML element.
		/// </summary>
		/// <param name="xel">The XML element where the subcontrols are written to.</param>
		/// <param name="references">Specifies whether the user has selected the
		/// option to inherit default values. This is usefull for creating a
		/// theme definition file that contains all settings fo the theme creator
		/// but usually has no meaning at runtime.</param>
		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			Common.AddSubcontrols(xel, references, BackgroundImage, MiddleImage, MiddleFocusImage, Label);
		}
		
		#endregion
		
		/// <summary>
		/// Updates the properties in this control from another one.
		/// </summary>
		/// <param name="other">The control where the changes are taken from.</param>
		public void UpdateFrom(OsdSlider other) {
			// Navigation IDs are not copied, so inheriting from another slider never changes where
			// this one navigates.
			base.UpdateFrom(other);
			
			upDownType = other.upDownType;

			backgroundImage.UpdateFrom(other.backgroundImage);
			middleImage.UpdateFrom(other.middleImage);
			middleFocusImage.UpdateFrom(other.middleFocusImage);
			label.UpdateFrom(other.label);
		}
		
		/// <summary>
		/// Creates a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString() {
			return "Slider {" + description + "}";
		}
	}
}
