using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorBlockAppControl and ConnectorBlockPresenter.
    public interface IConnectorBlockView : IApplicationViewContent
    {

    }
}
