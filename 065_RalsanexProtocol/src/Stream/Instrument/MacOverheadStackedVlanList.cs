/*
 * Copies a COM list's values, read from index 1 upward, into IntList slots starting at 0, so
 * source item i goes to slot i−1. The source is then released until ComObjectRelease.Release
 * returns 0.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class MacOverheadStackedVlanList : IntList, ComMacOverheadStackedVlanList
    {
        public MacOverheadStackedVlanList(IMacOverheadStackedVlanList listToCopy)
                : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
