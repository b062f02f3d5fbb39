/*
 * State of an object: unsupported (0, the default), unapplicable, read-only, editable or pending
 * (4).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("F756A37A-776F-4A7B-B58E-A415DB1058EB")]
    public enum EObjectState
    {
        ObjectStateUnsupported = 0,

        ObjectStateUnapplicable = 1,

        ObjectStateReadOnly = 2,

        ObjectStateEditable = 3,

        ObjectStatePending = 4
    }
}
