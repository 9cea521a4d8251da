using System.Drawing.Drawing2D;
 
namespace Unclassified.Drawing
{
    /// <summary>
    /// A hue, saturation, and lightness representation of a color.
    /// </summary>
    public struct HslColor
    {
        /// <summary>
        /// The hue of this color (0 - 240)
        /// </summary>
        private byte h;
        /// <summary>
        /// The saturation of this color (0 - 240)
        /// </summary>
        private byte s;
        /// <summary>
        /// The lightness of this color (0 - 240)
        /// </summary>
        private byte l;
 
        /// <summary>
        /// The hue of this color (0-240)
        /// </summary>
        public byte H
        {
            // The stated 0–240 range is not enforced. The constructor and setters store any byte
            // as given, so values up to 255 can occur.
            get { return h; }
            set { h = value; }
        }
        
        /// <summary>
        /// The saturation of this color. (0 - 240)
        /// </summary>
        public byte S
        {
            get { return s; }
            set { s = value; }
        }
 
        /// <summary>
        /// The lightness of this color. (0 - 240)
        /// </summary>
        public byte L
        {
            get { return l; }
            set { l = value; }
        }
 
        /// <summary>
        /// Creates an instance of HslColor.
        /// </summary>
        /// <param name="h">Hue component (hue). (0-240)</param>
        /// <param name="s">Saturation component (saturation). (0-240)</param>
        /// <param name="l">Lightness component (lightness). (0-240)</param>
        public HslColor(byte h, byte s, byte l)
        {
            // Components are stored unchanged, with no clamping to 0–240.
            this.h = h;
            this.s = s;
            this.l = l;
        }
   }

}
