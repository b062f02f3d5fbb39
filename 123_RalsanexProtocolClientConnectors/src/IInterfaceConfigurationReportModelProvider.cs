using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelPublisher and the interface configuration report presenters.
    public interface IInterfaceConfigurationReportModelProvider : IModelProvider
    {

    }
}
