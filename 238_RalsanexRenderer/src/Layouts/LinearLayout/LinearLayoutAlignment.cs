/*
 * Where items align in a linear layout: near, center or far.
 */
namespace Ralsanex.Renderer.Layouts.LinearLayout
{
    public enum LinearLayoutAlignment
    {
        Near,
        Center,
        Far
    }
}
