/*
 * Two scale values numbered from 1, so the default value 0 matches neither.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EVapdScale
    {
        VapdScaleLow = 1,
        VapdScaleHigh = 2
    }
}
