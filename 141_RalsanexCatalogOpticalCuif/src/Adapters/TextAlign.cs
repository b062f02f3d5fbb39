/*
 * Nine alignment positions, each pairing a vertical band of top, middle or bottom with left,
 * center or right.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Adapters
{
    public enum TextAlign
    {
        TopLeft,
        TopCenter,
        TopRight,

        MiddleLeft,
        MiddleCenter,
        MiddleRight,

        BottomLeft,
        BottomCenter,
        BottomRight,
    }
}
