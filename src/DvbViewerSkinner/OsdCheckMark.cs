using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Represents a check mark. Either checked or unchecked.
	/// </summary>
	public class OsdCheckMark : OsdControl, INavigatableOsdControl
	{
		#region Statics
		
		/// <summary>
		/// Shared instance whose subcontrols are the fallbacks when loading.
		/// </summary>
		private static OsdCheckMark defaultCheckMark = new OsdCheckMark();
		public static OsdCheckMark DefaultCheckMark {
			get { return defaultCheckMark; }
		}
		
		#endregion

		#region Fields

		protected int controlUp;
		protected int controlDown;
		protected int controlLeft;
		protected int controlRight;

		protected OsdCheckMarkImage checkedImage = new OsdCheckMarkImage();
		protected OsdCheckMarkImage uncheckedImage = new OsdCheckMarkImage();
		protected OsdCheckMarkLabel label = new OsdCheckMarkLabel();

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DvbViewerSkinner.OsdCheckMark"/> class.
		/// </summary>
		public OsdCheckMark()
		{
			AddSubcontrol(CheckedImage, "CheckedImage");
			AddSubcontrol(UncheckedImage, "UncheckedImage");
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
		
		
		[DisplayName("Bildbreite"),
		Category("Layout"),
		Description("Die Breite des Bilds, das im Element angezeigt wird.")]
		/// <summary>
		/// Gets or sets the image width.
		/// </summary>
		public int ImageWidth {
			get { return CheckedImage.Width; }
			// Writes both images so the checked and unchecked states keep the same width. The
			// getter reads only CheckedImage, and the notification is raised as "CheckedImage".
			set { CheckedImage.Width = value; UncheckedImage.Width = value; OnPropertyChanged("CheckedImage");; }
		}
		
		
		[DisplayName(""),
		Category("Unterelemente"),
		Description("Das Bild, das für ein ausgewähltes CheckMark angezeigt wird.")]
		/// <summary>
		/// Gets or sets the checked image.
		/// </summary>
		public OsdCheckMarkImage CheckedImage {
			get { return checkedImage; }
			set { checkedImage = value; OnPropertyChanged("CheckedImage");; }
		}

		
		[DisplayName(""),
		Category("Unterelemente"),
		Description("Das Bild, das für ein nicht ausgewähltes CheckMark angezeigt wird.")]
		/// <summary>
		/// Gets or sets the unchecked image.
		/// </summary>
		public OsdCheckMarkImage UncheckedImage {
			get { return uncheckedImage; }
			set { uncheckedImage = value; OnPropertyChanged("UncheckedImage");; }
		}

		
		[DisplayName(""),
		Category("Unterelemente"),
		Description("Der Text, der neben dem CheckMark angezeigt wird.")]
		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		public OsdCheckMarkLabel Label {
			get { return label; }
			set { label = value; OnPropertyChanged("Label");; }
		}
		
		
		[DisplayName("Text"),
		Category("Darstellung"),
		Description("Der im Element angezeigte Text.")]
		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		public string Text {
			get { return label.Text; }
			// The text lives in the label; the change is reported as "Label".
			set { label.Text = value; OnPropertyChanged("Label");; }
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Paints this control.
		/// </summary>
		/// <param name="g">Graphics object to paint with.</param>
		public override void Paint(Graphics g)
		{
			if (ShowBorder) {
				using (Pen borderPen = new Pen(Color.FromArgb(100, Label.TextColor))) {
					g.DrawRectangle(borderPen, new Rectangle(location, new Size(Width - 1, Height - 1)));
				}
			}
			
			// Left-aligned text puts the label first and the image after it; every other alignment
			// puts the image at the origin and the label after ImageWidth. Only the checked image
			// is painted in the preview.
			if (label.TextAlign == ContentAlignment.TopLeft || label.TextAlign == ContentAlignment.MiddleLeft || label.TextAlign == ContentAlignment.BottomLeft) {
				Label.Location = new Point();
				// Placed after the label, whose width is set further down.
				CheckedImage.Location = new Point(Width - ImageWidth, 0);
			} else {
				CheckedImage.Location = new Point();
				Label.Location = new Point(ImageWidth, 0);
			}
			CheckedImage.Paint(g, Rectangle);

			// The label takes the remaining width; for example, Width 200 with an image 24 wide
			// gives 176.
			Label.Size = new Size(Width - ImageWidth, Height);
			Label.Paint(g, Rectangle);
		}
		
		/// <summary>
		/// Loads the control from a XML element.
		/// </summary>
		/// <param name="xel">XML element.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		public override void LoadFromXml(XmlElement xel, bool references)
		{
			base.LoadFromXml(xel, references);
			
			// Absent navigation IDs become 0 and are not taken from the default check mark.
			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);
			controlLeft = Common.GetXmlInt(xel, "left", 0);
			controlRight = Common.GetXmlInt(xel, "right", 0);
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
				switch (Common.GetXmlString((XmlElement) node, "description", "").ToLower()) {
					case "imgcheckmark":
						// The XML descriptions imgcheckmark, imgcheckmarknofocus and label map to
						// the checked image, unchecked image and label.
						CheckedImage.LoadFromXml((XmlElement) node, DefaultCheckMark.CheckedImage);
						break;
					case "imgcheckmarknofocus":
						UncheckedImage.LoadFromXml((XmlElement) node, DefaultCheckMark.UncheckedImage);
						break;
					case "label":
						Label.LoadFromXml((XmlElement) node, DefaultCheckMark.Label);
						break;
				}
			}
			
			// A subcontrol missing from the XML is copied from the default check mark.
			if (!CheckedImage.IsLoaded) {
				CheckedImage.UpdateFrom(DefaultCheckMark.CheckedImage);
			}
			if (!UncheckedImage.IsLoaded) {
				UncheckedImage.UpdateFrom(DefaultCheckMark.UncheckedImage);
			}
			if (!Label.IsLoaded) {
				Label.UpdateFrom(DefaultCheckMark.Label);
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
			
			// Navigation IDs are always written, without comparison to a default.
			Common.AddXml(xel, "up", controlUp);
			Common.AddXml(xel, "down", controlDown);
			Common.AddXml(xel, "left", controlLeft);
			Common.AddXml(xel, "right", controlRight);
		}
		
		/// <summary>
		/// Adds the subcontrols to a XML element representing this object.
		/// </summary>
		/// <param name="xel">XML element to add the subcontrols to.</param>
		/// <param name="references">Determines whether the XML element is a skinning reference.</param>
		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// Written in the order checked image, unchecked image, label.
			Common.AddSubcontrols(xel, references, CheckedImage, UncheckedImage, Label);
		}
		
		/// <summary>
		/// Copies the specified other.
		/// </summary>
		/// <param name="other">The other.</param>
		public void UpdateFrom(OsdCheckMark other)
		{
			// Navigation IDs are not copied here, only the base state and the subcontrols.
			base.UpdateFrom(other);
			checkedImage.UpdateFrom(other.checkedImage);
			uncheckedImage.UpdateFrom(other.uncheckedImage);
			label.UpdateFrom(other.label);
		}
		
		/// <summary>
		/// Returns a string that represents the current <see cref="DvbViewerSkinner.OsdCheckMark"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="DvbViewerSkinner.OsdCheckMark"/>.</returns>
		public override string ToString()
		{
			return String.Format("CheckMark: {0} {{{1}}}", Text, description);
		}
		
		#endregion
	}
}
