/*
 * Declares factories for pattern threshold injection commands: one picks the ThresholdUnit for a
 * PatternThreshold, the other passes a double value for that threshold on its active unit.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbPatternThresholdInjectionCommand
    {
        ISerializedCommand CreateSetActiveThresholdUnitCommand(PatternThreshold thresholdId, ThresholdUnit thresholdUnitId);
        ISerializedCommand CreateSetThresholdValueOnActiveUnitCommand(PatternThreshold thresholdId, double thresholdValue);
    }
}
