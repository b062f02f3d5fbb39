/*
 * View content exposing seven getter-only items: one text item, three buttons, one table item, one
 * list item and one boolean item.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISaveAndLoadConfigurationView : IApplicationViewContent
    {
        ITextViewItem FileNameTextViewItem { get; }
        IButtonViewItem SaveButtonViewItem { get; }
        IButtonViewItem LoadButtonViewItem { get; }
        ITableViewItem FileListViewItem { get; }
        IListViewItem MediaSelectorListViewItem { get; }
        /// <summary>
        /// The boolean item and the button for factory-default restore are separate members.
        /// </summary>
        IBooleanViewItem RestoreFactoryDefaultCheckBoxViewItem { get; }
        IButtonViewItem RestoreFactoryDefaultButtonViewItem { get; }
    }
}
