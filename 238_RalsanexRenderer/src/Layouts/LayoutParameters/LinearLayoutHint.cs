/*
 * Hint a linear layout item can carry: none, or NewLine.
 */
namespace Ralsanex.Renderer.Layouts.LayoutParameters
{
    public enum LinearLayoutHint
    {
        None,
        NewLine
    }
}
