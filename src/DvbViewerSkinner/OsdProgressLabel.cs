/*
 * Describes a progress-bar label whose location and size are hidden from the property grid and
 * whose X, Y, width and height serialize flags all report false. Unlike the image variants it
 * leaves aspect ratio alone, and ToString shows its text rather than a file name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DvbViewerSkinner
{
    public class OsdProgressLabel : OsdSubLabel
    {
        #region Overrides of Properties

        [Browsable(false)]
        public override Point Location
        {
            get { return location; }
            set { location = value; }
        }

        [Browsable(false)]
        public override Size Size
        {
            get { return size; }
            set { size = value; }
        }

        protected override bool SerializeX
        {
            get { return false; }
        }
        protected override bool SerializeY
        {
            get { return false; }
        }
        protected override bool SerializeWidth
        {
            get { return false; }
        }
        protected override bool SerializeHeight
        {
            get { return false; }
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return "ProgressLabel: " + this.text + " {" + description + "}";
        }

        #endregion
    }
}
