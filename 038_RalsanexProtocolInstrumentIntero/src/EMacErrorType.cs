/*
 * MAC error kinds exposed to COM; every number is explicit, and MacErrorTotalErrors is declared
 * last yet carries 5.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{                                          
    [Guid("2448C745-8AA7-4EA8-ADBA-D00C6BAFD07C")]
    public enum EMacErrorType
    {
        MacErrorTypeBadFcs = 0,

        MacErrorTypeUndersize = 1,

        MacErrorTypeOversize = 2,

        MacErrorTypeRunt = 3,

        MacErrorTypeJabber = 4,

        MacErrorTypeAlignment = 6,

        MacErrorTypeCollision = 7,

        MacErrorTypeLateCollision = 8,

        MacErrorTypeExcessiveCollision = 9,

        MacErrorTypePauseFrames = 10,

        /// <summary>
        /// Value 5 sits between Jabber (4) and Alignment (6), so ordering by number differs from
        /// declaration order.
        /// </summary>
        MacErrorTotalErrors = 5
    }
}
