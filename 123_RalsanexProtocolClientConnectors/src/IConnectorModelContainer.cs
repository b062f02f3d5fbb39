using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from ConnectorModelContainer and its callers (052's scenario manager model containers), as 116's ITestCaseHandlerModelContainer.
    public interface IConnectorModelContainer : IModelContainer, IConnectorModelBrowser
    {

    }
}
