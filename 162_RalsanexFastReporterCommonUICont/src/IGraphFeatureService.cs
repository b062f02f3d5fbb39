/*
 * Contract for a single zoom action, given its type and sender.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public interface IGraphFeatureService
    {
        void Zoom_Ribbon(string zoomType, object sender);
    }
}
