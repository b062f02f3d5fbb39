/*
 * Copies each integer of a COM trigger list into a serializable managed list, then releases the
 * COM wrapper.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

#pragma warning disable 1591

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class SdtTriggerList : IntList, ComSdtTriggerList
    {
        public SdtTriggerList (ISdtTriggerList listToCopy) : base (listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; ++ i)
            {
                // The source indexes from 1, so item i fills slot i - 1.
                this.SetValue (i - 1, listToCopy [i]);

            }

            while (System.Runtime.InteropServices.Marshal.ReleaseComObject (listToCopy) != 0)
            {
            }

        } // CTOR

    }

}
