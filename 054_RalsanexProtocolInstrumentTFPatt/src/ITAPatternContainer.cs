using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// The active pattern, round-trip-delay, service-disruption and lane-controller applications of one feature.
    /// </summary>
    internal interface ITAPatternContainer
    {
        TAPatternTx PatternTxTelecom { get; }
        TAPatternTx PatternTxDatacom { get; }
        TAPatternRx PatternRxTelecom { get; }
        TAPatternRx PatternRxDatacom { get; }
        TAPatternRx PatternAuxiliaryRx { get; }
        TAPatternTx LaneTx(int laneNumber);
        TAPatternRx LaneRx(int laneNumber);
        List<TAPatternTx> LanesTx { get; }
        List<TAPatternRx> LanesRx { get; }
        TARtd Rtd { get; }
        TASdt SdtMain { get; }
        TASdt SdtAuxiliary { get; }
        TAPatternLaneControllerTx PatternLaneControllerTx { get; }
        TAPatternLaneControllerRx PatternLaneControllerRx { get; }
    }
}
