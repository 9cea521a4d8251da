/*
 * Orientation choices for OSD skin elements: horizontal or vertical.
 */
namespace DvbViewerSkinner
{
    public enum OsdDirection
    {
        Horizontal,
        Vertical
    }
}
