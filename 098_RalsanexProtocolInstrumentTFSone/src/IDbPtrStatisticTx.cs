/*
 * Transmit-side pointer status: the sent ushort pointer value and the PointerSequenceStatus of the
 * sequence.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbPtrStatisticTx : IDbObject
    {
        #region Instance Members

        IDbData<ushort> PtrValue
        {get;}

        IDbData<PointerSequenceStatus> PtrSequenceStatus
        {get;}

        #endregion
    }


}
