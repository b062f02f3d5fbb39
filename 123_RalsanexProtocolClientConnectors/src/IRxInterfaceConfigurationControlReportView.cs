/*
 * Rx configuration report view adding termination and line coding list items to the base rate
 * setter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IRxInterfaceConfigurationControlReportView : IInterfaceConfigurationReportView, IApplicationViewContent
    {
        IListViewItem Termination { get; }
        IListViewItem LineCoding { get; }
    }
}
