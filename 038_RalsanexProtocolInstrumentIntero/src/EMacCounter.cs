/*
 * Selects one of 20 MAC counters numbered 0 to 19: octet and frame totals, cast kinds, pause frame
 * counts and frame size buckets.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("E99EC97D-52CE-4FE9-B60A-CA0340ED5377")]
    public enum EMacCounter
    {
        MacCounterOctetsTotalOk = 0,

        MacCounterOctetsTotal = 1,

        MacCounterFramesTotalOk = 2,

        MacCounterFramesTotal = 3,

        MacCounterUnicastFrames = 4,

        MacCounterMulticastFrames = 5,

        MacCounterBroadcastFrames = 6,

        MacCounterPortPauseFrames = 7,

        MacCounterNonZeroPauseFrames = 8,

        MacCounterAbortPauseFrames = 9,

        MacCounterPauseFrames = 10,

        /// <summary>
        /// Size buckets run 11 to 18 in growing frame length, from under 64 octets up to 1519 to
        /// the maximum.
        /// </summary>
        MacCounterFramesLess64Octets = 11,

        MacCounterFrames64Octets = 12,

        MacCounterFrames65To127Octets = 13,

        MacCounterFrames128To255Octets = 14,

        MacCounterFrames256To511Octets = 15,

        MacCounterFrames512To1023Octets = 16,

        MacCounterFrames1024To1518Octets = 17,

        MacCounterFrames1519ToMaxOctets = 18,

        /// <summary>
        /// NonUnicastFrames comes last at 19, after the size buckets, not beside the other cast
        /// kinds at 4 to 6.
        /// </summary>
        MacCounterNonUnicastFrames = 19
    }
}
