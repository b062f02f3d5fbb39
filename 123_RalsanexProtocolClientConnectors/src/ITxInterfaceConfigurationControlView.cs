/*
 * Tx configuration view: line coding and LBO lists, a frequency text, an incremental offset with a
 * boolean status, and the inherited connector type and rate setters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ITxInterfaceConfigurationControlView : IInterfaceConfigurationControlView, IApplicationViewContent
    {
        IListViewItem LineCoding { get; }
        IListViewItem LBO { get; }
        ITextViewItem Frequency { get; }
        IIncrementalTextViewItem Offset { get; }
        IBooleanViewItem OffsetStatus { get; }
    }
}
