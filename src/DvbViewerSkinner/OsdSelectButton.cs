/*
 * Models an on-screen select button built from a full-size background image, a centre focus image
 * with the label on top, and a fixed-size image at each end, plus navigation target IDs and
 * action, application, script and hyperlink settings. Every instance owns its own subcontrol
 * objects and registers them in the constructor. LoadFromXml and LoadSubcontrols read attributes
 * and `subcontrols/control` children, and anything absent from the XML is taken from the shared
 * DefaultSelectButton. ToXmlLocal and SubcontrolsToXml write the same data back, with default
 * values passed alongside, and UpdateFrom copies another button's settings into this one's
 * existing objects.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

namespace DvbViewerSkinner
{
	/// <summary>
	/// Stellt eine Schaltfläche mit einem Bild an jeder Seite dar. Die beiden Mittelbilder werden anstelle des normalen Bilds angezeigt und verbinden die beiden äußeren Bilder miteinander. 
	/// </summary>
	public class OsdSelectButton : OsdControl, INavigatableOsdControl
	{
		/// <summary>
		/// IDs of the controls reached by navigating up, down, left or right; 0 is both the initial
		/// value and the fallback LoadFromXml uses when the attribute is missing.
		/// </summary>
		protected int controlUp = 0;
		protected int controlDown = 0;
		protected int controlLeft = 0;
		protected int controlRight = 0;
		/// <summary>
		/// Action, script function and hyperlink are kept in the form returned by their list
		/// converters' MatchValue and are turned back into IDs with GetID when saved.
		/// </summary>
		protected string action;
		protected string application;
		protected string arguments;
		protected string scriptFunction;
		/// <summary>
		/// textOffsetX moves the label right inside the focus image and shrinks its width by the
		/// same amount in Paint; textOffsetX2 is loaded, saved and copied but Paint does not read
		/// it.
		/// </summary>
		protected int textOffsetX = 0;
		protected int textOffsetX2 = 0;
		protected string hyperlink;

		/// <summary>
		/// Field initializers run before the constructor body, so every one of these objects
		/// already exists when AddSubcontrol registers it.
		/// </summary>
		protected OsdButtonImage focusImage = new OsdButtonImage();
		protected OsdButtonImage noFocusImage = new OsdButtonImage();
		protected OsdButtonImage backgroundImage = new OsdButtonImage();
		protected OsdSelectButtonImage leftImage = new OsdSelectButtonImage();
		protected OsdSelectButtonImage leftFocusImage = new OsdSelectButtonImage();
		protected OsdSelectButtonImage rightImage = new OsdSelectButtonImage();
		protected OsdSelectButtonImage rightFocusImage = new OsdSelectButtonImage();
		protected OsdButtonLabel label = new OsdButtonLabel();

		/// <summary>
		/// Created once when the type initializes and shared by all buttons; it supplies fallbacks
		/// for missing XML attributes and unloaded subcontrols, and the baseline values passed to
		/// Common.AddXml when saving.
		/// </summary>
		private static OsdSelectButton defaultSelectButton = new OsdSelectButton();
		public static OsdSelectButton DefaultSelectButton
		{
			get { return defaultSelectButton; }
		}

		#region Konstruktoren

		/// <summary>
		/// Initialisiert die Schaltfläche
		/// </summary>
		public OsdSelectButton()
		{
			// Each subcontrol is registered under the name of the property that exposes it.
			AddSubcontrol(this.FocusImage, "FocusImage");
			AddSubcontrol(this.NoFocusImage, "NoFocusImage");
			AddSubcontrol(this.BackgroundImage, "BackgroundImage");
			AddSubcontrol(this.LeftImage, "LeftImage");
			AddSubcontrol(this.LeftFocusImage, "LeftFocusImage");
			AddSubcontrol(this.RightImage, "RightImage");
			AddSubcontrol(this.RightFocusImage, "RightFocusImage");
			AddSubcontrol(this.Label, "Label");
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Each setter stores the value and then raises OnPropertyChanged with the property's own
		/// name; DefaultValue(0) matches the field initializer.
		/// </summary>
		[Category("Navigation")]
		[DisplayName("Hoch")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach oben navigiert wird.")]
		[DefaultValue(0)]
		public int ControlUp
		{
			get
			{
				return controlUp;
			}
			set
			{
				controlUp = value;
				OnPropertyChanged("ControlUp");
			}
		}

		[Category("Navigation")]
		[DisplayName("Runter")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach unten navigiert wird.")]
		[DefaultValue(0)]
		public int ControlDown
		{
			get
			{
				return controlDown;
			}
			set
			{
				controlDown = value;
				OnPropertyChanged("ControlDown");
			}
		}

		[Category("Navigation")]
		[DisplayName("Links")]
		[Description("Die ID des Steuerelements, zu dem von diesem Element aus nach links navigiert wird.")]
		[DefaultValue(0)]
		public int ControlLeft
		{
			get
			{
				return controlLeft;
			}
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
			get
			{
				return controlRight;
			}
			set
			{
				controlRight = value;
				OnPropertyChanged("ControlRight");
			}
		}

		/// <summary>
		/// ActionListConverter supplies the selectable actions for the property grid; the same
		/// converter normalizes the value on load and maps it to an ID on save.
		/// </summary>
		[Category("Verhalten")]
		[DisplayName("Aktion")]
		[TypeConverter(typeof(ActionListConverter))]
		[Description("Die Aktion, die durch die Schaltfläche ausgelöst wird.")]
		public string Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
				OnPropertyChanged("Action");
			}
		}

		/// <summary>
		/// Application and Arguments are plain strings, saved against the default button's values,
		/// and are not run through any converter.
		/// </summary>
		[Category("Verhalten")]
		[DisplayName("")]
		[Description("")]
		public string Application
		{
			get
			{
				return application;
			}
			set
			{
				application = value;
				OnPropertyChanged("Application");
			}
		}

		[Category("Verhalten")]
		[DisplayName("")]
		[Description("")]
		public string Arguments
		{
			get
			{
				return arguments;
			}
			set
			{
				arguments = value;
				OnPropertyChanged("Arguments");
			}
		}

		/// <summary>
		/// ScriptFunctionListConverter offers the choices here and is also used for MatchValue on
		/// load and GetID on save.
		/// </summary>
		[Category("Verhalten")]
		[DisplayName("")]
		[TypeConverter(typeof(ScriptFunctionListConverter))]
		[Description("")]
		public string ScriptFunction
		{
			get
			{
				return scriptFunction;
			}
			set
			{
				scriptFunction = value;
				OnPropertyChanged("ScriptFunction");
			}
		}

		/// <summary>
		/// Layout offsets are ints, and LoadFromXml falls back to the default button's offsets
		/// rather than a literal 0.
		/// </summary>
		[Category("Layout")]
		[DisplayName("")]
		[Description("Die Breite in Pixeln, um die der Text vom linken Rand nach rechts verschoben wird.")]
		[DefaultValue(0)]
		public int TextOffsetX
		{
			get
			{
				return textOffsetX;
			}
			set
			{
				textOffsetX = value;
				OnPropertyChanged("TextOffsetX");
			}
		}

		[Category("Layout")]
		[DisplayName("")]
		[Description("")]
		[DefaultValue(0)]
		public int TextOffsetX2
		{
			get
			{
				return textOffsetX2;
			}
			set
			{
				textOffsetX2 = value;
				OnPropertyChanged("TextOffsetX2");
			}
		}

		/// <summary>
		/// Sits in the Navigation category next to the direction IDs but is saved as a converter ID
		/// like Action.
		/// </summary>
		[Category("Navigation")]
		[DisplayName("")]
		[Description("")]
		[TypeConverter(typeof(HyperlinkListConverter))]
		public string Hyperlink
		{
			get
			{
				return hyperlink;
			}
			set
			{
				hyperlink = value;
				OnPropertyChanged("Hyperlink");
			}
		}

		/// <summary>
		/// The subcontrol properties return the instances registered in the constructor; the
		/// setters replace the field and raise a change notification.
		/// </summary>
		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund einer ausgewählten Schaltfläche angezeigt wird.")]
		public OsdButtonImage FocusImage
		{
			get
			{
				return focusImage;
			}
			set
			{
				focusImage = value;
				OnPropertyChanged("FocusImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund einer nicht ausgewählten Schaltfläche angezeigt wird.")]
		public OsdButtonImage NoFocusImage
		{
			get
			{
				return noFocusImage;
			}
			set
			{
				noFocusImage = value;
				OnPropertyChanged("NoFocusImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund der gesamten Schaltfläche angezeigt wird.")]
		public OsdButtonImage BackgroundImage
		{
			get
			{
				return backgroundImage;
			}
			set
			{
				backgroundImage = value;
				OnPropertyChanged("BackgroundImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund der linken Schaltfläche angezeigt wird.")]
		public OsdSelectButtonImage LeftImage
		{
			get
			{
				return leftImage;
			}
			set
			{
				leftImage = value;
				OnPropertyChanged("LeftImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund der linken ausgewählten Schaltfläche angezeigt wird.")]
		public OsdSelectButtonImage LeftFocusImage
		{
			get
			{
				return leftFocusImage;
			}
			set
			{
				leftFocusImage = value;
				OnPropertyChanged("LeftFocusImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund der rechten Schaltfläche angezeigt wird.")]
		public OsdSelectButtonImage RightImage
		{
			get
			{
				return rightImage;
			}
			set
			{
				rightImage = value;
				OnPropertyChanged("RightImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Das Bild, das im Hintergrund der rechten ausgewählten Schaltfläche angezeigt wird.")]
		public OsdSelectButtonImage RightFocusImage
		{
			get
			{
				return rightFocusImage;
			}
			set
			{
				rightFocusImage = value;
				OnPropertyChanged("RightFocusImage");
			}
		}

		[Category("Unterelemente")]
		[DisplayName("")]
		[Description("Der Text, der auf der Schaltfläche angezeigt wird.")]
		public OsdButtonLabel Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
				OnPropertyChanged("Label");
			}
		}

		/// <summary>
		/// Text has no field of its own: it reads and writes label.Text, so the change is reported
		/// under "Label", the property that holds the value.
		/// </summary>
		[Category("Darstellung")]
		[DisplayName("Text")]
		[Description("Der im Element angezeigte Text.")]
		public string Text
		{
			get
			{
				return label.Text;
			}
			set
			{
				label.Text = value;
				OnPropertyChanged("Label");
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Zeichnet das Element.
		/// </summary>
		/// <param name="g">Das zu verwendende Graphics-Objekt.</param>
		/// <remarks>
		/// Die Position des Elements in g wird bereits vorher von der aufrufenden
		/// Methode korrigiert, daher kann innerhalb dieser Methode wieder bei 0,0 gezeichnet werden.
		/// </remarks>
		public override void Paint(Graphics g)
		{
			// Drawing order matters because later images are painted over earlier ones: background
			// first across the whole control, then focus image, label, and finally the two end
			// images on top.
			this.BackgroundImage.Location = new Point(0, 0);
			this.BackgroundImage.Size = this.Size;
			this.BackgroundImage.Paint(g, this.Rectangle);

			// The focus image fills the space between the two focus end widths; for example Width
			// 200, LeftFocusImage width 20 and RightFocusImage width 30 give x = 20 and width 200
			// - 20 - 30 = 150.
			this.FocusImage.Location = new Point(this.LeftFocusImage.Width, 0);
			this.FocusImage.Size = new Size(this.Width - this.LeftFocusImage.Width - this.RightFocusImage.Width, this.Height);
			this.FocusImage.Paint(g, this.Rectangle);

			// The label starts textOffsetX pixels into the focus image and loses the same width,
			// so its right edge stays at the focus image's right edge; with the numbers above and
			// textOffsetX 10, x = 30 and width = 140.
			this.Label.Location = new Point(this.FocusImage.Left + this.textOffsetX, 0);
			this.Label.Size = new Size(this.FocusImage.Width - this.textOffsetX, this.Height);
			this.Label.Paint(g, this.Rectangle);

			// The left image sits at x = 0 and is centred vertically; for Height 40 and an image
			// height of 16, y = 20 - 8 = 12.
			this.LeftImage.Location = new Point(0, (int)Math.Round(this.Height / 2f - this.LeftImage.Height / 2));
			this.LeftImage.Paint(g, this.Rectangle);

			// The right image is placed flush with the right edge using its own width; for Width
			// 200 and an image width of 30, x = 170.
			this.RightImage.Location = new Point(this.Width - this.RightImage.Width, (int)Math.Round(this.Height / 2f - this.RightImage.Height / 2));
			this.RightImage.Paint(g, this.Rectangle);
		}

		/// <summary>
		/// Erstellt das Objekt anhand der in einem XML-Knoten gespeicherten Werten.
		/// </summary>
		/// <param name="xel">Der auszulesende XML-Knoten.</param>
		/// <param name="references">Gibt an, ob die Werte aus dem Element selbst gelesen werden sollen (false) oder aus aus einer Bibliotheksreferenz in dem Element (true)</param>
		public override void LoadFromXml(XmlElement xel, bool references)
		{
			// The base class reads the attributes shared by all controls first; this override then
			// adds only the attributes specific to the select button.
			base.LoadFromXml(xel, references);

			// The four direction IDs fall back to 0, while every other attribute below falls back
			// to the value held by DefaultSelectButton.
			this.controlUp = Common.GetXmlInt(xel, "up", 0);
			this.controlDown = Common.GetXmlInt(xel, "down", 0);
			this.controlLeft = Common.GetXmlInt(xel, "left", 0);
			this.controlRight = Common.GetXmlInt(xel, "right", 0);
			this.action = Common.GetXmlString(xel, "action", OsdSelectButton.DefaultSelectButton.Action);
			this.application = Common.GetXmlString(xel, "application", OsdSelectButton.DefaultSelectButton.Application);
			this.arguments = Common.GetXmlString(xel, "arguments", OsdSelectButton.DefaultSelectButton.Arguments);
			this.scriptFunction = Common.GetXmlString(xel, "script", OsdSelectButton.DefaultSelectButton.ScriptFunction);
			this.textOffsetX = Common.GetXmlInt(xel, "textoffsetx", OsdSelectButton.DefaultSelectButton.TextOffsetX);
			this.textOffsetX2 = Common.GetXmlInt(xel, "textoffsetx2", OsdSelectButton.DefaultSelectButton.TextOffsetX2);
			this.hyperlink = Common.GetXmlString(xel, "hyperlink", OsdSelectButton.DefaultSelectButton.Hyperlink);

			// A fresh converter instance normalizes each loaded string, so values read from the
			// file match the entries the property grid offers.
			ActionListConverter alc = new ActionListConverter();
			this.action = alc.MatchValue(this.action);
			ScriptFunctionListConverter sflc = new ScriptFunctionListConverter();
			this.scriptFunction = sflc.MatchValue(this.scriptFunction);
			HyperlinkListConverter hlc = new HyperlinkListConverter();
			this.hyperlink = hlc.MatchValue(this.hyperlink);
		}

		/// <summary>
		/// Lädt alle Unterelemente, denen Werte zugewiesen werden sollen.
		/// </summary>
		/// <param name="xel">Der auszulesende XML-Knoten.</param>
		/// <param name="references">Gibt an, ob die Werte aus dem Element selbst gelesen werden sollen (false) oder aus aus einer Bibliotheksreferenz in dem Element (true)</param>
		public override void LoadSubcontrols(XmlElement xel, bool references)
		{
			// Matching ignores case because the description is lowered; a child with no
			// description becomes an empty string, and it is skipped like any other unknown name.
			// If two children share a description, the later one is loaded over the earlier.
			base.LoadSubcontrols(xel, references);

			foreach (XmlNode xn in xel.SelectNodes("subcontrols/control"))
			{
				switch (Common.GetXmlString((XmlElement)xn, "description", "").ToLower())
				{
					case "imgfocus":
						// Each subcontrol is loaded with the default button's matching subcontrol
						// as the source for values the XML element leaves out.
						this.FocusImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.FocusImage);
						break;
					case "imgnofocus":
						this.NoFocusImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.NoFocusImage);
						break;
					case "imgbackground":
						this.BackgroundImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.BackgroundImage);
						break;
					case "imgleft":
						this.LeftImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.LeftImage);
						break;
					case "imgleftfocus":
						this.LeftFocusImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.LeftFocusImage);
						break;
					case "imgright":
						this.RightImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.RightImage);
						break;
					case "imgrightfocus":
						this.RightFocusImage.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.RightFocusImage);
						break;
					case "buttonlabel":
						this.Label.LoadFromXml((XmlElement)xn, OsdSelectButton.DefaultSelectButton.Label);
						break;
				}
			}

			// Any subcontrol with no matching child element is filled from the default button, so
			// after this method every subcontrol holds either XML values or default values.
			if (this.FocusImage.IsLoaded == false)
			{
				this.FocusImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.FocusImage);
			}
			if (this.NoFocusImage.IsLoaded == false)
			{
				this.NoFocusImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.NoFocusImage);
			}
			if (this.BackgroundImage.IsLoaded == false)
			{
				this.BackgroundImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.BackgroundImage);
			}
			if (this.LeftImage.IsLoaded == false)
			{
				this.LeftImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.LeftImage);
			}
			if (this.LeftFocusImage.IsLoaded == false)
			{
				this.LeftFocusImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.LeftFocusImage);
			}
			if (this.RightImage.IsLoaded == false)
			{
				this.RightImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.RightImage);
			}
			if (this.RightFocusImage.IsLoaded == false)
			{
				this.RightFocusImage.UpdateFrom(OsdSelectButton.DefaultSelectButton.RightFocusImage);
			}
			if (this.Label.IsLoaded == false)
			{
				this.Label.UpdateFrom(OsdSelectButton.DefaultSelectButton.Label);
			}
		}

		/// <summary>
		/// Gibt die lokal in diesem Objekt im XmlElement gespeicherten Werte im XmlElement zurück. 
		/// </summary>
		/// <param name="xel">Das XmlElement, in dem das Objekt gespeichert werden soll.</param>
		/// <param name="references">Gibt an, ob es sich um eine Bibliothek handelt.</param>
		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			// The base writes the common attributes first. The direction IDs are written without a
			// default or the references flag; the other attributes are passed together with the
			// default button's value and that flag.
			base.ToXmlLocal(xel, references);

			Common.AddXml(xel, "up", this.controlUp);
			Common.AddXml(xel, "down", this.controlDown);
			Common.AddXml(xel, "left", this.controlLeft);
			Common.AddXml(xel, "right", this.controlRight);
			// Action, script and hyperlink are saved as converter IDs, and the default is
			// converted the same way so both sides are compared in the same form.
			Common.AddXml(xel, "action", ActionListConverter.GetID(this.action), ActionListConverter.GetID(OsdSelectButton.DefaultSelectButton.Action), references);
			Common.AddXml(xel, "application", this.application, DefaultSelectButton.Application, references);
			Common.AddXml(xel, "arguments", this.arguments, DefaultSelectButton.Arguments, references);
			Common.AddXml(xel, "script", ScriptFunctionListConverter.GetID(this.scriptFunction), ScriptFunctionListConverter.GetID(OsdSelectButton.DefaultSelectButton.ScriptFunction), references);
			Common.AddXml(xel, "textoffsetx", this.textOffsetX, OsdSelectButton.DefaultSelectButton.TextOffsetX, references);
			Common.AddXml(xel, "textoffsetx2", this.textOffsetX2, OsdSelectButton.DefaultSelectButton.TextOffsetX2, references);
			Common.AddXml(xel, "hyperlink", HyperlinkListConverter.GetID(this.hyperlink), HyperlinkListConverter.GetID(OsdSelectButton.DefaultSelectButton.Hyperlink), references);
		}

		/// <summary>
		/// Gibt die in allen Unterelementen gespeicherten Werte im XmlElement zurück. 
		/// </summary>
		/// <param name="xel">Das XmlElement, in dem das Objekt gespeichert werden soll.</param>
		/// <param name="references">Gibt an, ob es sich um eine Bibliothek handelt.</param>
		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// The array lists the eight subcontrols that LoadSubcontrols reads, and this order is
			// the order passed to Common.AddSubcontrols.
			Common.AddSubcontrols(xel, references, new OsdSubcontrol[]
				{
					this.FocusImage, 
					this.NoFocusImage,
					this.BackgroundImage,
					this.LeftImage, 
					this.LeftFocusImage,
					this.RightImage, 
					this.RightFocusImage,
					this.Label
				}
			);
		}

		/// <summary>
		/// Überschreibt sämtliche Eigenschaften dieses Elements mit den Werten
		/// eines anderen Objekts. Gespeicherte Referenzen zur Bibliothek sowie
		/// die Position und Größe im Skin bleiben unverändert.
		/// </summary>
		/// <param name="other">Das andere Element, von dem die Werte übernommen werden sollen.</param>
		public void UpdateFrom(OsdSelectButton other)
		{
			// The base handles the common properties; the four direction IDs are not copied here,
			// so a button keeps its own navigation targets.
			base.UpdateFrom(other);

			this.action = other.action;
			this.application = other.application;
			this.arguments = other.arguments;
			this.scriptFunction = other.scriptFunction;
			this.textOffsetX = other.textOffsetX;
			this.textOffsetX2 = other.textOffsetX2;
			this.hyperlink = other.hyperlink;

			// Subcontrols are updated in place rather than replaced, so the objects registered in
			// the constructor stay the ones this button holds.
			this.focusImage.UpdateFrom(other.focusImage);
			this.noFocusImage.UpdateFrom(other.noFocusImage);
			this.backgroundImage.UpdateFrom(other.backgroundImage);
			this.leftImage.UpdateFrom(other.leftImage);
			this.leftFocusImage.UpdateFrom(other.leftFocusImage);
			this.rightImage.UpdateFrom(other.rightImage);
			this.rightFocusImage.UpdateFrom(other.rightFocusImage);
			this.label.UpdateFrom(other.label);
		}

		/// <summary>
		/// Gibt diese Element als Text zurück.
		/// </summary>
		/// <returns>Die Zeichenkette, die diese Element beschreibt.</returns>
		public override string ToString()
		{
			// Combines the label text with the description, for example `SelectButton: OK {main}`
			// for Text "OK" and description "main".
			return "SelectButton: " + this.Text + " {" + this.description + "}";
		}

		#endregion
	}
}
