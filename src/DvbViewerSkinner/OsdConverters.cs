/*
 * Lets the property grid and designer edit, draw, parse and serialize OsdColor values.
 * OsdColorEditor opens a modal selection dialog through the editor service and paints a swatch of
 * the color over a grey checkerboard, so alpha stays visible. OsdColorConverter parses hex strings
 * with an optional prefix and writes strings through OsdColor.ToString. It also emits an
 * InstanceDescriptor for the uint constructor and exposes A, R, G and B as sub-properties, which
 * CreateInstance rebuilds into a new color.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;

namespace DvbViewerSkinner
{
    public class OsdColorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid offer a button that calls EditValue to open the
            // dialog.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (provider != null)
            {
                edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            // Without the Windows Forms editor service no dialog opens and the incoming value is
            // returned unchanged; a result other than OK also keeps the old value.
            if (edSvc != null)
            {
                using (OsdColorSelectionDialog d = new OsdColorSelectionDialog((OsdColor)value, edSvc))
                {
                    if (edSvc.ShowDialog(d) == DialogResult.OK)
                    {
                        value = d.OsdColor;
                    }
                }
            }

            return value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // Draws a 6 by 6 tile of four 3 by 3 squares: the top-left and bottom-right ones are
            // grey 205 and the others grey 235, and the texture brush repeats the tile across the
            // bounds.
            const int s = 6;
            using (Bitmap b = new Bitmap(s, s))
            {
                for (int x = 0; x < b.Width; x++)
                {
                    for (int y = 0; y < b.Height; y++)
                    {
                        if ((x < b.Width / 2 && y < b.Height / 2) || (x >= b.Width / 2 && y >= b.Height / 2))
                        {
                            b.SetPixel(x, y, Color.FromArgb(205, 205, 205));
                        }
                        else
                        {
                            b.SetPixel(x, y, Color.FromArgb(235, 235, 235));
                        }

                    }
                }

                using (Brush brush = new TextureBrush(b))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }

            if (e.Value is OsdColor)
            {
                // Goes through the implicit conversion to Color, so an unset value paints
                // Color.Empty, whose alpha is 0, and leaves only the checkerboard; partly
                // transparent colors let the pattern show through.
                using (Brush brush = new SolidBrush((OsdColor)e.Value))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }
        }
    }

    public class OsdColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor support lets designer serialization write a constructor call for
            // the value.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string str = value as string;
            if (str == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            // At most one prefix is removed, and only these exact forms count; "0X" stays in the
            // string and then fails Byte.Parse as a non-hex digit.
            if (str.StartsWith("#"))
            {
                str = str.Substring(1);
            }
            else if (str.StartsWith("&h"))
            {
                str = str.Substring(2);
            }
            else if (str.StartsWith("&H"))
            {
                str = str.Substring(2);
            }
            else if (str.StartsWith("0x"))
            {
                str = str.Substring(2);
            }
            // An empty string, or a bare prefix, gives the unset Empty.
            if (str.Length == 0)
            {
                return OsdColor.Empty;
            }

            // Three digits are doubled and made opaque: "#f80" gives A=255, R=0xFF, G=0x88,
            // B=0x00.
            if (str.Length == 3)
            {
                byte a = 255;
                byte r = Byte.Parse(str.Substring(0, 1) + str.Substring(0, 1), NumberStyles.HexNumber);
                byte g = Byte.Parse(str.Substring(1, 1) + str.Substring(1, 1), NumberStyles.HexNumber);
                byte b = Byte.Parse(str.Substring(2, 1) + str.Substring(2, 1), NumberStyles.HexNumber);
                return new OsdColor(a, r, g, b);
            }

            if (str.Length == 6)
            {
                byte a = 255;
                byte r = Byte.Parse(str.Substring(0, 2), NumberStyles.HexNumber);
                byte g = Byte.Parse(str.Substring(2, 2), NumberStyles.HexNumber);
                byte b = Byte.Parse(str.Substring(4, 2), NumberStyles.HexNumber);
                return new OsdColor(a, r, g, b);
            }

            // Eight digits carry alpha first: "0x80FF0000" gives A=0x80, R=0xFF, G=0, B=0; any
            // non-hex character makes Byte.Parse throw.
            if (str.Length == 8)
            {
                byte a = Byte.Parse(str.Substring(0, 2), NumberStyles.HexNumber);
                byte r = Byte.Parse(str.Substring(2, 2), NumberStyles.HexNumber);
                byte g = Byte.Parse(str.Substring(4, 2), NumberStyles.HexNumber);
                byte b = Byte.Parse(str.Substring(6, 2), NumberStyles.HexNumber);
                return new OsdColor(a, r, g, b);
            }

            throw new ArgumentException("Data length after optional prefix (#, &h, &H or 0x) must be 0, 3, 6 or 8.");
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }
            if (destinationType == typeof(string))
            {
                // ToString writes eight digits without a prefix, or an empty string, and both
                // forms are accepted again by ConvertFrom.
                return value.ToString();
            }
            if (destinationType == typeof(InstanceDescriptor) && value is OsdColor)
            {
                OsdColor cValue = (OsdColor)value;

                object[] arguments = new object[] { cValue.Value };
                Type[] argumentTypes = new Type[] { typeof(uint) };
                // Picks the OsdColor(uint) constructor, so generated code rebuilds the color from
                // its packed 32-bit value.
                MemberInfo member = typeof(OsdColor).GetConstructor(argumentTypes);
                if (member != null)
                {
                    return new InstanceDescriptor(member, (ICollection)arguments);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }

            object A = propertyValues["A"];
            object R = propertyValues["R"];
            object G = propertyValues["G"];
            object B = propertyValues["B"];
            // A channel missing from the dictionary becomes 0, so leaving out A gives a fully
            // transparent color.
            if (A == null) A = (byte)0;
            if (R == null) R = (byte)0;
            if (G == null) G = (byte)0;
            if (B == null) B = (byte)0;

            // Values must be boxed bytes exactly; an int such as 255 fails this test and throws.
            if (!(A is byte) || !(R is byte) || !(G is byte) || !(B is byte))
            {
                throw new ArgumentException("PropertyValueInvalidEntry");
            }

            return new OsdColor((byte)A, (byte)R, (byte)G, (byte)B);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            OsdColor c = (OsdColor)value;
            // Reuses OsdColor's own property list and puts the sub-properties in A, R, G, B order
            // instead of alphabetical order.
            return c.GetProperties(attributes).Sort(new string[] { "A", "R", "G", "B" });
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
