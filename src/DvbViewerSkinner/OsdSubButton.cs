using System.ComponentModel;
using System.Drawing;
using System.Xml;


namespace DvbViewerSkinner
{
	/// <summary>
	/// Ein Unterelement einer OSD-Schaltfläche.
	/// </summary>
	public class OsdSubButton : OsdSubcontrol
	{
		/// <summary>
		/// Ruft ab oder legt fest, um wieviele Pixel der Text vom linken Rand nach
		/// rechts verschoben wird.
		/// </summary>
		[Category("Layout")]
		[Description("Die Breite in Pixeln, um die der Text vom linken Rand nach rechts verschoben wird.")]
		[DisplayName("")]
		[DefaultValue(0)]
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
		/// The start value 0 matches the DefaultValue attribute, so the property grid shows it as
		/// unchanged.
		/// </summary>
		protected int textOffsetX = 0;


		/// <summary>
		/// Ruft das Hintergrundbild des fokussierten Zustands ab oder legt es fest.
		/// </summary>
		[Category("Darstellung")]
		[Description("")]
		[DisplayName("")]
		public OsdButtonImage FocusImage
		{
			get { return focusImage; }
			set
			{
				focusImage = value;
				OnPropertyChanged("FocusImage");
			}
		}
		/// <summary>
		/// Created in the field initializer so the constructor can register the instance as a
		/// subcontrol.
		/// </summary>
		protected OsdButtonImage focusImage = new OsdButtonImage();

		/// <summary>
		/// Ruft das Hintergrundbild des nicht fokussierten Zustands ab oder legt es
		/// fest.
		/// </summary>
		[Category("Darstellung")]
		[Description("")]
		[DisplayName("")]
		public OsdButtonImage NoFocusImage
		{
			get { return noFocusImage; }
			set
			{
				noFocusImage = value;
				OnPropertyChanged("NoFocusImage");
			}
		}
		protected OsdButtonImage noFocusImage = new OsdButtonImage();

		/// <summary>
		/// Ruft den eingebetteten Textfeld-Eintrag ab oder legt diesen fest.
		/// </summary>
		[Category("Darstellung")]
		[Description("")]
		[DisplayName("")]
		public OsdButtonLabel Label
		{
			get { return label; }
			set
			{
				label = value;
				OnPropertyChanged("Label");
			}
		}
		protected OsdButtonLabel label = new OsdButtonLabel();

		/// <summary>
		/// Ruft den im Element angezeigten Text ab oder legt diesen fest.
		/// </summary>
		[Category("Darstellung")]
		[Description("Der im Element angezeigte Text.")]
		[DisplayName("Text")]
		public string Text
		{
			// The text lives in the embedded label. The setter therefore reports a change of
			// "Label", not "Text".
			get { return label.Text; }
			set
			{
				label.Text = value;
				OnPropertyChanged("Label");
			}
		}
		
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="OsdSubButton"/>-Klasse.
		/// </summary>
		public OsdSubButton()
		{
			AddSubcontrol(FocusImage, "FocusImage");
			AddSubcontrol(NoFocusImage, "NoFocusImage");
			AddSubcontrol(Label, "Label");
		}


		/// <summary>
		/// Zeichnet das Unterelement ohne Berücksichtigung des aktuell ausgewählten
		/// Elements.
		/// </summary>
		/// <param name="g">Die Zeichenfläche.</param>
		/// <param name="parentRectangle">Das Rechteck des übergeordneten Elements in der
		/// Zeichenfläche.</param>
		public override void Paint(Graphics g, Rectangle parentRectangle)
		{
			// Without focus information the focused state is drawn, with no text colour override.
			PaintFocus(g, parentRectangle, true, OsdColor.Empty);
		}


		/// <summary>
		/// Zeichnet das Unterelement abhängig vom Fokus.
		/// </summary>
		/// <param name="g">Die Zeichenfläche.</param>
		/// <param name="parentRectangle">Das Rechteck des übergeordneten Elements in der
		/// Zeichenfläche.</param>
		/// <param name="focus">Die Angabe, ob das Element den Fokus besitzt.</param>
		public virtual void PaintFocus(Graphics g, Rectangle parentRectangle, bool focus)
		{
			PaintFocus(g, parentRectangle, focus, OsdColor.Empty);
		}


