/*
 * The three layouts the linear view can show. LinearView starts in Full.
 */
namespace Ralsanex.Renderer.Otdr.Models
{
    public enum ViewMode
    {
        Full,
        Split,
        Condensed
    }
}
