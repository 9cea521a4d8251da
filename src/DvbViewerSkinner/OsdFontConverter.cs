/*
 * Converts OsdFont values to and from text of the form "name, size, style", where the style part
 * uses the words "fett", "kursiv" and "unterstreichen". It can also turn an OsdFont into an
 * InstanceDescriptor for designer code and rebuild one from a dictionary of sub-property values.
 * ConvertFrom splits the text on the culture's list separator, strips a "pt" suffix from the size
 * and searches for the style words. It then passes the name to the nested FontNameConverter, which
 * matches it against a sorted, cached list of installed font families. That cache is cleared
 * whenever the system reports a change to installed fonts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    public class OsdFontConverter : TypeConverter
    {
        /// <summary>
        /// Created lazily on the first ConvertFrom that has a non-empty name, and disposed in the
        /// finalizer so that its subscription to the static SystemEvents event is removed.
        /// </summary>
        private FontNameConverter fontNameConverter;

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string)) ? true : base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Conversion to string is not listed here because the base TypeConverter already
            // reports true for string.
            return (destinationType == typeof(InstanceDescriptor)) ? true : base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // First, see if we know how to convert the object they pass us.
            string stringVal = value as string;
            if (stringVal == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            // Split up the input - expect a name with optional
            // size, style, and/or unit.
            stringVal = stringVal.Trim();

            //test for empty string to return empty font
            if (stringVal.Length == 0)
            {
                return null;
            }
            if (culture == null)
            {
                culture = System.Globalization.CultureInfo.CurrentCulture;
            }

            // Parse a font in this format:
            // <fontName>, <fontSize>, <style=fett|kursiv|unterstreichen>
            string fontName = null;
            int fontSize = 0;
            bool bold = false;
            bool italic = false;
            bool underline = false;
            // Splits on the first character of the culture's list separator, and the parts are not
            // trimmed; with "," "Arial, 12pt, fett kursiv" gives "Arial", " 12pt" and " fett
            // kursiv".
            string[] values = stringVal.Split(culture.TextInfo.ListSeparator[0]);
            fontName = values[0];
            if (values.Length > 1)
            {
                // " 12pt" becomes " 12", and int.Parse accepts the surrounding whitespace and
                // gives 12; a size such as "12.5" or "big" throws FormatException.
                if (values[1].ToLowerInvariant().EndsWith("pt"))
                {
                    values[1] = values[1].Substring(0, values[1].Length - 2);
                }
                fontSize = int.Parse(values[1]);
            }
            if (values.Length > 2)
            {
                // The style words are found as substrings after lowercasing, so their order and
                // separators do not matter.
                values[2] = values[2].ToLower();
                bold = values[2].Contains("fett");
                italic = values[2].Contains("kursiv");
                underline = values[2].Contains("unterstreichen");
            }
            if (string.IsNullOrEmpty(fontName))
            {
                return OsdFont.Empty;
            }

            if (fontNameConverter == null)
            {
                fontNameConverter = new FontNameConverter();
            }
            
            // The font name is replaced by the installed family's spelling when MatchFontName
            // finds a match.
            return new OsdFont((string)fontNameConverter.ConvertFrom(context, culture, fontName), (int)fontSize, bold, italic, underline);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }
            if (destinationType == typeof(string) && value is OsdFont)
            {
                // The format that ConvertFrom reads: <fontName>, <fontSize>pt[, <style>]. An
                // empty font gives an empty string.
                OsdFont font = (OsdFont)value;
                if (font.IsEmpty)
                {
                    return "";
                }
                if (culture == null)
                {
                    culture = System.Globalization.CultureInfo.CurrentCulture;
                }
                string sep = culture.TextInfo.ListSeparator[0] + " ";
                // The style words are joined by spaces and then trimmed, so a regular font gives
                // "" and the third part is left out, as in "Arial, 12pt"; bold plus italic gives
                // "Arial, 12pt, fett kursiv", which ConvertFrom reads back.
                string style = ((font.Bold ? " fett" : "") + (font.Italic ? " kursiv" : "") + (font.Underline ? " unterstreichen" : "")).Trim();
                return font.FamilyName + sep + font.Size + "pt" + (style.Length > 0 ? sep + style : "");
            }
            if (destinationType == typeof(InstanceDescriptor) && value is OsdFont)
            {
                OsdFont font = (OsdFont)value;
                // Looks up the same five-argument constructor that ConvertFrom and CreateInstance
                // call; if it is not found, control falls to the base ConvertTo, which throws
                // NotSupportedException for this destination.
                MemberInfo member = typeof(OsdFont).GetConstructor(new Type[] { typeof(string), typeof(int), typeof(bool), typeof(bool), typeof(bool) });
                if (member != null)
                {
                    return new InstanceDescriptor(member, new object[] { font.FamilyName, font.Size, font.Bold, font.Italic, font.Underline });
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Called when a sub-property is edited in a property grid; missing entries default to
        /// Arial, size 11, with no style.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }
            object family = propertyValues["FamilyName"];
            object size = propertyValues["Size"];
            object bold = propertyValues["Bold"];
            object italic = propertyValues["Italic"];
            object underline = propertyValues["Underline"];
            if (family == null)
            {
                family = "Arial";
            }
            if (size == null)
            {
                size = 11;
            }
            if (bold == null)
            {
                bold = false;
            }
            if (italic == null)
            {
                italic = false;
            }
            if (underline == null)
            {
                underline = false;
            }
            // Entries that are present but of the wrong type, such as a Size boxed as long, are
            // rejected rather than converted.
            if ((!(family is string) || !(size is int)) || (!(bold is bool) || !(italic is bool)) || !(underline is bool))
            {
                throw new ArgumentException("PropertyValueInvalidEntry");
            }

            return new OsdFont((string)family, (int)size, (bool)bold, (bool)italic, (bool)underline);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            OsdFont font = (OsdFont)value;
            // Fixes the order in which the grid shows the properties to family, size and then the
            // three styles, instead of alphabetical order; a value that is not an OsdFont throws
            // InvalidCastException at the cast above.
            return font.GetProperties(attributes).Sort(new string[] { "FamilyName", "Size", "Bold", "Italic", "Underline" });
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        ~OsdFontConverter()
        {
            if (fontNameConverter != null)
            {
                fontNameConverter.Dispose();
            }
        }

        public sealed class FontNameConverter : TypeConverter, IDisposable
        {
            /// <summary>
            /// Null until the first call to GetStandardValues, and set back to null by
            /// OnInstalledFontsChanged, so that the next call enumerates the font families again.
            /// </summary>
            private TypeConverter.StandardValuesCollection values;

            public FontNameConverter()
            {
                // Hooks a static event, which keeps this instance referenced until Dispose removes
                // the handler.
                Microsoft.Win32.SystemEvents.InstalledFontsChanged += OnInstalledFontsChanged;
            }

            public void Dispose()
            {
                Microsoft.Win32.SystemEvents.InstalledFontsChanged -= OnInstalledFontsChanged;
            }

            private void OnInstalledFontsChanged(object sender, EventArgs e)
            {
                values = null;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return (sourceType == typeof(string)) ? true : base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                string name = value as string;
                if (name != null)
                {
                    return this.MatchFontName(name, context);
                }
                return base.ConvertFrom(context, culture, value);
            }

            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (values == null)
                {
                    List<string> list = new List<string>();
                    foreach (FontFamily fam in FontFamily.Families)
                    {
                        list.Add(fam.Name);
                    }

                    list.Sort();
                    values = new TypeConverter.StandardValuesCollection(list);
                }
                
                return values;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // The list is offered but is not binding, which matches MatchFontName returning
                // names that are not in it.
                return false;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Comparison ignores case. An exact match returns at once with the installed casing;
            /// otherwise the shortest family that starts with the input wins, and because of &lt;=
            /// the later one in sorted order wins among equal lengths. For example, "ari" with
            /// Arial and Arial Black installed gives "Arial".
            /// </summary>
            private string MatchFontName(string name, ITypeDescriptorContext context)
            {
                if (string.IsNullOrEmpty(name))
                {
                    return name;
                }
                string fontName = null;
                name = name.ToLowerInvariant();
                foreach (string familyName in this.GetStandardValues(context))
                {
                    string lowerName = familyName.ToLowerInvariant();
                    if (lowerName.Equals(name))
                    {
                        return familyName;
                    }
                    if (lowerName.StartsWith(name) && ((fontName == null) || (lowerName.Length <= fontName.Length)))
                    {
                        fontName = familyName;
                    }
                }
                // With no match, the returned name is the lowercased input, not the text as it was
                // passed in.
                return (fontName ?? name);
            }            
        }
    }
}
