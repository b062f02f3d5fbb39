/*
 * Interface loader for cable test instrument interfaces: configuration, statistic and threshold
 * injection as single instances, per-pair statistics and threshold statistics looked up by
 * EPairId, and the number of pairs.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.CableTest.Presentation
{
    public interface ICableTestInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
         ICableTestConfiguration  CableTestConfigurationInstance { get; }
         ICableTestStatistic  CableTestStatisticInstance { get; }
         ICableTestPairStatistic GetCableTestPairStatisticInstance(EPairId pairId);
         ICableTestPairThresholdStatistic GetCableTestPairThresholdStatisticInstance(EPairId pairId);
         ICableTestThresholdInjection  CableTestThresholdInjectionInstance { get; }
         int NumberOfPair { get; }
    }
}
