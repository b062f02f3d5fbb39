using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// High path overhead bytes to transmit, with each value kept within its own valid range.
    /// </summary>
    public interface IDbBasePathOhInjection : IDbObject
    {
        #region Instance Members

        IDictionary<PathOverheadByteId, IDbDataValidRange<byte>> OverheadByteValues
        {get;}

        /// <summary>
        /// These are the values that RestoreOhByteDefaultValue writes back for a byte.
        /// </summary>
        IDictionary<PathOverheadByteId, byte> OverheadByteDefaultValues
        {get;}

        IDictionary<PathOverheadByteId, IDbData<bool>> OverheadByteIntrusiveStatuses
        {get;}

        IDbDataValidList<PathSignalLabel> PathSignalLabel
        {get;}

        #endregion
    }



}
