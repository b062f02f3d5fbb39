/*
 * Builds an IntList of clock modes from an IClockModeList by copying every entry. It then calls
 * Release on the source until it reports zero, so no reference to the source remains.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <summary>
    /// List of clock modes.
    /// </summary>
    /// <version>2.15.0</version>
    public class ClockModeList : IntList, ComClockModeList
    {
        public ClockModeList(IClockModeList listToCopy) : base(listToCopy.Count)
        {  
            // This shifts the 1-based source index down by one: a source of Count 2 fills slots 0
            // and 1.
            for(int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            int count;
            do
            {
                count = Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy);
            }
            while (count != 0);
        }
    }
}
