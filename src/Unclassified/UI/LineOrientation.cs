namespace Unclassified.UI
{
    /// <summary>
    /// Determines the orientation of a horizontal or vertical line.
    /// </summary>
    public enum LineOrientation
    {
        /// <summary>
        /// The line is to be rendered horizontally.
        /// </summary>
        Horizontal,

        /// <summary>
        /// The line is to be rendered vertically.
        /// </summary>
        Vertical,

        /// <summary>
        /// The line slopes up from the lower to the upper right corner.
        /// </summary>
        DiagonalUp,

        /// <summary>
        /// The line slopes down from the upper to the lower right corner.
        /// </summary>
        DiagonalDown
    }
}