		/// <summary>
		/// Zeichnet das Unterelement abhängig vom Fokus und überschreibt die Textfarbe,
		/// falls angegeben.
		/// </summary>
		/// <param name="g">Die Zeichenfläche.</param>
		/// <param name="parentRectangle">Das Rechteck des übergeordneten Elements in der
		/// Zeichenfläche.</param>
		/// <param name="focus">Die Angabe, ob das Element den Fokus hat.</param>
		/// <param name="textColorOverride">Die gewünschte Überschreibung der Textfarbe.</param>
		public virtual void PaintFocus(Graphics g, Rectangle parentRectangle, bool focus,
			OsdColor textColorOverride)
		{
			// location is relative to the parent. Offsetting gives canvas coordinates. For
			// example, (10, 5) inside a parent at (100, 200) gives (110, 205).
			Point point = location;
			point.Offset(parentRectangle.Location);
			if (focus)
			{
				// The image is placed at 0,0 relative to this element and given its size, so it
				// fills the whole button.
				FocusImage.Location = new Point(0, 0);
				FocusImage.Size = this.Size;
				FocusImage.Paint(g, new Rectangle(point, size));
			}
			else
			{
				NoFocusImage.Location = new Point(0, 0);
				NoFocusImage.Size = this.Size;
				NoFocusImage.Paint(g, new Rectangle(point, size));
			}

			// The label is shifted right by textOffsetX and narrowed by the same amount, so its
			// right edge stays aligned. For example, width 200 with offset 20 gives a label at x =
			// 20 with width 180.
			Label.Location = new Point(textOffsetX, 0);
			Label.Size = new Size(Width - textOffsetX, Height);
			Label.Paint(g, new Rectangle(point, size), textColorOverride);
		}


		/// <summary>
		/// Zeichnet das Unterelement mit der Berücksichtigung, ob es den Fokus enthält.
		/// </summary>
		/// <param name="g">Die Zeichenfläche.</param>
		/// <param name="parentRectangle">Das Rechteck des übergeordneten Elements in der
		/// Zeichenfläche.</param>
		/// <param name="focused">Die Angabe, ob das Element den Fokus enthält.</param>
		public void Paint(Graphics g, Rectangle parentRectangle, bool focused)
		{
			// Same drawing steps as PaintFocus, but the label is drawn without a colour override.
			Point point = location;
			point.Offset(parentRectangle.Location);
			if (focused)
			{
				FocusImage.Location = new Point(0, 0);
				FocusImage.Size = this.Size;
				FocusImage.Paint(g, new Rectangle(point, size));
			}
			else
			{
				NoFocusImage.Location = new Point(0, 0);
				NoFocusImage.Size = this.Size;
				NoFocusImage.Paint(g, new Rectangle(point, size));
			}

			Label.Location = new Point(textOffsetX, 0);
			Label.Size = new Size(Width - textOffsetX, Height);
			Label.Paint(g, new Rectangle(point, size));
		}


		/// <summary>
		/// Lädt die Eigenschaften aus einem XML-Element. Werte, die nicht enthalten sind,
		/// werden aus <paramref name="defaultValue"/> übernommen.
		/// </summary>
		/// <param name="xel">Das XML-Element.</param>
		/// <param name="defaultValue">Die Standardeigenschaften.</param>
		public override void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
		{
			// A null default, or one that is not an OsdSubButton, is replaced by a fresh instance.
			OsdSubButton def = defaultValue as OsdSubButton ?? new OsdSubButton();
			// If def is the caller's object, this seeds that object itself with the standard
			// button's values.
			if (!def.IsLoaded)
			{
				// Vorgabe für einige Eigenschaften aus der Standardschaltfläche holen
				def.TextOffsetX = OsdButton.DefaultButton.TextOffsetX;
				def.FocusImage.UpdateFrom(OsdButton.DefaultButton.FocusImage);
				def.NoFocusImage.UpdateFrom(OsdButton.DefaultButton.NoFocusImage);
				def.Label.UpdateFrom(OsdButton.DefaultButton.Label);
			}
			// The base receives the original defaultValue, not def.
			base.LoadFromXml(xel, defaultValue);

			// A missing textoffsetx attribute falls back to def's value.
			textOffsetX = Common.GetXmlInt(xel, "textoffsetx", def.TextOffsetX);
		}


