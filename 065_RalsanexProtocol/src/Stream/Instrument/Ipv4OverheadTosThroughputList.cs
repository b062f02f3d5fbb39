/*
 * Copies the allowed IPv4 type-of-service throughput values from a COM list into a managed
 * IntList, then releases the COM list.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Stream.Instrument
{
    using Instrument = Ralsanex.Protocol.Instrument;

    public class Ipv4OverheadTosThroughputList : Design.Instrument.IntList, Instrument.Interop.ComIpv4OverheadTosThroughputList, Instrument.Interop.IIpv4OverheadTosThroughputList
    {
        /// <summary>
        /// Count sizes the base list before the copy, and every read from listToCopy finishes
        /// before the release loop runs.
        /// </summary>
        public Ipv4OverheadTosThroughputList(Instrument.Interop.IIpv4OverheadTosThroughputList listToCopy) : base(listToCopy.Count)
        {
            // The COM list is indexed from 1 to Count and the IntList from 0, so with Count 3,
            // items 1, 2 and 3 land in slots 0, 1 and 2.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            // Just to be sure the COM object gets released:
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
            {
            }
        }
    }
}
