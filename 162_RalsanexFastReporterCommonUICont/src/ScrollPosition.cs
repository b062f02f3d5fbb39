/*
 * Scroll direction enum; None, value 0, is the default.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public enum ScrollPosition
    {
        None,
        Vertical,
        Horizontal
    }
}
