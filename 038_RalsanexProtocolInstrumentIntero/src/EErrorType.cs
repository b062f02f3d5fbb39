/*
 * Three error kinds: out of sequence (0), frame loss (1) and pause frames (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("AAB17F53-1902-43CE-B4D7-8E13112BEE82")]
    public enum EErrorType
    {
        ErrorTypeOutOfSequence = 0,
        ErrorTypeFrameLoss = 1,
        ErrorTypePauseFrames = 2
    }
}
