/*
 * Received Lp overhead bytes as one IDbData<byte> per LowPathOverheadByteId, without the ranges
 * and defaults of IDbLpOhInjection.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbLpOhStatisticRx : IDbObject
    {
        #region Instance Members

        IDictionary<LowPathOverheadByteId, IDbData<byte>> OverheadByteValues
        {get;}

        #endregion
    }


}
