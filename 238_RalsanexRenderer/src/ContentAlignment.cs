/*
 * Names the nine cells of a three-by-three placement grid. Each value is a distinct single bit,
 * and each row has its own hex digit.
 */
namespace Ralsanex.Renderer
{
    public enum ContentAlignment
    {
        TopLeft = 0x001,
        TopCenter = 0x002,
        TopRight = 0x004,
        MiddleLeft = 0x010,
        MiddleCenter = 0x020,
        MiddleRight = 0x040,
        BottomLeft = 0x100,
        BottomCenter = 0x200,
        BottomRight = 0x400
    }
}
