/*
 * View content exposing seven getter-only items: three buttons, three list items and one table
 * item. FileListViewItem is the table item even though its name ends in ListViewItem.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IImportAndExportView : IApplicationViewContent
    {
        IButtonViewItem SelectUnselectAllButtonViewItem { get; }
        IButtonViewItem CopyButtonViewItem { get; }
        IButtonViewItem DeleteButtonViewItem { get; }

        IListViewItem MediaSelectorListViewItem { get; }
        IListViewItem CopyToMediaSelectorListViewItem { get; }
        IListViewItem FileTypeListViewItem { get; }
        ITableViewItem FileListViewItem { get; }
    }
}
