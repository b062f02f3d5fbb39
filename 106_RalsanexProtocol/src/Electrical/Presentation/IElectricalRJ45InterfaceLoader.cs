/*
 * Interface loader for electrical RJ45 instrument interfaces: the RJ45 transmit configuration and
 * receive statistic, plus the simplified test configuration and its setup result.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Electrical.Presentation
{
    public interface IElectricalRJ45InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
         IElectricalRj45ConfigurationTx ElectricalRj45ConfigurationTxInstance { get; }
         IElectricalRj45StatisticRx ElectricalRj45StatisticRxInstance { get; }
         ISimplifiedTestConfiguration SimplifiedTestConfigurationInstance { get; }
         ISimplifiedTestSetupResult SimplifiedTestSetupResultInstance { get; }
    }
}
