/*
 * Label of a check-mark element. Its Location and Size are hidden from the property grid, and all
 * four serialization hooks (X, Y, Width and Height) return false, so none of its geometry is
 * user-set.
 */
using System.ComponentModel;
using System.Drawing;

namespace DvbViewerSkinner
{
    public class OsdCheckMarkLabel : OsdSubLabel
    {
        [Browsable(false)]
        public override Point Location { get { return location; } set { location = value; } }

        [Browsable(false)]
        public override Size Size { get { return size; } set { size = value; } }

        protected override bool SerializeX { get { return false; } }
        protected override bool SerializeY { get { return false; } }
        protected override bool SerializeWidth { get { return false; } }
        protected override bool SerializeHeight { get { return false; } }

        public override string ToString()
        {
            return "CheckBoxLabel: " + text + " {" + description + "}";
        }
    }
}
