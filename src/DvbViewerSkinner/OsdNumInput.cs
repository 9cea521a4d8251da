/*
 * Numeric input field with four-way navigation targets, a digit count, a text offset and three
 * sub-elements: focus image, no-focus image and label. A static default instance supplies fallback
 * values: LoadFromXml reads the control's own settings, LoadSubcontrols fills the sub-elements and
 * copies any missing one from the default, and ToXmlLocal and SubcontrolsToXml write the same keys
 * back.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace DvbViewerSkinner
{
	public class OsdNumInput : OsdControl, INavigatableOsdControl
	{
		/// <summary>
		/// Built by the ordinary constructor, so it carries the constructor's sub-elements; its
		/// values serve as the fallback when loading and as the reference value passed when saving.
		/// </summary>
		static OsdNumInput defaultNumInput = new OsdNumInput();
		public static OsdNumInput DefaultNumInput
		{
			get
			{
				return OsdNumInput.defaultNumInput;
			}
		}

		/// <summary>
		/// Navigation fields hold control IDs; 0 is both the property-grid default and the value
		/// used when the XML has no entry.
		/// </summary>
		protected int controlUp;
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
		[DefaultValue(0)]
		[DisplayName("Hoch")]
		public int ControlUp
		{
			get
			{
				return this.controlUp;
			}
			set
			{
				this.controlUp = value;
				OnPropertyChanged("ControlUp");
			}
		}

		protected int controlDown;
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
		[DefaultValue(0)]
		[DisplayName("Runter")]
		[Category("Navigation")]
		public int ControlDown
		{
			get
			{
				return this.controlDown;
			}
			set
			{
				this.controlDown = value;
				OnPropertyChanged("ControlDown");
			}
		}
		
		protected int controlLeft;
		[Category("Navigation")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
		[DefaultValue(0)]
		[DisplayName("Links")]
		public int ControlLeft
		{
			get
			{
				return this.controlLeft;
			}
			set
			{
				this.controlLeft = value;
				OnPropertyChanged("ControlLeft");
			}
		}

		protected int controlRight;
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach rechts navigiert wird.")]
		[Category("Navigation")]
		[DefaultValue(0)]
		[DisplayName("Rechts")]
		public int ControlRight
		{
			get
			{
				return this.controlRight;
			}
			set
			{
				this.controlRight = value;
				OnPropertyChanged("ControlRight");
			}
		}

		/// <summary>
		/// Stored in XML under the key digits; the description says leading zeros count toward it.
		/// </summary>
		protected int charCount;
		[Description("Die Anzahl der Zeichen bzw. Ziffern (inkl. führenden Nullen).")]
		[DisplayName("")]
		[Category("Darstellung")]
		public int CharCount
		{
			get
			{
				return this.charCount;
			}
			set
			{
				this.charCount = value;
				OnPropertyChanged("CharCount");
			}
		}

		protected int textOffsetX;
		[Description("Die Breite in Pixeln, um die der Text vom linken Rand nach rechts verschoben wird.")]
		[Category("Layout")]
		[DisplayName("")]
		[DefaultValue(0)]
		public int TextOffsetX
		{
			get
			{
				return this.textOffsetX;
			}
			set
			{
				this.textOffsetX = value;
				OnPropertyChanged("TextOffsetX");
			}
		}

		protected OsdButtonImage focusImage = new OsdButtonImage();
		[Category("Unterelemente")]
		[Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird.")]
		[DisplayName("")]
		public OsdButtonImage FocusImage
		{
			get
			{
				return this.focusImage;
			}
			set
			{
				this.focusImage = value;
				OnPropertyChanged("FocusImage");
			}
		}

		protected OsdButtonImage noFocusImage = new OsdButtonImage();
		[Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird.")]
		[Category("Unterelemente")]
		[DisplayName("")]
		public OsdButtonImage NoFocusImage
		{
			get
			{
				return this.noFocusImage;
			}
			set
			{
				this.noFocusImage = value;
				OnPropertyChanged("NoFocusImage");
			}
		}

		protected OsdButtonLabel label = new OsdButtonLabel();
		[Description("Der Text, der auf der Schaltfläche angezeigt wird.")]
		[Category("Unterelemente")]
		[DisplayName("")]
		public OsdButtonLabel Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
				OnPropertyChanged("Label");
			}
		}

		[DisplayName("Text")]
		[Category("Darstellung")]
		[Description("Der im Element angezeigte Text.")]
		public string Text
		{
			// Reads and writes the label's text directly; a change is announced as a change of
			// Label.
			get
			{
				return this.label.Text;
			}
			set
			{
				this.label.Text = value;
				OnPropertyChanged("Label");
			}
		}

		/// <summary>
		/// Registers the three initial sub-element instances under their property names; this also
		/// runs for the static default instance.
		/// </summary>
		public OsdNumInput()
		{
			AddSubcontrol(FocusImage, "FocusImage");
			AddSubcontrol(NoFocusImage, "NoFocusImage");
			AddSubcontrol(Label, "Label");
		}

		/// <summary>
		/// Only the focus image and the label are drawn; NoFocusImage is not painted here.
		/// Positions are local: the focus image sits at (0,0) and covers the whole control, with
		/// the control's Rectangle passed alongside.
		/// </summary>
		public override void Paint(Graphics g)
		{
			FocusImage.Location = new Point();
			FocusImage.Size = Size;
			FocusImage.Paint(g, Rectangle);

			// The label is shifted right by textOffsetX and shrunk by the same amount so it ends
			// at the right edge: with Width 200 and textOffsetX 10 it gets Location (10,0) and
			// Size 190 by Height.
			Label.Location = new Point(textOffsetX, 0);
			Label.Size = new Size(Width - textOffsetX, Height);
			Label.Paint(g, Rectangle);
		}

		public override void LoadFromXml(System.Xml.XmlElement xel, bool references)
		{
			// Base values load first; then the navigation IDs default to 0 while digits and
			// textoffsetx fall back to the default instance.
			base.LoadFromXml(xel, references);

			controlUp = Common.GetXmlInt(xel, "up", 0);
			controlDown = Common.GetXmlInt(xel, "down", 0);
			controlLeft = Common.GetXmlInt(xel, "left", 0);
			controlRight = Common.GetXmlInt(xel, "right", 0);

			charCount = Common.GetXmlInt(xel, "digits", OsdNumInput.DefaultNumInput.charCount);
			textOffsetX = Common.GetXmlInt(xel, "textoffsetx", OsdNumInput.DefaultNumInput.TextOffsetX);
		}

		public override void LoadSubcontrols(System.Xml.XmlElement xel, bool references)
		{
			base.LoadSubcontrols(xel, references);

			// Each child is matched by its lowercased description, so case is ignored; unknown or
			// missing descriptions are skipped, and a repeated description loads onto the same
			// sub-element again.
			foreach (System.Xml.XmlNode nSubControl in xel.SelectNodes("subcontrols/control"))
			{
				string sControlDescription = Common.GetXmlString((System.Xml.XmlElement)nSubControl, "description", "").ToLower();
				switch (sControlDescription)
				{
					case "imgfocus":
						FocusImage.LoadFromXml((System.Xml.XmlElement)nSubControl, OsdNumInput.DefaultNumInput.FocusImage);
						break;
					case "imgnofocus":
						NoFocusImage.LoadFromXml((System.Xml.XmlElement)nSubControl, OsdNumInput.DefaultNumInput.NoFocusImage);
						break;
					case "buttonlabel":
						Label.LoadFromXml((System.Xml.XmlElement)nSubControl, OsdNumInput.DefaultNumInput.Label);
						break;
				}
			}

			// A sub-element not loaded from XML takes its values from the default instance's
			// counterpart, so a partial subcontrols list still yields all three.
			if (!FocusImage.IsLoaded)
			{
				FocusImage.UpdateFrom(OsdNumInput.DefaultNumInput.FocusImage);
			}
			if (!NoFocusImage.IsLoaded)
			{
				NoFocusImage.UpdateFrom(OsdNumInput.DefaultNumInput.NoFocusImage);
			}
			if (!Label.IsLoaded)
			{
				Label.UpdateFrom(OsdNumInput.DefaultNumInput.Label);
			}
		}

		protected override void ToXmlLocal(System.Xml.XmlElement xel, bool references)
		{
			// Navigation IDs are always written; digits and textoffsetx are passed with the
			// default instance's value and the references flag, mirroring the fallback in
			// LoadFromXml.
			base.ToXmlLocal(xel, references);

			Common.AddXml(xel, "up", controlUp);
			Common.AddXml(xel, "down", controlDown);
			Common.AddXml(xel, "left", controlLeft);
			Common.AddXml(xel, "right", controlRight);

			Common.AddXml(xel, "digits", charCount, OsdNumInput.DefaultNumInput.CharCount, references);
			Common.AddXml(xel, "textoffsetx", textOffsetX, OsdNumInput.DefaultNumInput.TextOffsetX, references);
		}

		protected override void SubcontrolsToXml(System.Xml.XmlElement xel, bool references)
		{
			Common.AddSubcontrols(xel, references, new OsdSubcontrol[]{
				FocusImage,
				NoFocusImage,
				Label
			});
		}

		/// <summary>
		/// Copies the base values, digit count, text offset and all three sub-elements, but not the
		/// four navigation IDs.
		/// </summary>
		public void UpdateFrom(OsdNumInput other)
		{
			base.UpdateFrom(other);
			charCount = other.charCount;
			textOffsetX = other.textOffsetX;

			focusImage.UpdateFrom(other.focusImage);
			noFocusImage.UpdateFrom(other.noFocusImage);
			label.UpdateFrom(other.label);
		}

		public override string ToString()
		{
			return "NumInput: " + Text + " {" + description + "}";
		}
	}
}
