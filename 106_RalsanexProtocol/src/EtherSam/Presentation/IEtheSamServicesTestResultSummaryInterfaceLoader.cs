/*
 * Interface loader for the services test result summary, exposing the stream controller overview
 * receive statistic as its only instance.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtheSamServicesTestResultSummaryInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
         IStreamControllerOverviewStatisticRx StreamControllerOverviewStatisticRxInstance { get; }
    }
}
