/*
 * Declares factory methods for persistent Dsn/PDH settings. One sets background traffic; the other
 * defines a user loopcode from an id, a name, and up and down codes, each paired with a ushort
 * size.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDsnPdhPersistentSettingsCommand
    {
        ISerializedCommand CreateDsnPdhBackgroundTrafficCommand(DsnPdhBackgroundTraffic dsnPdhBackgroundTraffic);
        ISerializedCommand CreateSetUserLoopcodeCommand(LoopcodeIdPersistent loopcodeId, 
            string loopcodeName,
            ushort loopcodeUp, ushort loopcodeUpSize,
            ushort loopcodeDown, ushort loopcodeDownSize);
    }
}
