/*
 * Three-way crossing result, where None (0) means no indication, kept apart from NotCrossed (1)
 * and Crossed (2).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("53D4F57D-EC40-45F2-86E6-3F6B07BAC4B8")]
    public enum ECrossingIndication
    {
        CrossingIndicationNone = 0,
        CrossingIndicationNotCrossed = 1,
        CrossingIndicationCrossed = 2
    }                
}
