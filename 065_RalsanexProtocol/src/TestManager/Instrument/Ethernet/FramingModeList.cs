/*
 * Copies an interop framing-mode list into a managed IntList, then releases the interop list.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument.Ethernet
{
    public class FramingModeList : IntList, ComFramingModeList
    {
        public FramingModeList(IFramingModeList listToCopy) : 
        base(listToCopy.Count)
        {
            // Source indices run from 1 and IntList slots from 0, so with a count of 3, items 1 to
            // 3 fill slots 0 to 2.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }
    }
}
