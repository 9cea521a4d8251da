/*
 * Models an on-screen button with an icon, two text labels and a three-part background frame, one
 * set for the focused state and one for the unfocused state, and moves it to and from a skin's
 * XML. Loading runs in two passes: LoadFromXml reads the button's own attributes, and
 * LoadSubcontrols fills the nine child parts from "subcontrols/control" elements. Any value or
 * part that the XML omits falls back to the shared DefaultIconButton instance, which ToXmlLocal
 * also passes to Common.AddXml when writing. Paint lays the parts out inside the control's own
 * Width and Height before drawing them.
 */
using System.Drawing;
using System.Xml;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Holds four navigation target IDs, the behaviour settings (action, application, arguments,
	/// script, hyperlink), layout offsets and nine child parts that are registered in the
	/// constructor.
	/// </summary>
	public class OsdIconButton : OsdControl, INavigatableOsdControl
	{
		#region Eigenschaften

		/// <summary>
		/// Navigation targets are control IDs, and 0 is the initial value. Every setter in this
		/// region raises OnPropertyChanged after storing the value.
		/// </summary>
		protected int controlUp = 0;
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird."),
		 DefaultValue(0),
		 DisplayName("Hoch"),
		 Category("Navigation")]
		public int ControlUp
		{
			get { return controlUp; }
			set { controlUp = value; OnPropertyChanged("ControlUp"); }
		}

        protected int controlDown = 0;
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird."),
		 DefaultValue(0),
		 DisplayName("Runter"),
		 Category("Navigation")]
		public int ControlDown
		{
			get { return controlDown; }
			set { controlDown = value; OnPropertyChanged("ControlDown"); }
		}

        protected int controlLeft = 0;
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird."),
		 DefaultValue(0),
		 DisplayName("Links"),
		 Category("Navigation")]
		public int ControlLeft
		{
			get { return controlLeft; }
			set { controlLeft = value; OnPropertyChanged("ControlLeft"); }
		}

        protected int controlRight = 0;
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird."),
		 DefaultValue(0),
		 DisplayName("Rechts"),
		 Category("Navigation")]
		public int ControlRight
		{
			get { return controlRight; }
			set { controlRight = value; OnPropertyChanged("ControlRight"); }
		}

        /// <summary>
        /// The action, script function and hyperlink properties are edited through list converters,
        /// and the same converter types translate them when loading and saving.
        /// </summary>
        protected string action = null;
		[Description("Die Aktion, die durch die Schaltfläche ausgelöst wird."),
		 TypeConverter(typeof(ActionListConverter)),
		 DisplayName("Aktion"),
		 Category("Verhalten")]
		public string Action
		{
			get { return action; }
			set { action = value; OnPropertyChanged("Action"); }
		}

        protected string application = null;
		[Description(""),
		 DisplayName(""),
		 Category("Verhalten")]
		public string Application
		{
			get { return application; }
			set { application = value; OnPropertyChanged("Application"); }
		}

        protected string arguments = null;
		[Description(""),
		 DisplayName(""),
		 Category("Verhalten")]
		public string Arguments
		{
			get { return arguments; }
			set { arguments = value; OnPropertyChanged("Arguments"); }
		}

        protected string scriptFunction = null;
		[Description(""),
		 TypeConverter(typeof(ScriptFunctionListConverter)),
		 DisplayName(""),
		 Category("Verhalten")]
		public string ScriptFunction
		{
			get { return scriptFunction; }
			set { scriptFunction = value; OnPropertyChanged("ScriptFunction"); }
		}

		/// <summary>
		/// Offsets are relative to the button's top-left corner, as Paint uses them: Label1 and
		/// Label2 are placed at textOffset1 and textOffset2, and the icon at iconOffset.
		/// </summary>
		protected Point textOffset1 = new Point(0, 0);
		[Description(""),
		 DisplayName(""),
		 Category("Layout")]
		public Point TextOffset1
		{
			get { return textOffset1; }
			set { textOffset1 = value; OnPropertyChanged("TextOffset1"); }
		}

		protected Point textOffset2 = new Point(0, 0);
		[Description(""),
		 DisplayName(""),
		 Category("Layout")]
		public Point TextOffset2
		{
			get { return textOffset2; }
			set { textOffset2 = value; OnPropertyChanged("TextOffset2"); }
		}

		protected Point iconOffset = new Point(0, 0);
		[Description(""),
		 DisplayName(""),
		 Category("Layout")]
		public Point IconOffset
		{
			get { return iconOffset; }
			set { iconOffset = value; OnPropertyChanged("IconOffset"); }
		}

		protected string hyperlink;
		[Description(""),
		 TypeConverter(typeof(HyperlinkListConverter)),
		 DisplayName(""),
		 Category("Navigation")]
		public string Hyperlink
		{
			get { return hyperlink; }
			set { hyperlink = value; OnPropertyChanged("Hyperlink"); }
		}

		/// <summary>
		/// Each child part is created with the button and registered with AddSubcontrol in the
		/// constructor, so these instances are the ones the base class knows about.
		/// </summary>
		protected OsdIconButtonImage iconImage = new OsdIconButtonImage();
		[Description(""),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdIconButtonImage IconImage
		{
			get { return iconImage; }
			set { iconImage = value; OnPropertyChanged("IconImage"); }
		}

		protected OsdButtonImage leftFocusImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonImage LeftFocusImage
		{
			get { return leftFocusImage; }
			set { leftFocusImage = value; OnPropertyChanged("LeftFocusImage"); }
		}

		protected OsdButtonImage middleFocusImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonImage MiddleFocusImage
		{
			get { return middleFocusImage; }
			set { middleFocusImage = value; OnPropertyChanged("MiddleFocusImage"); }
		}

		protected OsdButtonImage rightFocusImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonImage RightFocusImage
		{
			get { return rightFocusImage; }
			set { rightFocusImage = value; OnPropertyChanged("RightFocusImage"); }
		}

		protected OsdButtonImage leftImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonImage LeftImage
		{
			get { return leftImage; }
			set { leftImage = value; OnPropertyChanged("LeftImage"); }
		}

		protected OsdButtonImage middleImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonImage MiddleImage
		{
			get { return middleImage; }
			set { middleImage = value; OnPropertyChanged("MiddleImage"); }
		}

		protected OsdButtonImage rightImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonImage RightImage
		{
			get { return rightImage; }
			set { rightImage = value; OnPropertyChanged("RightImage"); }
		}

		protected OsdButtonLabel label1 = new OsdButtonLabel();
		[Description("Der Text, der auf der Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonLabel Label1
		{
			get { return label1; }
			set { label1 = value; OnPropertyChanged("Label1"); }
		}

		protected OsdButtonLabel label2 = new OsdButtonLabel();
		[Description("Der Text, der auf der Schaltfläche angezeigt wird."),
		 DisplayName(""),
		 Category("Unterelemente")]
		public OsdButtonLabel Label2
		{
			get { return label2; }
			set { label2 = value; OnPropertyChanged("Label2"); }
		}

		/// <summary>
		/// Proxies Label1's text, so the button has no text field of its own.
		/// </summary>
		[Description("Der im Element angezeigte Text."),
		 DisplayName("Text"),
		 Category("Darstellung")]
		public string Text
		{
			get { return label1.Text; }
			set { label1.Text = value; OnPropertyChanged("Label"); }
		}

		/// <summary>
		/// Writes the same width to the unfocused and the focused left edge, which keeps both frame
		/// sets the same shape because Paint copies focus geometry onto the unfocused images.
		/// </summary>
		[Description("Die Breite des linken Randbilds."),
		 DisplayName(""),
		 Category("Layout")]
		public int LeftImageWidth
		{
			get { return LeftImage.Width; }
			set { LeftImage.Width = value; LeftFocusImage.Width = value; OnPropertyChanged("LeftImage"); }
		}

		[Description("Die Breite des rechten Randbilds."),
		 DisplayName(""),
		 Category("Layout")]
		public int RightImageWidth
		{
			get { return RightImage.Width; }
			set { RightImage.Width = value; RightFocusImage.Width = value; OnPropertyChanged("RightImage"); }
		}

		/// <summary>
		/// Proxies the icon part's size. The icon's position comes from IconOffset instead.
		/// </summary>
		[Description(""),
		 DisplayName(""),
		 Category("Layout")]
		public Size IconSize
		{
			get { return IconImage.Size; }
			set { IconImage.Size = value; OnPropertyChanged("IconImage"); }
		}
		#endregion

		/// <summary>
		/// Built with the ordinary constructor, so it starts from the field initializers: zero
		/// offsets, null strings and fresh child parts. Loading and saving read it as the fallback
		/// for every omitted value.
		/// </summary>
		private static OsdIconButton defaultIconButton = new OsdIconButton();

		/// <summary>
		/// Ein Standard-Schaltflächen-Icon.
		/// </summary>
		public static OsdIconButton DefaultIconButton
		{
			get { return defaultIconButton; }
		}

		/// <summary>
		/// Registers the nine child parts under fixed names. These names differ from the lower-case
		/// descriptions that LoadSubcontrols matches in XML.
		/// </summary>
		public OsdIconButton()
		{
			AddSubcontrol(IconImage, "IconImage");
			AddSubcontrol(LeftFocusImage, "LeftFocusImage");
			AddSubcontrol(MiddleFocusImage, "MiddleFocusImage");
			AddSubcontrol(RightFocusImage, "RightFocusImage");
			AddSubcontrol(LeftImage, "LeftImage");
			AddSubcontrol(MiddleImage, "MiddleImage");
			AddSubcontrol(RightImage, "RightImage");
			AddSubcontrol(Label1, "Label1");
			AddSubcontrol(Label2, "Label2");
		}

		/// <summary>
		/// Lays out the focus frame from left to right, then the icon and both labels, and draws
		/// each of these against the control's Rectangle. Finally it gives the unfocused frame the
		/// same geometry without drawing it here.
		/// </summary>
		public override void Paint(Graphics g)
		{
			// The edge segments span the full button height and keep their own configured width.
			LeftFocusImage.Location = new Point(0, 0);
			LeftFocusImage.Size = new Size(LeftFocusImage.Width, Height);
			LeftFocusImage.Paint(g, Rectangle);

			MiddleFocusImage.Location = new Point(LeftFocusImage.Width, 0);
			// The middle fills what the two edges leave. With Width 200, a left width of 10 and a
			// right width of 12, it starts at 10 and is 200 - 10 - 12 = 178 wide.
			MiddleFocusImage.Size = new Size(Width - LeftFocusImage.Width - RightFocusImage.Width, Height);
			MiddleFocusImage.Paint(g, Rectangle);

			// Right is the middle segment's last pixel, so the right edge starts just after it: at
			// 188 with the example widths, and its last pixel, 199, is the button's last.
			RightFocusImage.Location = new Point(MiddleFocusImage.Right + 1, 0);
			RightFocusImage.Size = new Size(RightFocusImage.Width, Height);
			RightFocusImage.Paint(g, Rectangle);

			// Only the icon's position is set here. Its size stays whatever IconSize or the loaded
			// XML gave it.
			IconImage.Location = iconOffset;
			IconImage.Paint(g, Rectangle);

            // Each label stretches from its offset to the button's right and bottom edges. For
            // example, a 200x40 button with offset (20, 5) gives a 180x35 label.
            Label1.Location = new Point(textOffset1.X, textOffset1.Y);
            Label1.Size = new Size(Width - textOffset1.X, Height - textOffset1.Y);
            Label1.Paint(g, Rectangle);

            Label2.Location = new Point(textOffset2.X, textOffset2.Y);
            Label2.Size = new Size(Width - textOffset2.X, Height - textOffset2.Y);
            Label2.Paint(g, Rectangle);

            // The unfocused segments take the focus segments' freshly computed location and size.
            // This only works because the focus layout above runs first in the same call.
            LeftImage.Location = LeftFocusImage.Location;
			LeftImage.Size = LeftFocusImage.Size;

			MiddleImage.Location = MiddleFocusImage.Location;
			MiddleImage.Size = MiddleFocusImage.Size;

			RightImage.Location = RightFocusImage.Location;
			RightImage.Size = RightFocusImage.Size;
		}

		/// <summary>
		/// Reads the button's own attributes after the base class has read its common ones. Child
		/// parts are loaded separately in LoadSubcontrols.
		/// </summary>
		public override void LoadFromXml(XmlElement xel, bool references)
		{
			base.LoadFromXml(xel, references);

			// Navigation IDs fall back to a literal 0 rather than to DefaultIconButton.
			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);
			controlLeft = Common.GetXmlInt(xel, "left", 0);
			controlRight = Common.GetXmlInt(xel, "right", 0);

			// Each missing attribute takes the default instance's value, so with the default's
			// initial state, absent strings become null.
			action = Common.GetXmlString(xel, "action", OsdIconButton.DefaultIconButton.Action);
			application = Common.GetXmlString(xel, "application", OsdIconButton.DefaultIconButton.Application);
			arguments = Common.GetXmlString(xel, "arguments", OsdIconButton.DefaultIconButton.Arguments);
			scriptFunction = Common.GetXmlString(xel, "script", OsdIconButton.DefaultIconButton.ScriptFunction);

			// textOffset1, textOffset2 and iconOffset are Point fields, so assigning X and Y
			// changes the stored struct in place. Doing the same through the properties would only
			// change a copy.
			textOffset1.X = Common.GetXmlInt(xel, "textoffsetx1", OsdIconButton.DefaultIconButton.TextOffset1.X);
			textOffset1.Y = Common.GetXmlInt(xel, "textoffsety1", OsdIconButton.DefaultIconButton.TextOffset1.Y);
            textOffset2.X = Common.GetXmlInt(xel, "textoffsetx2", OsdIconButton.DefaultIconButton.TextOffset2.X);
            textOffset2.Y = Common.GetXmlInt(xel, "textoffsety2", OsdIconButton.DefaultIconButton.TextOffset2.Y);

			iconOffset.X = Common.GetXmlInt(xel, "iconoffsetx", OsdIconButton.DefaultIconButton.IconOffset.X);
			iconOffset.Y = Common.GetXmlInt(xel, "iconoffsety", OsdIconButton.DefaultIconButton.IconOffset.Y);
			hyperlink = Common.GetXmlString(xel, "hyperlink", OsdIconButton.DefaultIconButton.Hyperlink);

			// The raw action, script and hyperlink strings are read first and then passed through
			// each converter's MatchValue, so the stored value is whatever the converter returns
			// for the text read.
			ActionListConverter actionListConverter = new ActionListConverter();
			action = actionListConverter.MatchValue(action, null);

			ScriptFunctionListConverter scriptFunctionListConverter = new ScriptFunctionListConverter();
			scriptFunction = scriptFunctionListConverter.MatchValue(scriptFunction, null);

			HyperlinkListConverter hyperlinkListConverter = new HyperlinkListConverter();
			hyperlink = hyperlinkListConverter.MatchValue(hyperlink, null);
		}

		/// <summary>
		/// Loads child parts that match by description, then gives every part that was not loaded a
		/// copy of the default button's matching part.
		/// </summary>
		public override void LoadSubcontrols(XmlElement xel, bool references)
		{
			base.LoadSubcontrols(xel, references);

			// Only direct "control" children of a "subcontrols" element are visited. If a
			// description appears twice, the later element is loaded onto the same part again.
			foreach (XmlNode n in xel.SelectNodes("subcontrols/control"))
			{
				// Matching ignores case because of ToLower. A missing description yields "", and
				// it, like any unknown description, matches no case and is skipped.
				switch (Common.GetXmlString((XmlElement)n, "description", "").ToLower())
				{
					case "imgicon":
						IconImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.IconImage);
						break;
					case "imgfocusleft":
						LeftFocusImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.LeftFocusImage);
						break;
					case "imgfocusmid":
						MiddleFocusImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.MiddleFocusImage);
						break;
					case "imgfocusright":
						RightFocusImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.RightFocusImage);
						break;
					case "imgnofocusleft":
						LeftImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.LeftImage);
						break;
					case "imgnofocusmid":
						MiddleImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.MiddleImage);
						break;
					case "imgnofocusright":
						RightImage.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.RightImage);
						break;
					case "buttonlabel1":
						Label1.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.Label1);
						break;
					case "buttonlabel2":
						Label2.LoadFromXml((XmlElement)n, OsdIconButton.DefaultIconButton.Label2);
						break;
				}
			}

			// IsLoaded decides the fallback, so a part that was found in XML keeps its loaded
			// values and is not overwritten by the default.
			if (!IconImage.IsLoaded) IconImage.UpdateFrom(OsdIconButton.DefaultIconButton.IconImage);
			if (!LeftFocusImage.IsLoaded) LeftFocusImage.UpdateFrom(OsdIconButton.DefaultIconButton.LeftFocusImage);
			if (!MiddleFocusImage.IsLoaded) MiddleFocusImage.UpdateFrom(OsdIconButton.DefaultIconButton.MiddleFocusImage);
			if (!RightFocusImage.IsLoaded) RightFocusImage.UpdateFrom(OsdIconButton.DefaultIconButton.RightFocusImage);
			if (!LeftImage.IsLoaded) LeftImage.UpdateFrom(OsdIconButton.DefaultIconButton.LeftImage);
			if (!MiddleImage.IsLoaded) MiddleImage.UpdateFrom(OsdIconButton.DefaultIconButton.MiddleImage);
			if (!RightImage.IsLoaded) RightImage.UpdateFrom(OsdIconButton.DefaultIconButton.RightImage);
			if (!Label1.IsLoaded) Label1.UpdateFrom(OsdIconButton.DefaultIconButton.Label1);
			if (!Label2.IsLoaded) Label2.UpdateFrom(OsdIconButton.DefaultIconButton.Label2);
		}

		/// <summary>
		/// Writes the button's own attributes after the base class's attributes. It is the
		/// counterpart of LoadFromXml and uses the same attribute names.
		/// </summary>
		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			base.ToXmlLocal(xel, references);

			// Navigation IDs are written with no default or references argument, unlike the
			// attributes below.
			Common.AddXml(xel, "up", controlUp);
			Common.AddXml(xel, "down", controlDown);
			Common.AddXml(xel, "left", controlLeft);
			Common.AddXml(xel, "right", controlRight);

			// Action, script and hyperlink are written in their converter GetID form, and the
			// default's value goes through the same GetID so that both sides are compared in the
			// same form.
			Common.AddXml(xel, "action", ActionListConverter.GetID(action), ActionListConverter.GetID(OsdIconButton.DefaultIconButton.Action), references);
			Common.AddXml(xel, "application", application, OsdIconButton.DefaultIconButton.Application, references);
			Common.AddXml(xel, "arguments", arguments, OsdIconButton.DefaultIconButton.Arguments, references);
			Common.AddXml(xel, "script", ScriptFunctionListConverter.GetID(scriptFunction), ScriptFunctionListConverter.GetID(OsdIconButton.DefaultIconButton.ScriptFunction), references);
			Common.AddXml(xel, "textoffsetx1", textOffset1.X, OsdIconButton.DefaultIconButton.TextOffset1.X, references);
			Common.AddXml(xel, "textoffsety1", textOffset1.Y, OsdIconButton.DefaultIconButton.TextOffset1.Y, references);
            Common.AddXml(xel, "textoffsetx2", textOffset2.X, OsdIconButton.DefaultIconButton.TextOffset2.X, references);
            Common.AddXml(xel, "textoffsety2", textOffset2.Y, OsdIconButton.DefaultIconButton.TextOffset2.Y, references);
            Common.AddXml(xel, "iconoffsetx", iconOffset.X, OsdIconButton.DefaultIconButton.IconOffset.X, references);
			Common.AddXml(xel, "iconoffsety", iconOffset.Y, OsdIconButton.DefaultIconButton.IconOffset.Y, references);
			Common.AddXml(xel, "hyperlink", HyperlinkListConverter.GetID(hyperlink), HyperlinkListConverter.GetID(OsdIconButton.DefaultIconButton.Hyperlink), references);
		}

		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// Parts are written in this order: the icon, the right pair, the middle pair, the left
			// pair, then both labels. This order differs from the constructor's registration
			// order.
			Common.AddSubcontrols(xel, references, new OsdSubcontrol[] { IconImage, RightImage, RightFocusImage, MiddleImage, MiddleFocusImage, LeftImage, LeftFocusImage, Label1, Label2 });
		}

		/// <summary>
		/// Copies the base state, the behaviour strings, the offsets and every child part from
		/// another button. The four navigation IDs are not copied and keep their current values.
		/// </summary>
		public void UpdateFrom(OsdIconButton other)
		{
			base.UpdateFrom(other);
			action = other.action;
			application = other.application;
			arguments = other.arguments;
			scriptFunction = other.scriptFunction;
			textOffset1 = other.textOffset1;
			textOffset2 = other.textOffset2;
			iconOffset = other.iconOffset;
			hyperlink = other.hyperlink;
			// Child parts are updated in place rather than replaced, so the instances registered
			// in the constructor stay the ones being changed.
			iconImage.UpdateFrom(other.iconImage);
			leftFocusImage.UpdateFrom(other.leftFocusImage);
			middleFocusImage.UpdateFrom(other.middleFocusImage);
			rightFocusImage.UpdateFrom(other.rightFocusImage);
			leftImage.UpdateFrom(other.leftImage);
			middleImage.UpdateFrom(other.middleImage);
			rightImage.UpdateFrom(other.rightImage);
			label1.UpdateFrom(other.label1);
			label2.UpdateFrom(other.label2);
		}

		/// <summary>
		/// Produces text like "IconButton: OK {desc}" from Label1's text and the description field.
		/// </summary>
		public override string ToString()
		{
			return "IconButton: " + Text + " {" + description + "}";
		}
	}
}
