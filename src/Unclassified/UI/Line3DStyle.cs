namespace Unclassified.UI
{
    /// <summary>
    /// Gibt an, welche Art von 3D-Linie verwendet wird.
    /// </summary>
    public enum Line3DStyle
    {
        /// <summary>
        /// Die Linie wird in der Farbe <c>BackColor</c> dargestellt.
        /// </summary>
        Flat,

        /// <summary>
        /// Die Linie wird mit schattierter Farbe gezeichnet.
        /// </summary>
        Inset,

        /// <summary>
        /// Die Linie wird mit lichter Farbe gezeichnet.
        /// </summary>
        Outset
    }
}
