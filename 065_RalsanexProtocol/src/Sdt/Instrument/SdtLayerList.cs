/*
 * Copies a COM layer list into a managed integer list, then releases the COM list. Its indexer
 * runs from 1, so a count of 3 copies entries 1..3 into slots 0..2.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Sdt.Instrument
{	
	public class SdtLayerList : IntList, ComSdtLayerList
    {
        public SdtLayerList(ISdtLayerList listToCopy)
            : base(listToCopy.Count)
		{
			for (int cursor = 1; cursor <= listToCopy.Count; cursor++)
			{
                SetValue(cursor - 1, listToCopy[cursor] );
            }

            // Release is called until it returns 0.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
