/*
 * Declares factories for SDT threshold injection commands: one picks the ThresholdUnit for an
 * SdtThreshold, the other passes a double value for that threshold on its active unit.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbSdtThresholdInjectionCommand
    {
        ISerializedCommand CreateSetActiveThresholdUnitCommand(SdtThreshold thresholdId, ThresholdUnit thresholdUnitId);
        ISerializedCommand CreateSetThresholdValueOnActiveUnitCommand(SdtThreshold thresholdId, double thresholdValue);
    }
}
