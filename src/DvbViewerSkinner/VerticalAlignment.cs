/*
 * Vertical alignment choices for OSD content: top, middle or bottom.
 */
namespace DvbViewerSkinner
{
    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }
}
