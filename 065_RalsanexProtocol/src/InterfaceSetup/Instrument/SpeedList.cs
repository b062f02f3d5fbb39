/*
 * Builds a zero-based IntList of speed values from a one-based COM list, mapping source item i to
 * slot i - 1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    /// <summary>
    /// List of available speed values
    /// </summary>
    public class SpeedList : IntList, ComSpeedList
    {
        public SpeedList(ISpeedList listToCopy)
            : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            // Release is repeated until it returns 0, so the caller gives up listToCopy to this
            // constructor and must not use it afterwards.
            do
            {
                //releasing COM object
            }
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }
    }
}
