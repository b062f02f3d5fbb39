using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Design.UI
{
    // Declared nowhere; written from its implementer (RestoreToFactoryDefaultService) and the scenario publishers that
    // connect it to their instrument services.
    public interface IRestoreToFactoryDefaultProcessorDependenciesController : IDbModelProcessorDependenciesController<IProtocolInstrumentServicesModelProvider>
    {
    }
}
