/*
 * Base report view that only receives the interface rate, through a write-only setter.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceConfigurationReportView : IApplicationViewContent
    {
        string InterfaceRate { set; }
    }
}
