/*
 * Interface loader for the network configuration test result summary, exposing a single
 * SatOverviewOfSatSingleServiceTestStatisticBinaryMerged instance.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtheSamNetworkConfigTestResultSummaryInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
         ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged SatOverviewOfSatSingleServiceTestStatisticBinaryMergedInstance { get; }
    }
}
