/*
 * Declares factories for SDT receive configuration commands: three take uint time values (test
 * period, no-defect time, no-traffic time) and three take enum choices for measurement mode, layer
 * and trigger.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbSdtConfigurationRxCommand
    {
        ISerializedCommand CreateTestPeriodCommand(uint testPeriod);
        ISerializedCommand CreateNoDefectTimeCommand(uint noDefectTime);
        ISerializedCommand CreateNoTrafficTimeCommand(uint noTrafficTime);
        ISerializedCommand CreateMeasurementModeCommand(SdtMeasurementMode measurementMode);
        ISerializedCommand CreateLayerCommand(SdtLayerType layer);
        ISerializedCommand CreateTriggerCommand(SdtTriggerType trigger);
    }
}
