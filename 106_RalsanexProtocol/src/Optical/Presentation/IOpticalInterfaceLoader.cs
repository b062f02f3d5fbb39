/*
 * Exposes four unindexed instrument objects to the optical view: optical connector injection,
 * optical connector receive statistics, simplified test configuration, and simplified test setup
 * result.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Optical.Presentation
{
    public interface IOpticalInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IOpticalConnectorInjection OpticalConnectorInjectionInstance { get; }

        IOpticalConnectorStatisticRx OpticalConnectorStatisticRxInstance { get; }

        ISimplifiedTestConfiguration SimplifiedTestConfigurationInstance { get; }

        ISimplifiedTestSetupResult SimplifiedTestSetupResultInstance { get; }
    }
}
