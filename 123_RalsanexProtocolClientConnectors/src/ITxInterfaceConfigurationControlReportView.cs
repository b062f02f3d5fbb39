/*
 * Tx configuration report view adding line coding and LBO lists to the rate setter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ITxInterfaceConfigurationControlReportView : IInterfaceConfigurationReportView, IApplicationViewContent
    {
        IListViewItem LineCoding { get; }
        IListViewItem LBO { get; }
    }
}
