using System.Drawing.Design;
using System.Windows.Forms;

namespace Unclassified.UI
{
    /// <summary>
    /// Determines the validation handler used by a <c>ValidatingTextBox</c>.
    /// </summary>
    public enum ValidatingTextBoxType
    {
        /// <summary>
        /// Use the <c>Default</c> handler.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Use the <c>Numeric</c> handler.
        /// </summary>
        Numeric = 1,

        /// <summary>
        /// Use the <c>ValidCharacters</c> handler.
        /// </summary>
        ValidCharacters = 2,

        /// <summary>
        /// Use the <c>RegularExpression</c> handler.
        /// </summary>
        RegularExpression = 3,

        /// <summary>
        /// Use the <c>Custom</c> handler.
        /// </summary>
        Custom = 4
    }
}
