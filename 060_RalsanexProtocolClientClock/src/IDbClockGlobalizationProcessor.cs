using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Clock
{
    // Declared nowhere; written from DbClockGlobalizationProcessor, ClockSyncModelContainer and ClockSyncFeatureInstaller.
    public interface IDbClockGlobalizationProcessor : IDbClockInterfaceNameGlobalizationProcessor, IDbModelObjectProcessor<IDbConnectorsGlobalizationModelProvider>
    {

    }
}
