/*
 * Restricts the designer's resize handles for a Line: a horizontal line loses its top and bottom
 * handles, a vertical line its left and right ones, and any other orientation keeps the base
 * rules.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Unclassified.UI
{
    /// <summary>
    /// This class contains all design behavior for
    /// some methods of the Line control class.
    /// </summary>
    public class LineDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                Line l = this.Control as Line;

                if (l.Orientation == LineOrientation.Horizontal)
                {
                    // The two flags are removed with a bitwise AND of their complement, leaving
                    // every other base rule intact.
                    return base.SelectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable);
                }
                if (l.Orientation == LineOrientation.Vertical)
                {
                    return base.SelectionRules & ~(SelectionRules.LeftSizeable | SelectionRules.RightSizeable);
                }
                return base.SelectionRules;
            }
        }
    }
}
