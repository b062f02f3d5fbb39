/*
 * Axis along which a linear layout arranges its items: horizontal or vertical.
 */
namespace Ralsanex.Renderer.Layouts.LinearLayout
{
    public enum LinearLayoutOrientation
    {
        Horizontal,
        Vertical
    }
}
