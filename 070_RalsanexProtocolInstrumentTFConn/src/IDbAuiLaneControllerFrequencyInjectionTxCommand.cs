/*
 * Declares builders for serialized transmit-side commands that set a frequency offset value and
 * switch the offset status on or off.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public interface IDbAuiLaneControllerFrequencyInjectionTxCommand
    {
        ISerializedCommand CreateFrequencyOffsetCommand(double frequencyOffset);

        ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus);
    }
}
