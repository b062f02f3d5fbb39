/*
 * Flow control setting: none (0), Rx, Tx only, or both, so 3 enables both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("23770192-477A-4973-9E57-BDF865F0863E")]
    public enum EFlowControl
    {
        FlowControlNone = 0,
        FlowControlEnableRx = 1,
        FlowControlEnableTxOnly = 2,
        FlowControlEnableRxAndTx = 3
    }                
}
