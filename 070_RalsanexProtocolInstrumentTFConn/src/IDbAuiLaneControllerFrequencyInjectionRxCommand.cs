/*
 * Declares builders for serialized receive-side commands that set the above-threshold and
 * below-threshold frequency offsets, each taken as a double.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public interface IDbAuiLaneControllerFrequencyInjectionRxCommand
    {
        ISerializedCommand CreateFrequencyOffsetAboveThresholdCommand(double frequencyOffsetAboveThreshold);

        ISerializedCommand CreateFrequencyOffsetBelowThresholdCommand(double frequencyOffsetBelowThreshold);
    }
}
