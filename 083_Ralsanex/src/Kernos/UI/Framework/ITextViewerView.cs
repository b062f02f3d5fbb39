/*
 * Write-only view for a text viewer, given a file name and a title.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface ITextViewerView
    {
        string Filename { set; }

        string Title { set; }
    }
}
