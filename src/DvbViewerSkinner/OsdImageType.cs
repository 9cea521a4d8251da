/*
 * Kinds of OSD image element: an image or one of three shapes.
 */
namespace DvbViewerSkinner
{
    public enum OsdImageType
    {
        Image,
        Rectangle,
        Ellipse,
        RoundRectangle
    }
}
