// Stand-in for the SVG object model library's user interface event interface.
namespace SharpVectors.Dom.Events
{
    public interface IUiEvent
    {
    }
}
