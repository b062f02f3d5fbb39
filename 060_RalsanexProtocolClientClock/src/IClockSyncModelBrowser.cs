/*
 * Gives access to the clock interface name globalization processor, together with the dependencies
 * controller typed on the connector globalization model provider that goes with it.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncModelBrowser
    {
        IDbClockInterfaceNameGlobalizationProcessor ClockInterfaceNameGlobalizationProcessor { get; }
        IDbModelProcessorDependenciesController<IDbConnectorsGlobalizationModelProvider> ClockInterfaceNameGlobalizationProcessorDependenciesProvider { get; }
    }
}
