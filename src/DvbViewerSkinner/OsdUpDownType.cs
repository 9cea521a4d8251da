/*
 * Value kinds for an OSD up/down element: Integer, Float or AlphaNum.
 */
namespace DvbViewerSkinner
{
    public enum OsdUpDownType
    {
        Integer,
        Float,
        AlphaNum
    }
}
