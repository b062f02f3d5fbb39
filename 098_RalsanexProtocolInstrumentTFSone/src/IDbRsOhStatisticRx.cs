/*
 * Received Rs overhead bytes as one read-only IDbData<byte> per RsOverheadByteId, without ranges
 * or defaults.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsOhStatisticRx : IDbObject
    {
        #region Instance Members

        IDictionary<RsOverheadByteId, IDbData<byte>> OverheadByteValues
        {get;}

        #endregion
    }


}
