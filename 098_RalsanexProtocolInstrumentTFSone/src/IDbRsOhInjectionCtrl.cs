/*
 * Per-byte commands for IDbRsOhInjection: set a value, set an intrusive flag (passed as the bool
 * byteValue) or restore one byte's default.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsOhInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        void SetOverheadByteValue(RsOverheadByteId byteId, byte byteValue);

        void SetOverheadByteIntrusiveStatus(RsOverheadByteId byteId, bool byteValue);

        void RestoreOhByteDefaultValue(RsOverheadByteId byteId);


        #endregion
    }


}
