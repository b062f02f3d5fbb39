/*
 * Through configuration report view with termination, line coding and LBO lists on top of the rate
 * setter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IThroughInterfaceConfigurationControlReportView : IInterfaceConfigurationReportView, IApplicationViewContent
    {
        IListViewItem Termination { get; }
        IListViewItem LineCoding { get; }
        IListViewItem LBO { get; }
    }
}
