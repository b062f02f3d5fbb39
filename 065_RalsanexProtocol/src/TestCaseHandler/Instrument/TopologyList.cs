/*
 * Copies every topology value of an ITopologyList into an IntList created with the source count.
 * It then releases the source until Release returns zero, leaving only the local copy.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <summary>
    /// List of Topology.
    /// </summary>
    /// <version>2.15.0</version>
    public class TopologyList : IntList, ComTopologyList
    {
        public TopologyList(ITopologyList listToCopy) : base(listToCopy.Count)
        {  
            // Source positions run from 1 to Count and map to local slots 0 to Count-1, so an
            // empty source copies nothing.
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
