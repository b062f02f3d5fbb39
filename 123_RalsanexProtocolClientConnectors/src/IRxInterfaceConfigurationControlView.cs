/*
 * Rx configuration view: termination and line coding lists, frequency and offset text items, and
 * the inherited connector type and rate setters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IRxInterfaceConfigurationControlView : IInterfaceConfigurationControlView, IApplicationViewContent
    {
        IListViewItem Termination { get; }
        IListViewItem LineCoding { get; }
        ITextViewItem Frequency { get; }
        ITextViewItem Offset { get; }
    }
}
