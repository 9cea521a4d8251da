/*
 * Slider image whose geometry is not user-set. Location and Size are hidden from the property
 * grid, and all four serialization hooks return false. KeepAspectRatio always reads false whatever
 * is assigned, so OsdSubImage.Paint takes its stretch branch and fills the whole Size.
 */
using System.ComponentModel;
using System.Drawing;

namespace DvbViewerSkinner
{
    public class OsdSliderImage : OsdSubImage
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

        protected override bool SerializeX { get { return false; } }
        protected override bool SerializeY { get { return false; } }
        protected override bool SerializeWidth { get { return false; } }
        protected override bool SerializeHeight { get { return false; } }

        public override string ToString()
        {
            return "SliderImage: " + fileName + " {" + description + "}";
        }
    }
}
