/*
 * Write side of IDbPtrInjection, with one setter per value, including T1 to T6Period, plus three
 * send commands for an increment, a decrement and a new pointer value.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbPtrInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        PointerSequenceId PointerSequence
        {set;}

        PointerAction PointerSequenceAction
        {set;}

        bool PtrSequenceGenerationStatus
        {set;}

        bool InitCoolDownGenerationStatus
        {set;}

        bool PeriodicGenerationStatus
        {set;}

        uint T1
        {set;}

        uint T2
        {set;}

        uint T3
        {set;}

        uint T4
        {set;}

        uint T5
        {set;}

        uint T6Period
        {set;}

        ushort AmountOfPtrIncrement
        {set;}

        ushort AmountOfPtrDecrement
        {set;}

        ushort NewPtrValue
        {set;}

        bool NewDataFlagStatus
        {set;}

        /// <summary>
        /// Takes no arguments, so any amount it uses is not passed here; AmountOfPtrIncrement is
        /// the only increment setting in this interface.
        /// </summary>
        void SendPointerIncrement();

        void SendPointerDecrement();

        void SendNewPointerValue();


        #endregion
    }


}
