/*
 * Ways a layout size can be given: fixed, percent or automatic.
 */
namespace Ralsanex.Renderer.Layouts.LayoutParameters
{
    public enum LayoutSizeMode
    {
        Fixed,
        Percent,
        Auto
    }
}
