using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;


namespace DvbViewerSkinner
{
	/// <summary>
	/// Ein Unterelement einer OSD-Menüschaltfläche.
	/// </summary>
	public class OsdMenuButton : OsdSubButton
	{
		/// <summary>
		/// Ruft die Position des Elements in der OSD-Zeichenfläche ab oder legt sie fest.
		/// </summary>
		[Browsable(false)]
		public override Point Location
		{
			// Hidden from the property grid. Setting it raises no PropertyChanged.
			get { return location; }
			set { location = value; }
		}


		/// <summary>
		/// Ruft die Größe des Elements (Breite und Höhe) ab oder legt die Größe fest.
		/// </summary>
		[Browsable(false)]
		public override Size Size
		{
			// Hidden from the property grid. Setting it raises no PropertyChanged, unlike Height.
			get { return size; }
			set { size = value; }
		}


		/// <summary>
		/// Ruft ab, ob die X-Koordinate in das Dateiformat geschrieben wird.
		/// </summary>
		protected override bool SerializeX
		{
			// X, Y and width are never written for a menu entry, so of its geometry only the
			// height is stored.
			get { return false; }
		}


		/// <summary>
		/// Ruft ab, ob die Y-Koordinate in das Dateiformat geschrieben wird.
		/// </summary>
		protected override bool SerializeY
		{
			get { return false; }
		}


		/// <summary>
		/// Ruft ab, ob die Breite in das Dateiformat geschrieben wird.
		/// </summary>
		protected override bool SerializeWidth
		{
			get { return false; }
		}


		/// <summary>
		/// Ruft die Höhe eines Menüeintrags in Pixeln ab oder legt diese fest.
		/// </summary>
		[Category("Layout")]
		[Description("Die Höhe eines Menüeintrags in Pixeln.")]
		[DisplayName("Höhe")]
		[Browsable(true)]
		public override int Height
		{
			// Changing the height reports "Size", because the value lives in size.
			get { return size.Height; }
			set
			{
				size.Height = value;
				OnPropertyChanged("Size");
			}
		}


		/// <summary>
		/// Lädt die Eigenschaften aus einem XML-Element. Werte, die nicht enthalten sind,
		/// werden aus <paramref name="defaultValue"/> übernommen.
		/// </summary>
		/// <param name="xel">Das XML-Element.</param>
		/// <param name="defaultValue">Die Standardeigenschaften.</param>
		public override void LoadFromXml(XmlElement xel, OsdSubcontrol defaultValue)
		{
			// A null default, or one of another type, is replaced by a fresh OsdSubButton for the
			// height fallback.
			OsdSubButton def = defaultValue as OsdSubButton ?? new OsdSubButton();
			base.LoadFromXml(xel, defaultValue);

			// The height is read after the base load, so it overrides any height the base set. A
			// missing "height" attribute takes def's height.
			size.Height = Common.GetXmlInt(xel, "height", def.Height);
		}


		/// <summary>
		/// Gibt einen String zur Beschreibung des Unterelements zurück.
		/// </summary>
		/// <returns>Der Name des übergeordneten Elements.</returns>
		public override string ToString()
		{
			return "MenuButton: " + Text + " {" + description + "}";
		}
	}
}
