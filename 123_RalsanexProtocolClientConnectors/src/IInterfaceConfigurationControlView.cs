/*
 * Base configuration view; connector type and interface rate are passed in through write-only
 * setters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IInterfaceConfigurationControlView : IApplicationViewContent
    {
        ConnectorType ConnectorType { set; }
        string InterfaceRate { set; }
    }
}
