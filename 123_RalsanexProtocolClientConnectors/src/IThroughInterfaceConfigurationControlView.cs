/*
 * Through configuration view: termination, line coding and LBO lists, plus frequency and offset as
 * plain text items, whereas the Tx view makes offset incremental.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IThroughInterfaceConfigurationControlView : IInterfaceConfigurationControlView, IApplicationViewContent
    {
        IListViewItem Termination { get; }
        IListViewItem LineCoding { get; }
        IListViewItem LBO { get; }
        ITextViewItem Frequency { get; }
        ITextViewItem Offset { get; }
    }
}
