/*
 * Declares a factory that wraps a receive-live on/off flag in an ISerializedCommand.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbPatternConfigurationRxCommand
    {
        ISerializedCommand CreateReceiveLiveStatusCommand(bool receiveLiveStatus);
    }
}
