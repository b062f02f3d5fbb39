/*
 * Exposes one traffic stream injection object and one single-service test statistic object to the
 * services status view, both as unindexed properties of this ProtocolInstrument interface loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamServicesStatusInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamInjection TrafficStreamInjectionInstance { get; }
        ISatSingleServiceTestStatistic SatSingleServiceTestStatisticInstance { get; }
    }
}
