/*
 * Copies a one-based COM local clock list into this zero-based IntList, then calls
 * ComObjectRelease.Release on the source until it returns 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    /// <summary>
    /// List of local clock
    /// </summary>
    public class LocalClockList : IntList, ComLocalClockList
    {
        public LocalClockList(ILocalClockList listToCopy)
            : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            // The loop body is empty on purpose: the work is in the condition, so listToCopy must
            // not be touched after this constructor.
            do
            {
                //releasing COM object
            }
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }
    }
}
