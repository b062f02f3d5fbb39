/*
 * View content with one button, one list item and one table item, each getter-only.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    public interface IReportOpenView : IApplicationViewContent
    {
        IButtonViewItem OpenButtonViewItem { get; }
        IListViewItem MediaSelectorListViewItem { get; }
        ITableViewItem FileListViewItem { get; }
    }
}
