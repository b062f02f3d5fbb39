/*
 * Controller for the persistent settings; SetUserLoopcode takes a map key with a name, up and down
 * codes and their sizes in one call, rather than through separate setters.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDsnPdhPersistentSettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        DsnPdhBackgroundTraffic DsnPdhBackgroundTraffic { set; }

        void SetUserLoopcode(LoopcodeIdPersistent loopcodeId, string loopcodeName,
            ushort loopcodeUp, ushort loopcodeUpSize, ushort loopcodeDown, ushort loopcodeDownSize);
    }
}
