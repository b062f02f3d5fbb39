/*
 * Direction of a copy between the Rx and Tx sides; CopyRxToTx is 0, the default.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("604D8533-51B5-48C4-B9C9-D695D3C5447D")]
    public enum ECopyDirection
    {
        CopyRxToTx = 0,
        CopyTxToRx = 1
    }                
}
