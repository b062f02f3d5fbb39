/*
 * Lp overhead bytes to inject, keyed by LowPathOverheadByteId. Each key has a range-checked
 * current value and a plain default byte, and the PathSignalLabel choice sits beside them.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbLpOhInjection : IDbObject
    {
        #region Instance Members

        IDictionary<LowPathOverheadByteId, IDbDataValidRange<byte>> OverheadByteValues
        {get;}

        IDictionary<LowPathOverheadByteId, byte> OverheadByteDefaultValues
        {get;}

        IDbDataValidList<VtSignalLabel> PathSignalLabel
        {get;}

        #endregion
    }



}
