using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// High path overhead byte values as received, with one entry per byte id.
    /// </summary>
    public interface IDbBasePathOhStatisticRx : IDbObject
    {
        #region Instance Members

        IDictionary<PathOverheadByteId, IDbData<byte>> OverheadByteValues
        {get;}

        #endregion
    }


}
