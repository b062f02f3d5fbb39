/*
 * Pointer injection settings: the chosen PointerSequenceId and PointerAction, three generation
 * switches, timing values T1 to T6Period, increment and decrement amounts, a new pointer value and
 * a new-data flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbPtrInjection : IDbObject
    {
        #region Instance Members

        IDbDataValidList<PointerSequenceId> PointerSequence
        {get;}

        IDbDataValidList<PointerAction> PointerSequenceAction
        {get;}

        IDbData<bool> PtrSequenceGenerationStatus
        {get;}

        IDbData<bool> InitCoolDownGenerationStatus
        {get;}

        IDbData<bool> PeriodicGenerationStatus
        {get;}        

        /// <summary>
        /// T1 through T5 and T6Period are range-checked uint values, with the range held by
        /// IDbDataValidRange.
        /// </summary>
        IDbDataValidRange<uint> T1
        {get;}

        IDbDataValidRange<uint> T2
        {get;}

        IDbDataValidRange<uint> T3
        {get;}

        IDbDataValidRange<uint> T4
        {get;}

        IDbDataValidRange<uint> T5
        {get;}

        IDbDataValidRange<uint> T6Period
        {get;}

        /// <summary>
        /// The pointer amounts and NewPtrValue use ushort, as IDbPtrStatisticTx.PtrValue does.
        /// </summary>
        IDbDataValidRange<ushort> AmountOfPtrIncrement
        {get;}

        IDbDataValidRange<ushort> AmountOfPtrDecrement
        {get;}

        IDbDataValidRange<ushort> NewPtrValue
        {get;}
        
        IDbData<bool> NewDataFlagStatus
        {get;}

        #endregion
    }


}
