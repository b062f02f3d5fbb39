// Stand-in for the SVG object model library's view of a document (DOM Level 2 Views).
namespace SharpVectors.Dom.Views
{
    public interface IAbstractView
    {
    }
}
