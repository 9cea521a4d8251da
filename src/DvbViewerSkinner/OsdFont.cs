/*
 * Describes an on-screen font as a value: family name, point size, bold, italic and underline
 * flags, and an isSet flag that separates a real font from the empty one. Constructors either copy
 * a base font with some values replaced or build one from a name, and mark it set only when that
 * name is non-empty. GetFont and GetFontOrDefault turn the value into a System.Drawing.Font; on
 * failure the first returns null and stores the message in the shared LastError, and the second
 * falls back to the message box font. Equality treats every unset instance as equal whatever its
 * other fields hold. The ICustomTypeDescriptor members feed the property grid with descriptors
 * wrapped in GlobalizedPropertyDescriptor and cache them per instance.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

#endregion

namespace DvbViewerSkinner
{
	/// <summary>
	/// Describes a font used by OSD elements, with family name, size and style.
	/// </summary>
	[TypeConverter(typeof(OsdFontConverter))]
	[Editor(typeof(OsdFontEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public struct OsdFont : ICustomTypeDescriptor, IEquatable<OsdFont>
	{
		/// <summary>
		/// The default struct value has isSet false, so IsEmpty is true and it compares equal to
		/// every other unset instance.
		/// </summary>
		public static readonly OsdFont Empty = new OsdFont();
		
		/// <summary>
		/// Static, so one value is shared by all instances. Only GetFont sets or clears it, and
		/// only for a set font.
		/// </summary>
		private static string lastError;
		private bool isSet;
		private string familyName;
		private int size;
		private bool bold;
		private bool italic;
		private bool underline;
		/// <summary>
		/// Per-instance cache filled by the first GetProperties call. Every constructor resets it
		/// to null, so a copy built through them rebuilds its own descriptors bound to itself.
		/// </summary>
		private PropertyDescriptorCollection globalizedProps;
		
		/// <summary>
		/// Returns the exception message if the last attempt to get a System.Drawing.Font instance
		/// from this instance failed.
		/// </summary>
		[Browsable(false)]
		public static string LastError {
			get { return lastError; }
		}
		
		/// <summary>
		/// Gets the name of the font.
		/// </summary>
		[DisplayName("Schriftart")]
		[Description("Der Name der Schriftart.")]
		[TypeConverter(typeof(global::DvbViewerSkinner.OsdFontConverter.FontNameConverter))]
		[Editor(typeof(OsdFontFamilyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string FamilyName {
			get { return familyName; }
		}

		/// <summary>
		/// Gets the size of this font in points.
		/// </summary>
		[DisplayName("Größe")]
		[Description("Die Schriftgröße in Punkt.")]
		public int Size {
			get { return size; }
		}

		/// <summary>
		/// Gets a value indicating whether this System.Drawing.Font is bold.
		/// </summary>
		[DisplayName("Fett")]
		[Description("Bestimmt, ob der Schriftstil Fett gesetzt ist.")]
		[DefaultValue(false)]
		public bool Bold {
			get { return bold; }
		}

		/// <summary>
		/// Gets a value indicating whether this System.Drawing.Font is italic.
		/// </summary>
		[DisplayName("Kursiv")]
		[Description("Bestimmt, ob der Schriftstil Kursiv gesetzt ist.")]
		[DefaultValue(false)]
		public bool Italic {
			get { return italic; }
		}

		/// <summary>
		/// Gets a value indicating whether this System.Drawing.Font is underlined.
		/// </summary>
		[DisplayName("Unterstreichen")]
		[Description("Bestimmt, ob der Schriftstil Unterstreichen gesetzt ist.")]
		[DefaultValue(false)]
		public bool Underline {
			get { return underline; }
		}
		
		/// <summary>
		/// Returns the style for a call to the Font.GetFont constructor.
		/// </summary>
		[Browsable(false)]
		public int Style {
			// The bits match System.Drawing.FontStyle (Bold 1, Italic 2, Underline 4). For
			// example, bold with underline gives 1 | 4 = 5, and GetFont casts that straight to
			// FontStyle.
			get {
				int s = 0;
				if (bold) s |= 1;
				if (italic) s |= 2;
				if (underline) s |= 4;
				return s;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance contains the undefined value
		/// with missing name and size.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty {
			get { return !isSet; }
		}
		
		/// <summary>
		/// Creates an exact copy of this instance.
		/// </summary>
		/// <param name="other">The other instance where all values are copied from.</param>
		public OsdFont(OsdFont other) {
			isSet = other.isSet;
			familyName = other.familyName;
			size = other.size;
			bold = other.bold;
			italic = other.italic;
			underline = other.underline;
			globalizedProps = null;
		}
		
		/// <summary>
		/// isSet is taken from the base font, so passing Empty with a new size still yields an
		/// empty font.
		/// </summary>
		public OsdFont(OsdFont baseFont, int size) {
			isSet = baseFont.isSet;
			familyName = baseFont.familyName;
			this.size = size;
			bold = baseFont.bold;
			italic = baseFont.italic;
			underline = baseFont.underline;
			globalizedProps = null;
		}
		
		public OsdFont(OsdFont baseFont, int size, bool bold) {
			isSet = baseFont.isSet;
			familyName = baseFont.familyName;
			this.size = size;
			this.bold = bold;
			italic = baseFont.italic;
			underline = baseFont.underline;
			globalizedProps = null;
		}
		
		public OsdFont(OsdFont baseFont, int size, bool bold, bool italic) {
			isSet = baseFont.isSet;
			familyName = baseFont.familyName;
			this.size = size;
			this.bold = bold;
			this.italic = italic;
			underline = baseFont.underline;
			globalizedProps = null;
		}

		public OsdFont(OsdFont baseFont, int size, bool bold, bool italic, bool underline) {
			isSet = baseFont.isSet;
			familyName = baseFont.familyName;
			this.size = size;
			this.bold = bold;
			this.italic = italic;
			this.underline = underline;
			globalizedProps = null;
		}

		public OsdFont(string familyName, int size) {
			// Only the name decides isSet; the size is not checked, so a name with size 0 counts
			// as set.
			this.isSet = !string.IsNullOrEmpty(familyName);
			this.familyName = familyName;
			this.size = size;
			this.bold = false;
			this.italic = false;
			this.underline = false;
			globalizedProps = null;
		}
		
		public OsdFont(string familyName, int size, int style) {
			isSet = !string.IsNullOrEmpty(familyName);
			this.familyName = familyName;
			this.size = size;
			// Decodes the same bits that Style produces, so style 3 gives bold and italic. Bits
			// above 4 are dropped.
			this.bold = (style & 1) != 0;
			this.italic = (style & 2) != 0;
			this.underline = (style & 4) != 0;
			globalizedProps = null;
		}
		
		public OsdFont(string familyName, int size, bool bold) {
			isSet = !string.IsNullOrEmpty(familyName);
			this.familyName = familyName;
			this.size = size;
			this.bold = bold;
			this.italic = false;
			this.underline = false;
			globalizedProps = null;
		}
		
		public OsdFont(string familyName, int size, bool bold, bool italic) {
			isSet = !string.IsNullOrEmpty(familyName);
			this.familyName = familyName;
			this.size = size;
			this.bold = bold;
			this.italic = italic;
			this.underline = false;
			globalizedProps = null;
		}

		public OsdFont(string familyName, int size, bool bold, bool italic, bool underline) {
			isSet = !string.IsNullOrEmpty(familyName);
			this.familyName = familyName;
			this.size = size;
			this.bold = bold;
			this.italic = italic;
			this.underline = underline;
			globalizedProps = null;
		}

		public override string ToString() {
			// Delegates to OsdFontConverter, so the text form is whatever that converter writes
			// for this value.
			return (string) new OsdFontConverter().ConvertTo(this, typeof(string));
		}
		
		public System.Drawing.Font GetFont() {
			// An unset font returns null without touching lastError, so an older message from
			// another call stays in place.
			if (!isSet) {
				return null;
			}
			lastError = null;
			try {
				// The Font constructor throws ArgumentException for bad input such as a size of
				// zero or below. That exception is caught and turned into a null result.
				return new System.Drawing.Font(familyName, size, (System.Drawing.FontStyle) Style, GraphicsUnit.Point);
			}
			catch (ArgumentException ex) {
				lastError = ex.Message;
				return null;
			}
		}
		
		/// <summary>
		/// Never returns null and never updates LastError, so callers can't tell a fallback from a
		/// real font except by comparing the result.
		/// </summary>
		public System.Drawing.Font GetFontOrDefault() {
			if (!isSet) {
				return SystemFonts.MessageBoxFont;
			}
			try {
				return new System.Drawing.Font(familyName, size, (System.Drawing.FontStyle) Style, GraphicsUnit.Point);
			}
			catch (ArgumentException) {
				return SystemFonts.MessageBoxFont;
			}
		}
		
		// comparison

		public static bool operator ==(OsdFont a, OsdFont b) {
			// Two unset fonts are equal even if their names or sizes differ, and a set font never
			// equals an unset one. Names are compared with ordinal, case-sensitive string
			// equality.
			return
				(!a.isSet && !b.isSet) ||
				(a.isSet && b.isSet &&
				 a.familyName == b.familyName &&
				 a.size == b.size &&
				 a.bold == b.bold &&
				 a.italic == b.italic &&
				 a.underline == b.underline);
		}
		
		public static bool operator !=(OsdFont a, OsdFont b) {
			return !(a == b);
		}
		
		public override int GetHashCode() {
			if (!isSet) {
				return 0;
			}
			// Unset fonts hash to 0, which matches the rule that all unset fonts are equal. For
			// example, size 12 bold gives the name hash ^ 96 ^ 1.
			return (familyName == null ? 0 : familyName.GetHashCode()) ^ (size << 3) ^ Style;
		}

		public override bool Equals(object obj) {
			// Only a boxed OsdFont can match; any other object, or null, gives false.
			return obj is OsdFont && (OsdFont) obj == this;
		}
		
		public bool Equals(OsdFont other) {
			return this == other;
		}
		
		// ICustomTypeDescription

		public string GetClassName() {
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes() {
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName() {
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter() {
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent() {
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty() {
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType) {
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes) {
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents() {
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// The cache is built once from the attributes of the first call; later calls return it
		/// whatever attributes they pass. A property is dropped when its first BrowsableAttribute
		/// says false, which hides Style, IsEmpty and LastError.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
			if (globalizedProps == null) {
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, attributes, true);
				globalizedProps = new PropertyDescriptorCollection(null);
				foreach (PropertyDescriptor pd in props) {
					bool browsable = true;
					foreach (Attribute attr in pd.Attributes) {
						if (attr.GetType().Equals(typeof(BrowsableAttribute))) {
							browsable = ((BrowsableAttribute) attr).Browsable;
							break;
						}
					}
					if (browsable) {
						globalizedProps.Add(new GlobalizedPropertyDescriptor(pd, this));
					}
				}
			}
			return globalizedProps;
		}

		/// <summary>
		/// Shares the cache with the filtered overload but adds every property without checking
		/// Browsable. Whichever overload runs first decides the contents for both.
		/// </summary>
		public PropertyDescriptorCollection GetProperties() {
			if (globalizedProps == null) {
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, true);
				globalizedProps = new PropertyDescriptorCollection(null);
				foreach (PropertyDescriptor pd in props) {
					globalizedProps.Add(new GlobalizedPropertyDescriptor(pd, this));
				}
			}
			return globalizedProps;
		}

		public object GetPropertyOwner(PropertyDescriptor pd) {
			// Because this is a struct, returning this boxes a copy of the current values.
			return this;
		}
	}
}
