using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <summary>
    /// SWIG doesn't properly handle methods in one of the interfaces.  Therefore
    /// we override this methods (to include all of the ILists calls).
    /// </summary>
    public class TrafficStreamNetworkLayerTypeList : IntList, ComTrafficStreamNetworkLayerTypeList
	{
        public TrafficStreamNetworkLayerTypeList(ITrafficStreamNetworkLayerTypeList listToCopy)
            : base(listToCopy.Count)
        {
            
			// The source list is indexed from 1 and the copy from 0, so source item i goes to slot
			// i-1. A count of 3 copies source [1..3] into [0..2].
			for(int i = 1; i <= listToCopy.Count; i++)
			{
              SetValue(i - 1,listToCopy[i]);
            }

            //We know that the underlying COM object is a dual interface and we wish
            //to return the Collection as the default interface, IList.  Therefore,
            //this interface (ComTrafficStreamNetworkLayerTypeList) is redundant. We
            //call Marshal.ReleaseObject as many times is required to decrement the
            //reference count to 0 and cause the COM object to be freed.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) > 0);
		}
    }
}
