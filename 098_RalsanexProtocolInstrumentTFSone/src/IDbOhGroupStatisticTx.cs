/*
 * Transmit-side group summary: an unsigned intrusive-byte count and a single all-at-default flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbOhGroupStatisticTx : IDbObject
    {
        #region Instance Members


        IDbData<uint> NumberOfIntrusiveBytes
        {get;}

        IDbData<bool> AreAllOverheadBytesAtTheirDefaultValue
        {get;}


        #endregion
    }

}
