#region Using directives
using System;
using System.Drawing;
using System.Xml;
using SD = System.Drawing;
#endregion

namespace DvbViewerSkinner
{
	/// <summary>
	/// Provides a navigatable button that triggers an action when pressed.
	/// </summary>
	public class OsdButton : OsdControl, INavigatableOsdControl
	{
		#region Private fields
		
		/// <summary>
		/// The default instance supplies fallback values for every attribute missing from the XML,
		/// and the baseline that saving compares against to leave out unchanged values.
		/// </summary>
		private static OsdButton defaultButton = new OsdButton();
		protected int controlUp;
		protected int controlDown;
		protected int controlLeft;
		protected int controlRight;
		protected string action;
		protected string application;
		protected string arguments;
		protected string scriptFunction;
		protected int textOffsetX;
		protected string hyperlink;
		protected OsdButtonImage focusImage = new OsdButtonImage();
		protected OsdButtonImage noFocusImage = new OsdButtonImage();
		protected OsdButtonLabel label = new OsdButtonLabel();
		
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Returns the default OsdButton instance. This can be used as
		/// default value of other properties to check whether they should be
		/// serialized and if and how they can be inherited to other OsdButton
		/// instances.
		/// </summary>
		public static OsdButton DefaultButton
		{
			get { return defaultButton; }
		}
		
