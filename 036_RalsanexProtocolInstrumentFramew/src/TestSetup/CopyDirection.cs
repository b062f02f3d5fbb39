namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup
{
    public enum CopyDirection
    {
        /// <summary>
        /// Copies the Tx settings to Rx or the Rx settings to Tx.
        /// </summary>
        CopyTxToRx,
        CopyRxToTx,

        /// <summary>
        /// The same copies under the names the parts give them: the test instrument is the
        /// transmit side, the part under test the receive side.
        /// </summary>
        TestInstrumentToPart = CopyTxToRx,
        PartToTestInstrument = CopyRxToTx,
        TxtoRx = CopyTxToRx,
        RxtoTx = CopyRxToTx
    }
}
