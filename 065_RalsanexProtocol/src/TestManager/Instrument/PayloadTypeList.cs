/*
 * Copies a COM payload-type list into the IntList base, sized to its Count, mapping source indexes
 * 1..Count to positions 0..Count-1. It then calls ComObjectRelease.Release on the source until it
 * reports 0, so the source must not be used after construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.TestManager.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class PayloadTypeList : IntList, ComPayloadTypeList
    {
        public PayloadTypeList(IPayloadTypeList listToCopy)
            : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; ++i)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            // clean up the com objects
            do
            {
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }
    }
}
