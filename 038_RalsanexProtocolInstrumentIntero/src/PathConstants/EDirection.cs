/*
 * Tags a path direction; values start at 1, so default(EDirection) has no name.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.Instrument.Interop.PathConstants
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7E2AB475-EF81-485A-BBFD-392C8C513A70")]
    public enum EDirection
    {
        Rx = 1,
        Tx = 2,
    }
}
