using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Write side of a path's overhead injection.
    /// </summary>
    public interface IDbBasePathOhInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        PathSignalLabel PathSignalLabel
        {set;}

        void SetOverheadByteValue(PathOverheadByteId byteId, byte byteValue);

        void SetOverheadByteIntrusiveStatus(PathOverheadByteId byteId, bool byteValue);

        void RestoreOhByteDefaultValue(PathOverheadByteId byteId);

        #endregion
    }


}
