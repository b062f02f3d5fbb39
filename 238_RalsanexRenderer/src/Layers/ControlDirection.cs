/*
 * The four directions a control can point in, used by IControlRenderer.
 */
using Ralsanex.Kernos.Common;
using Ralsanex.Renderer.Theme;

namespace Ralsanex.Renderer.Layers
{
    public enum ControlDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
