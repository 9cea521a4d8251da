using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Represents a progress bar with a tick mark.
	/// </summary>
	public class OsdTickProgress : OsdControl, INavigatableOsdControl
	{
		#region Statics
		
		/// <summary>
		/// Shared instance whose text and subcontrols are the fallbacks when loading and saving.
		/// </summary>
		private static OsdTickProgress defaultTickProgress = new OsdTickProgress();
		public static OsdTickProgress DefaultTickProgress {
			get { return defaultTickProgress; }
		}

		#endregion
		
		#region Fields

		protected int controlUp;
		protected int controlDown;
		protected int controlLeft;
		protected int controlRight;
		protected string text;

		protected OsdProgressImage backgroundImage = new OsdProgressImage();
		protected OsdProgressImage leftImage = new OsdProgressImage();
		protected OsdProgressImage middleImage = new OsdProgressImage();
		protected OsdProgressImage rightImage = new OsdProgressImage();
		protected OsdProgressImage tickImage = new OsdProgressImage();
		protected OsdProgressLabel label = new OsdProgressLabel();
		
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the OsdTickProgress class.
		/// </summary>
		public OsdTickProgress()
		{
			AddSubcontrol(BackgroundImage, "BackgroundImage");
			AddSubcontrol(LeftImage, "LeftImage");
			AddSubcontrol(MiddleImage, "MiddleImage");
			AddSubcontrol(RightImage, "RightImage");
			AddSubcontrol(TickImage, "TickImage");
			AddSubcontrol(Label, "Label");
		}
		
		#endregion
		
		#region Properties
		
		[DisplayName("Hoch"),
		Category("Navigation"),
		DefaultValue(0),
		Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
		/// <summary>
		/// Gets or sets the navigation identifier for up navigation.
		/// </summary>
		public int ControlUp
		{
			get { return controlUp; }
			set { controlUp = value; OnPropertyChanged("ControlUp");; }
		}

		
		[DisplayName("Runter"),
		Category("Navigation"),
		DefaultValue(0),
		Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
		/// <summary>
		/// Gets or sets the navigation identifier for down navigation.
		/// </summary>
		public int ControlDown
		{
			get { return controlDown; }
			set { controlDown = value; OnPropertyChanged("ControlDown");; }
		}

		
		[DisplayName("Links"),
		Category("Navigation"),
		DefaultValue(0),
		Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
		/// <summary>
		/// Gets or sets the navigation identifier for left navigation.
		/// </summary>
		public int ControlLeft
		{
			get { return controlLeft; }
			set { controlLeft = value; OnPropertyChanged("ControlLeft");; }
		}

		
		[DisplayName("Rechts"),
		Category("Navigation"),
		DefaultValue(0),
		Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
		/// <summary>
		/// Gets or sets the navigation identifier for right navigation.
		/// </summary>
		public int ControlRight
		{
			get { return controlRight; }
			set { controlRight = value; OnPropertyChanged("ControlRight");; }
		}
		
		
		[DisplayName("Text"),
		Category("Darstellung"),
		Description("(TODO: Bedeutung unklar, jedenfalls nicht der angezeigte Text)")]
		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		public string Text {
			get { return text; }
			set { text = value; OnPropertyChanged("Text");; }
		}
		
		
		[DisplayName("Hintergrundbild"),
		Category("Unterelemente"),
		Description("Das Bild, das im Hintergrund des Elements angezeigt wird.")]
		/// <summary>
		/// Gets or sets the image displayed on the background.
		/// </summary>
		public OsdProgressImage BackgroundImage {
			get { return backgroundImage; }
			set { backgroundImage = value; OnPropertyChanged("BackgroundImage");; }
		}

		
		[DisplayName("Linker Rand"),
		Category("Unterelemente"),
		Description("Das Bild, das am linken Ende des Fortschrittsbalkens angezeigt wird.")]
		/// <summary>
		/// Gets or sets the image displayed at the left end of the progress bar.
		/// </summary>
		public OsdProgressImage LeftImage {
			get { return leftImage; }
			set { leftImage = value; OnPropertyChanged("LeftImage");; }
		}

		
		[DisplayName("Mittleres Bild"),
		Category("Unterelemente"),
		Description("Das Bild, das im mittleren Bereich des Fortschrittsbalkens angezeigt wird.")]
		/// <summary>
		/// Gets or sets the image displayed in the middle of the progress bar.
		/// </summary>
		public OsdProgressImage MiddleImage {
			get { return middleImage; }
			set { middleImage = value; OnPropertyChanged("MiddleImage");; }
		}

		
		[DisplayName("Rechter Rand"),
		Category("Unterelemente"),
		Description("Das Bild, das am rechten Ende des Fortschrittsbalkens angezeigt wird.")]
		/// <summary>
		/// Gets or sets the image displayed at the right end of the progress bar.
		/// </summary>
		public OsdProgressImage RightImage {
			get { return rightImage; }
			set { rightImage = value; OnPropertyChanged("RightImage");; }
		}

		
		[DisplayName(""),
		Category("Unterelemente"),
		Description("")]
		/// <summary>
		/// Gets or sets the tick image.
		/// </summary>
		public OsdProgressImage TickImage {
			get { return tickImage; }
			set { tickImage = value; OnPropertyChanged("TickImage");; }
		}

		
		[DisplayName(""),
		Category("Unterelemente"),
		Description("Der Text, der im Element angezeigt wird.")]
		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		public OsdProgressLabel Label
		{
			get { return label; }
			set { label = value; OnPropertyChanged("Label");; }
		}
		
		#endregion
		
		#region Methods

		/// <summary>
		/// Paints this control.
		/// </summary>
		/// <param name="g">Graphics object to paint with.</param>
		public override void Paint(Graphics g)
		{
			BackgroundImage.Location = new Point();
			BackgroundImage.Size = Size;
			BackgroundImage.Paint(g, Rectangle);
			
			LeftImage.Location = new Point();
			LeftImage.Size = new Size(LeftImage.Width, Height);
			LeftImage.Paint(g, Rectangle);
			
			RightImage.Size = new Size(RightImage.Width, Height);
			
			MiddleImage.Location = new Point(LeftImage.Width, 0);
			// The middle part spans 65% of the width minus both end caps, clamped at 0. For
			// example, Width 200 with caps of 10 and 10 gives 130 - 20 = 110.
			MiddleImage.Size = new Size(Math.Max(0, (int) Math.Round(Width * 0.65) - LeftImage.Width - RightImage.Width), Height);
			MiddleImage.Paint(g, Rectangle);
			
			// The right cap follows the middle part, just after its last pixel.
			RightImage.Location = new Point(MiddleImage.Right + 1, 0);
			RightImage.Paint(g, Rectangle);
			
			// The tick is centred at 30% of the width, and half its width is taken with integer
			// division. For example, Width 200 with a tick 10 wide gives x = 55.
			TickImage.Location = new Point((int) Math.Round(Width * 0.3 - TickImage.Width / 2), 0);
			TickImage.Size = new Size(TickImage.Width, Height);
			TickImage.Paint(g, Rectangle);
			
			Label.Location = new Point();
			Label.Size = Size;
			Label.Paint(g, Rectangle);
			
			string value = text;
			
			// Variables are replaced only when ResolveVariables is set; otherwise the raw text is
			// drawn.
			if (ResolveVariables) {
				value = DvbViewerConnection.Instance.ResolveVariables(value);
			}
			
			Brush textBrush = new SolidBrush(Color.White);
			// The text is drawn over the control's own location and size, unlike the subimages,
			// which are placed at the origin.
			Rectangle textRect = new Rectangle(location, size);
			
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			
			Font font = SystemFonts.MessageBoxFont;
			
			// The original rendering hint is restored after drawing so later painting with this
			// Graphics is unaffected.
			System.Drawing.Text.TextRenderingHint origHint = g.TextRenderingHint;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			g.DrawString(value, font, textBrush, textRect, stringFormat);
			g.TextRenderingHint = origHint;
			
			stringFormat.Dispose();
			font.Dispose();
			textBrush.Dispose();
		}
		
		/// <summary>
		/// Loads the control from a XML element.
		/// </summary>
		/// <param name="xel">XML element.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		public override void LoadFromXml(XmlElement xel, bool references)
		{
			base.LoadFromXml(xel, references);
			
			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);
			controlLeft = Common.GetXmlInt(xel, "left", 0);
			controlRight = Common.GetXmlInt(xel, "right", 0);
			
			// The XML attribute "label" holds this text; when it is missing, the default's text is
			// used.
			text = Common.GetXmlString(xel, "label", DefaultTickProgress.Text);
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
					case "background":
						BackgroundImage.LoadFromXml((XmlElement) node, DefaultTickProgress.BackgroundImage);
						break;
					case "left":
						LeftImage.LoadFromXml((XmlElement) node, DefaultTickProgress.LeftImage);
						break;
					case "mid":
						MiddleImage.LoadFromXml((XmlElement) node, DefaultTickProgress.MiddleImage);
						break;
					case "right":
						RightImage.LoadFromXml((XmlElement) node, DefaultTickProgress.RightImage);
						break;
					case "tickimage":
						TickImage.LoadFromXml((XmlElement) node, DefaultTickProgress.TickImage);
						break;
					case "label":
						Label.LoadFromXml((XmlElement) node, DefaultTickProgress.Label);
						break;
				}
			}
			
			// A subcontrol missing from the XML is copied from the default tick progress.
			if (!BackgroundImage.IsLoaded) {
				BackgroundImage.UpdateFrom(DefaultTickProgress.BackgroundImage);
			}
			if (!LeftImage.IsLoaded) {
				LeftImage.UpdateFrom(DefaultTickProgress.LeftImage);
			}
			if (!MiddleImage.IsLoaded) {
				MiddleImage.UpdateFrom(DefaultTickProgress.MiddleImage);
			}
			if (!RightImage.IsLoaded) {
				RightImage.UpdateFrom(DefaultTickProgress.RightImage);
			}
			if (!TickImage.IsLoaded) {
				TickImage.UpdateFrom(DefaultTickProgress.TickImage);
			}
			if (!Label.IsLoaded) {
				Label.UpdateFrom(DefaultTickProgress.Label);
			}
		}
		
		/// <summary>
		/// Adds the local properties to a XML element that represents this object.
		/// </summary>
		/// <param name="xel">XML element to add the properties to.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			base.ToXmlLocal(xel, references);
			
			// Navigation IDs are always written; only the text is compared with the default.
			Common.AddXml(xel, "up", controlUp);
			Common.AddXml(xel, "down", controlDown);
			Common.AddXml(xel, "left", controlLeft);
			Common.AddXml(xel, "right", controlRight);
			
			Common.AddXml(xel, "label", text, DefaultTickProgress.Text, references);
		}
		
		/// <summary>
		/// Adds the subcontrols to a XML element representing this object.
		/// </summary>
		/// <param name="xel">XML element to add the subcontrols to.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// Written in the order background, left, right, middle, label, tick.
			Common.AddSubcontrols(xel, references, BackgroundImage, LeftImage, RightImage, MiddleImage, Label, TickImage);
		}
		
		/// <summary>
		/// Copies the specified other.
		/// </summary>
		/// <param name="other">The other.</param>
		public void UpdateFrom(OsdTickProgress other)
		{
			base.UpdateFrom(other);
			
			// Navigation IDs are not copied here.
			text = other.text;
			
			// Copies into the existing image instances instead of replacing them.
			backgroundImage.UpdateFrom(other.backgroundImage);
			leftImage.UpdateFrom(other.leftImage);
			middleImage.UpdateFrom(other.middleImage);
			rightImage.UpdateFrom(other.rightImage);
			tickImage.UpdateFrom(other.tickImage);
			
			label.UpdateFrom(other.label);
		}
		
		/// <summary>
		/// Returns a string that represents the current <see cref="DvbViewerSkinner.OsdTickProgress"/>.
		/// </summary>
		/// <returns>A string that represents the current <see cref="DvbViewerSkinner.OsdTickProgress"/>.</returns>
		public override string ToString()
		{
			return String.Format("TickProgress: {0} {{{1}}}", text, description);
		}
		
		#endregion
	}
}
