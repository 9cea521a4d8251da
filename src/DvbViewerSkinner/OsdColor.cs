/*
 * Holds a 32-bit ARGB color as a uint, with a separate flag that tells an unset color apart from a
 * set one, and lets designers show and edit it. The A, R, G and B properties read and write single
 * bytes of that uint by masking and shifting. Conversions to and from System.Drawing.Color map the
 * unset state to Color.Empty. Equality checks the flag first and compares the uint only when both
 * sides are set. ToString writes eight hex digits whose letter case follows one static switch
 * shared by all instances. The ICustomTypeDescriptor members forward to TypeDescriptor, except
 * GetProperties, which builds and caches a wrapped property list per instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Repräsentiert eine Farbe im ARGB-Format (32bit, 8bit pro Kanal).
    /// </summary>
    [TypeConverter(typeof(OsdColorConverter))]
    [Editor(typeof(OsdColorEditor), typeof(UITypeEditor))]
    public struct OsdColor : ICustomTypeDescriptor, IEquatable<OsdColor>
    {
        /// <summary>
        /// Schwarz.
        /// </summary>
        public static readonly OsdColor Black = new OsdColor(255, 0, 0, 0);

        /// <summary>
        /// Weiß.
        /// </summary>
        public static readonly OsdColor White = new OsdColor(255, 255, 255, 255);

        /// <summary>
        /// Transparent.
        /// </summary>
        public static readonly OsdColor Transparent = new OsdColor(0, 0, 0, 0);

        /// <summary>
        /// The default struct value, with isSet false and value 0; it differs from Transparent,
        /// which also holds 0 but is set, and == keeps the two apart.
        /// </summary>
        public static readonly OsdColor Empty = new OsdColor();

        /// <summary>
        /// Static, so changing UpperCase affects the ToString output of every OsdColor in the
        /// process, not just one instance.
        /// </summary>
        private static bool upperCase = false;

        /// <summary>
        /// Gibt an oder legt fest, ob im Zeichenkettenformat Großbuchstaben für Hexadezimalziffer A bis F
        /// verwendet werden. Der Standardwert ist false (Kleinbuchstaben).
        /// </summary>
        public static bool UpperCase
        {
            get { return OsdColor.upperCase; }
            set { OsdColor.upperCase = value; }
        }

        /// <summary>
        /// Only the constructors set this flag; the default struct leaves it false, which is what
        /// makes an instance empty.
        /// </summary>
        private bool isSet;
        private uint value;

        /// <summary>
        /// Gibt den 32bit ARGB-Wert an oder legt diesen fest.
        /// </summary>
        [Browsable(false)]
        public uint Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Die Deckung der Farbe.
        /// </summary>
        [DisplayName("Alpha")]
        [Description("Die Deckung der Farbe.")]
        public byte A
        {
            // Alpha sits in the top byte, then red, green and blue; for value 0x80FF4020 the
            // getters give A=0x80, R=0xFF, G=0x40, B=0x20.
            get { return (byte)((value & 0xFF000000) >> 24); }
            // The mask clears only this channel's byte before the shifted byte is ORed in; setting
            // A to 0x11 on 0x80FF4020 gives 0x11FF4020.
            set { this.value = (this.value & 0x00FFFFFF) | (((uint)value) << 24); }
        }

        /// <summary>
        /// Der Rotanteil der Farbe.
        /// </summary>
        [Description("Der Rotanteil der Farbe.")]
        [DisplayName("Rot")]
        public byte R
        {
            get { return (byte)((value & 0x00FF0000) >> 16); }
            set { this.value = (this.value & 0xFF00FFFF) | (((uint)value) << 16); }
        }

        /// <summary>
        /// Der Grünanteil der Farbe.
        /// </summary>
        [DisplayName("Grün")]
        [Description("Der Grünanteil der Farbe.")]
        public byte G
        {
            get { return (byte)((value & 0x0000FF00) >> 8); }
            set { this.value = (this.value & 0xFFFF00FF) | (((uint)value) << 8); }
        }

        /// <summary>
        /// Der Blauanteil der Farbe.
        /// </summary>
        [DisplayName("Blau")]
        [Description("Der Blauanteil der Farbe.")]
        public byte B
        {
            get { return (byte)((value & 0x000000FF)); }
            set { this.value = (this.value & 0xFFFFFF00) | ((uint)value); }
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            // Reflects isSet alone: setting Value or a channel on an empty instance changes the
            // bits but leaves it empty.
            get { return !isSet; }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="OsdColor"/>-Klasse mit den angegebenen A-, R-, G- und B-Werten.
        /// </summary>
        public OsdColor(byte a, byte r, byte g, byte b)
        {
            // Every field is assigned before the channel setters run, because a struct constructor
            // may not use this until all fields are set.
            isSet = true;
            value = 0;
            globalizedProps = null;
            A = a;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="OsdColor"/>-Klasse mit der angegebenen Farbe.
        /// </summary>
        public OsdColor(Color c)
        {
            isSet = true;
            // ToArgb returns a signed int; in the default unchecked context the cast keeps the bit
            // pattern, so opaque colors become values at or above 0x80000000.
            value = (uint)c.ToArgb();
            globalizedProps = null;
        }

        public OsdColor(OsdColor c)
        {
            isSet = true;
            value = c.value;
            globalizedProps = null;
        }

        public OsdColor(uint value)
        {
            isSet = true;
            this.value = value;
            globalizedProps = null;
        }

        public static implicit operator Color(OsdColor c)
        {
            // An unset color becomes Color.Empty rather than the color for its stored bits.
            if (!c.isSet)
            {
                return Color.Empty;
            }

            return Color.FromArgb((int)c.Value);
        }

        public static explicit operator OsdColor(Color c)
        {
            // Only Color.Empty maps to the unset Empty; any other Color, including a transparent
            // one, becomes a set OsdColor.
            if (c == Color.Empty)
            {
                return Empty;
            }

            return new OsdColor(c);
        }

        public static bool operator ==(OsdColor a, OsdColor b)
        {
            // Two unset colors are equal whatever bits they hold, and a set color never equals an
            // unset one, even when both hold 0.
            return (!a.isSet && !b.isSet) || (a.isSet && b.isSet && a.value == b.value);
        }

        public static bool operator !=(OsdColor a, OsdColor b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            // Uses the bits alone, so Empty and Transparent share a hash code while == still
            // separates them.
            return (int)value;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is OsdColor))
            {
                return false;
            }

            return (OsdColor)obj == this;
        }

        /// <summary>
        /// Gibt eine Hexadezimalzeichenkettendarstellung der Farbe zurück.
        /// </summary>
        public override string ToString()
        {
            if (!isSet)
            {
                return "";
            }

            // A set color whose bits are all 0, such as Transparent, gives the same empty string
            // as an unset color.
            if (value == 0)
            {
                return "";
            }

            string format;
            if (upperCase)
            {
                format = "X2";
            }
            else
            {
                format = "x2";
            }

            // Each byte becomes two hex digits in A, R, G, B order; A=255, R=0x12, G=0xAB, B=0
            // gives "ff12ab00", or "FF12AB00" with UpperCase on.
            return A.ToString(format) + R.ToString(format) + G.ToString(format) + B.ToString(format);
        }

        public bool Equals(OsdColor other)
        {
            return this == other;
        }

        #region Implementation of ICustomTypeDescriptor

        public string GetClassName()
        {
            // Passing true makes TypeDescriptor ignore this type's own ICustomTypeDescriptor, so
            // these forwarding calls do not come back into themselves.
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// Cache filled by the first GetProperties call on this instance; both overloads read and
        /// fill the same field.
        /// </summary>
        private PropertyDescriptorCollection globalizedProps;

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The first call's result is kept, so a later call with other attributes, or through
            // the other overload, returns the same list.
            if (globalizedProps == null)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, attributes, true);
                globalizedProps = new PropertyDescriptorCollection(null);
                foreach (PropertyDescriptor p in props)
                {
                    bool browsable = true;
                    foreach (Attribute attr in p.Attributes)
                    {
                        // Only an attribute of exactly type BrowsableAttribute counts; the first
                        // one found decides, and properties without one stay in, so Value and
                        // IsEmpty are dropped.
                        if (attr.GetType().Equals(typeof(BrowsableAttribute)))
                        {
                            browsable = ((BrowsableAttribute)attr).Browsable;
                            break;
                        }
                    }

                    if (browsable)
                    {
                        globalizedProps.Add(new GlobalizedPropertyDescriptor(p, this));
                    }
                }
            }

            return globalizedProps;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            if (globalizedProps == null)
            {
                // This overload wraps every property without looking at BrowsableAttribute.
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this, true);
                globalizedProps = new PropertyDescriptorCollection(null);
                foreach (PropertyDescriptor p in props)
                {
                    globalizedProps.Add(new GlobalizedPropertyDescriptor(p, this));
                }
            }

            return globalizedProps;
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        #endregion
    }
}
