/*
 * Rs overhead injection per RsOverheadByteId: a range-checked value, a plain default byte and an
 * intrusive flag, plus one all-at-default flag. Unlike the Ms version, it has no typed fields.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsOhInjection : IDbObject
    {
        #region Instance Members

        IDictionary<RsOverheadByteId, IDbDataValidRange<byte>> OverheadByteValues
        {get;}

        IDictionary<RsOverheadByteId, byte> OverheadByteDefaultValues
        {get;}

        IDictionary<RsOverheadByteId, IDbData<bool>> OverheadByteIntrusiveStatuses
        {get;}

        IDbData<bool> AllOverheadBytesAtTheirDefaultValue
        {get;}

        #endregion
    }


}
