// Stand-in for the SVG rendering engine's saved graphics container: the state a renderer restores
// when a group ends.
namespace SharpVectors.Renderer.PDF
{
    public class GraphicsContainerWrapper
    {
        public object mainGraphicsContainer;
    }
}