		/// <summary>
		/// Gets or sets the control ID of a control above the current one,
		/// used for keyboard and remote control navigation.
		/// </summary>
		[System.ComponentModel.Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Category("Navigation")]
		[DisplayName("Hoch")]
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
		[System.ComponentModel.Category("Navigation")]
		[System.ComponentModel.Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
		[System.ComponentModel.DefaultValue(0)]
		[DisplayName("Runter")]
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
		[System.ComponentModel.Category("Navigation")]
		[System.ComponentModel.Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
		[System.ComponentModel.DefaultValue(0)]
		[DisplayName("Links")]
		public int ControlLeft
		{
			get { return controlLeft; }
			set
			{
				controlLeft = value;
				OnPropertyChanged("ControlLeft");
			}
		}
		
		/// <summary>
		/// Gets or sets the control ID of a control right to the current one,
		/// used for keyboard and remote control navigation.
		/// </summary>
		[System.ComponentModel.Category("Navigation")]
		[System.ComponentModel.DefaultValue(0)]
		[DisplayName("Rechts")]
		[System.ComponentModel.Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
		public int ControlRight
		{
			get { return controlRight; }
			set
			{
				controlRight = value;
				OnPropertyChanged("ControlRight");
			}
		}
		
		/// <summary>
		/// Gets or sets the action of this button when pressed.
		/// </summary>
		[DisplayName("Aktion")]
		[System.ComponentModel.Description("Die Aktion, die durch die Schaltfläche ausgelöst wird.")]
		[System.ComponentModel.Category("Verhalten")]
		[System.ComponentModel.TypeConverter(typeof(ActionListConverter))]
		public string Action
		{
			get { return action; }
			set
			{
				action = value;
				OnPropertyChanged("Action");
			}
		}
		
		/// <summary>
		/// Gets or sets the application started when the button is pressed.
		/// </summary>
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Category("Verhalten")]
		[DisplayName("")]
		public string Application
		{
			get { return application; }
			set
			{
				application = value;
				OnPropertyChanged("Application");
			}
		}
		
		/// <summary>
		/// Gets or sets the arguments to the application executed when the
		/// button is pressed.
		/// </summary>
		[System.ComponentModel.Category("Verhalten")]
		[System.ComponentModel.Description("")]
		[DisplayName("")]
		public string Arguments
		{
			get { return arguments; }
			set
			{
				arguments = value;
				OnPropertyChanged("Arguments");
			}
		}
		
		/// <summary>
		/// Gets or sets the name of the VBScript function in the theme script
		/// that is executed when the button is pressed.
		/// </summary>
		[System.ComponentModel.Category("Verhalten")]
		[System.ComponentModel.TypeConverter(typeof(ScriptFunctionListConverter))]
		[DisplayName("")]
		[System.ComponentModel.Description("")]
		public string ScriptFunction
		{
			get { return scriptFunction; }
			set
			{
				scriptFunction = value;
				OnPropertyChanged("ScriptFunction");
			}
		}
		
		/// <summary>
		/// Gets or sets the offset in pixel of the X coordinate of the Label.
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Category("Layout")]
		[DisplayName("")]
		[System.ComponentModel.Description("Die Breite in Pixeln, um die der Text vom linken Rand nach rechts verschoben wird.")]
		public int TextOffsetX
		{
			get { return textOffsetX; }
			set
			{
				textOffsetX = value;
				OnPropertyChanged("TextOffsetX");
			}
		}
		
		/// <summary>
		/// Gets or sets the hyperlink followed when the button is pressed.
		/// </summary>
		[System.ComponentModel.Description("")]
		[System.ComponentModel.TypeConverter(typeof(HyperlinkListConverter))]
		[System.ComponentModel.Category("Navigation")]
		[DisplayName("")]
		public string Hyperlink
		{
			get { return hyperlink; }
			set {
				hyperlink = value;
				OnPropertyChanged("Hyperlink");
			}
		}
		
		/// <summary>
		/// Gets or sets the image displayed as focused background.
		/// </summary>
		[System.ComponentModel.Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird.")]
		[DisplayName("")]
		[System.ComponentModel.Category("Unterelemente")]
		public OsdButtonImage FocusImage
		{
			get { return focusImage; }
			set {
				focusImage = value;
				OnPropertyChanged("FocusImage");
			}
		}
		
		/// <summary>
		/// Gets or sets the image displayed as background when the button is not selected.
		/// </summary>
		[System.ComponentModel.Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird.")]
		[System.ComponentModel.Category("Unterelemente")]
		[DisplayName("")]
		public OsdButtonImage NoFocusImage
		{
			get { return noFocusImage; }
			set {
				noFocusImage = value;
				OnPropertyChanged("NoFocusImage");
			}
		}
		
		/// <summary>
		/// Gets or sets the text that appears on this button.
		/// </summary>
		[System.ComponentModel.Category("Unterelemente")]
		[DisplayName("")]
		[System.ComponentModel.Description("Der Text, der auf der Schaltfläche angezeigt wird.")]
		public OsdButtonLabel Label
		{
			get { return label; }
			set {
				label = value;
				OnPropertyChanged("Label");
			}
		}
		
		/// <summary>
		/// This is a shortcut to the label's text. It raises the change event for "Label", so
		/// listeners watching "Text" are not notified.
		/// </summary>
		[DisplayName("Text")]
		[System.ComponentModel.Description("Der im Element angezeigte Text.")]
		[System.ComponentModel.Category("Darstellung")]
		public string Text {
			get { return label.Text; }
			set {
				label.Text = value;
				OnPropertyChanged("Label");
			}
		}
		
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Subcontrols are registered under their property names; replacing a field through its
		/// setter does not register the new object.
		/// </summary>
		public OsdButton()
		{
			AddSubcontrol(FocusImage, "FocusImage");
			AddSubcontrol(NoFocusImage, "NoFocusImage");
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
			// The preview always draws the focus image, never the no-focus image, stretched over
			// the whole button.
			FocusImage.Location = new Point(0, 0);
			FocusImage.Size = Size;
			FocusImage.Paint(g, Rectangle);

			// The label is shifted right by the text offset and narrowed by the same amount. With
			// Width 120 and offset 10, it spans x 10 to 120 at width 110. An offset larger than
			// the width gives a negative width.
			Label.Location = new Point(textOffsetX, 0);
			Label.Size = new Size(Width - textOffsetX, Height);
			Label.Paint(g, Rectangle);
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
			
			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);
			controlLeft = Common.GetXmlInt(xel, "left", 0);
			controlRight = Common.GetXmlInt(xel, "right", 0);
			
			// Missing attributes take the default button's values instead of empty strings, so
			// partial skin files inherit the defaults.
			action = Common.GetXmlString(xel, "action", DefaultButton.Action);
			application = Common.GetXmlString(xel, "application", DefaultButton.Application);
			arguments = Common.GetXmlString(xel, "arguments", DefaultButton.Arguments);
			scriptFunction = Common.GetXmlString(xel, "script", DefaultButton.ScriptFunction);
			textOffsetX = Common.GetXmlInt(xel, "textoffsetx", DefaultButton.TextOffsetX);
			hyperlink = Common.GetXmlString(xel, "hyperlink", DefaultButton.Hyperlink);
			
			// The raw action, script and hyperlink values are passed through each list converter's
			// MatchValue; saving converts them back with GetID. The two steps have to stay
			// matched.
			ActionListConverter actionListConverter = new ActionListConverter();
			action = actionListConverter.MatchValue(action, null);
			
			ScriptFunctionListConverter scriptFunctionListConverter = new ScriptFunctionListConverter();
			scriptFunction = scriptFunctionListConverter.MatchValue(scriptFunction, null);
			
			HyperlinkListConverter hyperlinkListConverter = new HyperlinkListConverter();
			hyperlink = hyperlinkListConverter.MatchValue(hyperlink, null);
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
			
			foreach (XmlNode xn in xel.SelectNodes("subcontrols/control"))
			{
				// Descriptions are compared in lower case; unknown subcontrol entries are ignored.
				switch (Common.GetXmlString((XmlElement) xn, "description", "").ToLower())
				{
					case "imgfocus":
						FocusImage.LoadFromXml((XmlElement) xn, DefaultButton.FocusImage);
						break;
					case "imgnofocus":
						NoFocusImage.LoadFromXml((XmlElement) xn, DefaultButton.NoFocusImage);
						break;
					case "buttonlabel":
						Label.LoadFromXml((XmlElement) xn, DefaultButton.Label);
						break;
				}
			}
			
			// A subcontrol absent from the XML is reset to the default button's version.
			if (!FocusImage.IsLoaded) {
				FocusImage.UpdateFrom(DefaultButton.FocusImage);
			}
			if (!NoFocusImage.IsLoaded) {
				NoFocusImage.UpdateFrom(DefaultButton.NoFocusImage);
			}
			if (!Label.IsLoaded) {
				Label.UpdateFrom(DefaultButton.Label);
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
			Common.AddXml(xel, "left", controlLeft);
			Common.AddXml(xel, "right", controlRight);
			
			// Values are compared in their saved ID form, so a value is omitted when it equals the
			// default, unless references forces every value to be written.
			Common.AddXml(xel, "action", ActionListConverter.GetID(action), ActionListConverter.GetID(DefaultButton.Action), references);
			Common.AddXml(xel, "application", application, DefaultButton.Application, references);
			Common.AddXml(xel, "arguments", arguments, DefaultButton.Arguments, references);
			Common.AddXml(xel, "script", ScriptFunctionListConverter.GetID(scriptFunction), ScriptFunctionListConverter.GetID(DefaultButton.ScriptFunction), references);
			Common.AddXml(xel, "textoffsetx", textOffsetX, DefaultButton.TextOffsetX, references);
			Common.AddXml(xel, "hyperlink", HyperlinkListConverter.GetID(hyperlink), HyperlinkListConverter.GetID(DefaultButton.Hyperlink), references);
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
			Common.AddSubcontrols(xel, references, FocusImage, NoFocusImage, Label);
		}
		
		#endregion
		
		/// <summary>
		/// Updates the properties in this control from another one.
		/// </summary>
		/// <param name="other">The control where the changes are taken from.</param>
		public void UpdateFrom(OsdButton other) {
			// Navigation IDs are not copied; only appearance and behaviour are inherited.
			base.UpdateFrom(other);
			
			action = other.action;
			application = other.application;
			arguments = other.arguments;
			scriptFunction = other.scriptFunction;
			textOffsetX = other.textOffsetX;
			hyperlink = other.hyperlink;

			focusImage.UpdateFrom(other.focusImage);
			noFocusImage.UpdateFrom(other.noFocusImage);
			label.UpdateFrom(other.label);
		}
		
		/// <summary>
		/// Creates a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString() {
			return "Button: " + Text + " {" + description + "}";
		}
	}
}
