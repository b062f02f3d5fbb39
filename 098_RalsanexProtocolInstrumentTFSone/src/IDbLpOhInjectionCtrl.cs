/*
 * Write side of IDbLpOhInjection: it sets one overhead byte or the PathSignalLabel, and restores
 * one byte by id, pairing by name with OverheadByteDefaultValues.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbLpOhInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        VtSignalLabel PathSignalLabel
        {set;}

        void SetOverheadByteValue(LowPathOverheadByteId byteId, byte byteValue);

        void RestoreOhByteDefaultValue(LowPathOverheadByteId byteId);

        #endregion
    }



}
