namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Direction details
    /// </summary>
    internal enum DirectionClassification
    {
        /// <summary>AB-BA</summary>
        AbBa,

        /// <summary>RX-TX</summary> 
        RxTx,

        /// <summary>BA-AB</summary> ​
        BaAb,

        /// <summary>TX-RX</summary> ​        
        TxRx
    }
}
