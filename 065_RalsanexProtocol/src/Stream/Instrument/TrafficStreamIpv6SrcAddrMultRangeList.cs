/*
 * Copies an instrument's IPv6 source address multiple-range list into an IntList sized to its
 * Count, reading source indexes 1 to Count into slots 0 to Count-1, then calls
 * ComObjectRelease.Release until it returns 0.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// Summary description for TrafficStreamIpv6SrcAddrMultRangeList.
	/// </summary>
	public class TrafficStreamIpv6SrcAddrMultRangeList: IntList, Instr.ComTrafficStreamIpv6SrcAddrMultRangeList, Instr.ITrafficStreamIpv6SrcAddrMultRangeList
    {
        #region Constructor

        /// <summary>
        /// Count is read again on each loop pass, so the source must keep its size during the copy.
        /// </summary>
        public TrafficStreamIpv6SrcAddrMultRangeList (Instr.ITrafficStreamIpv6SrcAddrMultRangeList listToCopy) : base (listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
                this.SetValue(i-1,listToCopy[i]);

            // Free object
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release (listToCopy) != 0);
        }
        #endregion
	}
}
