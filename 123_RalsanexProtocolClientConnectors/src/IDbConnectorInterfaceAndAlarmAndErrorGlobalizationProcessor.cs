using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from DbConnectorsGlobalizationProcessor and ConnectorModelContainer.
    public interface IDbConnectorInterfaceAndAlarmAndErrorGlobalizationProcessor : IDbConnectorInterfaceNameGlobalizationProcessor, IDbGlobalizationProcessor, IDbPositionGlobalizationProcessor, IDbModelObjectProcessor<IDbConnectorsGlobalizationDependenciesModelProvider>
    {

    }
}
