/*
 * Gives the network configuration test results view three unindexed instrument objects: the
 * all-services/all-ports configuration, traffic stream injection, and merged per-step
 * single-service statistics.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamResultsNetworkConfigurationTestInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ISatAllServicesAllPortsConfiguration SatAllServicesAllPortsConfigurationInstance { get; }
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }
        ISatStepOfSatSingleServiceTestStatisticBinaryMerged SatStepOfSatSingleServiceTestStatisticBinaryMergedInstance { get; }
    }
}
