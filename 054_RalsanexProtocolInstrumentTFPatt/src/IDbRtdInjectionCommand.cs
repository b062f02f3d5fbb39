/*
 * Declares factories that wrap an RtdMode, an injection on/off flag, or a parameterless statistics
 * reset in ISerializedCommand objects.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbRtdInjectionCommand
    {
        ISerializedCommand CreateModeCommand(RtdMode mode);
        ISerializedCommand CreateInjectionStatusCommand(bool injectionStatus);
        ISerializedCommand CreateResetStatisticCommand();
    }
}
