/*
 * Direction of a copy between Tx and Rx; CopyTxToRx is 0.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup
{
    public enum CopyDirection
    {
        CopyTxToRx,
        CopyRxToTx
    }
}
