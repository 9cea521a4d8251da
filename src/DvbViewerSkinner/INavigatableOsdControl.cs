namespace DvbViewerSkinner
{
    /// <summary>
    /// A OSD element with fields for the explicit navigation.
    /// Essentially, the "up, left, right, down" properties.
    /// </summary>
    interface INavigatableOsdControl
    {
        /// <summary>
        /// Each property holds the ID of the target control; OsdProgress defaults it to 0.
        /// </summary>
        int ControlUp { get; set; }
        int ControlDown { get; set; }
        int ControlLeft { get; set; }
        int ControlRight { get; set; }
    }
}