		/// <summary>
		/// Lädt die Unterelemente aus einem XML-Element. Werte, die nicht enthalten sind,
		/// werden aus <paramref name="defaultValue"/> übernommen.
		/// </summary>
		/// <param name="xel">Das XML-Element.</param>
		/// <param name="defaultValue">Die Standardeigenschaften.</param>
		public override void LoadSubcontrols(XmlElement xel, OsdSubcontrol defaultValue)
		{
			// The base subcontrols are loaded before this element's own ones.
			base.LoadSubcontrols(xel, defaultValue);
			OsdSubButton def = defaultValue as OsdSubButton ?? new OsdSubButton();

			foreach (XmlNode xn in xel.SelectNodes("subcontrols/control"))
			{
				// The description is matched case-insensitively and unknown descriptions are
				// ignored. If a description appears twice, the later entry loads over the earlier
				// one.
				switch (Common.GetXmlString((XmlElement) xn, "description", "").ToLower())
				{
					case "imgfocus":
						FocusImage.LoadFromXml((XmlElement) xn, def.FocusImage);
						break;

					case "imgnofocus":
						NoFocusImage.LoadFromXml((XmlElement) xn, def.NoFocusImage);
						break;

					case "buttonlabel":
						Label.LoadFromXml((XmlElement) xn, def.Label);
						break;
				}
			}

			// Wenn keine Werte geladen wurden, übernimm die vordefinierten Werte
			if (!FocusImage.IsLoaded)
			{
				FocusImage.UpdateFrom(def.FocusImage);
			}
			if (!NoFocusImage.IsLoaded)
			{
				NoFocusImage.UpdateFrom(def.NoFocusImage);
			}
			if (!Label.IsLoaded)
			{
				Label.UpdateFrom(def.Label);
			}
		}


		/// <summary>
		/// Schreibt spezifische Eigenschaften in ein XML-Element, die von den
		/// Standardeigenschaften abweichen.
		/// </summary>
		/// <param name="xel">Das XML-Element.</param>
		/// <param name="references">Gibt an, ob Referenzen auf vorhandene Bildressourcen
		/// ausgegeben werden sollen.</param>
		protected override void ToXmlLocal(XmlElement xel, bool references)
		{
			base.ToXmlLocal(xel, references);
			// The default here comes from the instance's defaultValue member, not from a
			// parameter. A fresh instance is used when that member is missing or of another type.
			OsdSubButton def = defaultValue as OsdSubButton ?? new OsdSubButton();

			Common.AddXml(xel, "textoffsetx", textOffsetX, def.TextOffsetX, references);
		}


		/// <summary>
		/// Schreibt spezifische Elemente in ein XML-Element, die von den Standardeinstellungen
		/// abweichen.
		/// </summary>
		/// <param name="xel">Das XML-Element.</param>
		/// <param name="references">Gibt an, ob Referenzen auf vorhandene Bildressourcen
		/// ausgegeben werden sollen.</param>
		protected override void SubcontrolsToXml(XmlElement xel, bool references)
		{
			// Subcontrols are written in the order: focus image, no-focus image, label.
			Common.AddSubcontrols(xel, references, FocusImage, NoFocusImage, Label);
		}


		/// <summary>
		/// Gibt einen String zur Beschreibung des Unterelements zurück.
		/// </summary>
		/// <returns>Der Name des übergeordneten Elements.</returns>
		public override string ToString()
		{
			// A null Text is concatenated as empty.
			return "SubButton: " + Text + " {" + description + "}";
		}


		/// <summary>
		/// Übernimmt die Eigenschaftswerte von einem anderen Element.
		/// </summary>
		/// <param name="other">Das Vergleichselement.</param>
		public void UpdateFrom(OsdSubButton other)
		{
			// The child objects are updated in place rather than replaced, so the instances
			// registered in the constructor stay the ones that get painted.
			base.UpdateFrom(other);
			this.textOffsetX = other.textOffsetX;
			this.focusImage.UpdateFrom(other.focusImage);
			this.noFocusImage.UpdateFrom(other.noFocusImage);
			this.label.UpdateFrom(other.label);
		}
	}
}
