/*
 * Describes a progress sub-image whose location, size and aspect-ratio setting are hidden from the
 * property grid. Its X, Y and width serialize flags report false, while height keeps the base
 * class behaviour. ToString labels it with file name and description.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DvbViewerSkinner
{
    public class OsdProgressImage : OsdSubImage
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
            // Any assigned value is discarded in favour of false, matching the getter.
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

        #endregion

        #region Overrides

        public override string ToString()
        {
            return "ProgressImage: " + this.fileName + " {" + description + "}";
        }

        #endregion
    }
}
