/*
 * Takes a snapshot of a COM synchronization status message list as a serializable integer list,
 * and releases the COM object once copying ends.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

#pragma warning disable 1591

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
    public class SynchStatusMessageList : IntList, ComSynchStatusMessageList
    {
        public SynchStatusMessageList (ISynchStatusMessageList listToCopy) : base (listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; ++ i)
            {
                // With a count of 3, items 1, 2 and 3 are read into slots 0, 1 and 2.
                this.SetValue (i - 1, listToCopy [i]);

            }

            while (System.Runtime.InteropServices.Marshal.ReleaseComObject (listToCopy) != 0)
            {
            }

        } // CTOR

    }

}
