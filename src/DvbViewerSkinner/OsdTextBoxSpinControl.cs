/*
 * Gives the text-box spin control a display string wrapping its description in braces.
 */
namespace DvbViewerSkinner {
    public class OsdTextBoxSpinControl : OsdSubSpinControl {
        public override string ToString() {
            return "TextBoxSpinControl {" + this.description + "}";
        }
    }
}
