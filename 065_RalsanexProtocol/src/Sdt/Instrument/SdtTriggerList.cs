/*
 * Copies the integers of an ISdtTriggerList into an IntList created with the source count. It then
 * releases the source until Release returns zero, so the list keeps only its own values.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Sdt.Instrument
{
    /// <summary>
    /// List of SDT Trigger.
    /// </summary>
    /// <version>2.15.0</version>
    public class SdtTriggerList : IntList, ComSdtTriggerList
    {
        public SdtTriggerList(ISdtTriggerList listToCopy)
            : base(listToCopy.Count)
        {
            // The source is indexed from 1 and the local list from 0, so source items 1, 2, 3 fill
            // slots 0, 1, 2.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                this.SetValue(i - 1, listToCopy[i]);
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
