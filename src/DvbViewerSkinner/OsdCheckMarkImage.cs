/*
 * Positions a check-mark image without user-set geometry. Location and Size are hidden from the
 * property grid, and the X, Y and Height hooks return false. Keeping the aspect ratio is forced
 * off, so OsdSubImage.Paint always stretches the bitmap to Size.
 */
using System.ComponentModel;
using System.Drawing;

namespace DvbViewerSkinner
{
    public class OsdCheckMarkImage : OsdSubImage
    {
        [Browsable(false)]
        public override Point Location { get { return location; } set { location = value; } }

        [Browsable(false)]
        public override Size Size { get { return size; } set { size = value; } }
        
        [Browsable(false)]
        public override bool KeepAspectRatio
        {
            get
            {
                return false;
            }
            set
            {
                keepAspectRatio = false;
            }
        }

        /// <summary>
        /// Unlike the slider image, SerializeWidth is not overridden here.
        /// </summary>
        protected override bool SerializeX { get { return false; } }
        protected override bool SerializeY { get { return false; } }
        protected override bool SerializeHeight { get { return false; } }

        public override string ToString()
        {
            return "CheckBoxImage: " + fileName + " {" + description + "}";
        }
    }
}
