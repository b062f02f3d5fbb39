/*
 * Status of an Eniu message: valid, rejected, incompatible or timed out, numbered 0 to 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("41E99EC6-F7EA-4867-A32A-1719A9A42F51")]
    public enum EEniuStatusMsg
    {
        EniuStatusMsgValid = 0,

        EniuStatusMsgRejected = 1,

        EniuStatusMsgIncompatible = 2,

        EniuStatusMsgTimeout = 3
    }
}
