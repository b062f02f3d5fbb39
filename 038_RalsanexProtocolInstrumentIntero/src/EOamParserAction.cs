/*
 * OAM parser action: forward (0), loopback (1) or discard (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("DA287CEB-AF64-4801-8E7C-4CBAA94C0B11")]
    public enum EOamParserAction
    {
        OamParserActionForward = 0,

        OamParserActionLoopback = 1,

        OamParserActionDiscard = 2
    }
}
