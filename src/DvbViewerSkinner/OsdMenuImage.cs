/*
 * Describes a menu sub-image whose position and size are hidden from the property grid and whose
 * X, Y, width and height serialize flags all report false. Aspect-ratio locking is forced off, and
 * ToString labels the image with its file name and description.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DvbViewerSkinner
{
    public class OsdMenuImage : OsdSubImage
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

        [Browsable(false)]
        public override bool KeepAspectRatio
        {
            get { return false; }
            // The assigned value is ignored and false is stored, so the getter and the field can
            // never report locked aspect ratio.
            set { keepAspectRatio = false; }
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
            return "MenuImage: " + this.fileName + " {" + description + "}";
        }

        #endregion
    }
}
