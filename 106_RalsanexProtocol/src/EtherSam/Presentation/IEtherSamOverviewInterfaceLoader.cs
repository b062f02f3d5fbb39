/*
 * Exposes four instrument objects to the EtherSam overview as an IInterfaceLoader for
 * ProtocolInstrument: the RSC view configuration and the SAT global, multi-service and
 * all-services/all-ports configuration, each as a single property with no index.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamOverviewInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IRscViewConfiguration RscViewConfigurationInstance { get; }

        ISatGlobalConfiguration SatGlobalConfigurationInstance { get; }

        ISatMultiServiceConfiguration SatMultiServiceConfiguration { get; }

        ISatAllServicesAllPortsConfiguration SatAllServicesAllPortsConfiguration { get; }
    }
}
