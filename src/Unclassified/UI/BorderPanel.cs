using System.Drawing;
using System.Windows.Forms;

namespace Unclassified.UI
{
    /// <summary>
    /// Represents an enhanced control that inherits the functionality of
    /// the original Panel control. This adds a border to the border-style.
    /// </summary>
    public class BorderPanel : Panel
    {
        /// <summary>
        /// The whole client area is filled before the outline is drawn, so the border is always
        /// painted over the background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                // Width and height are reduced by one because DrawRectangle covers width+1 by
                // height+1 pixels. Without this, the right and bottom edges would be clipped.
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }
    }
}
