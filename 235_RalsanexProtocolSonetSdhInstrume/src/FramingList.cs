/*
 * Builds a managed integer copy of a COM framing list and releases the COM list once the copy is
 * filled.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Linq;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class FramingList : IntList, ComFramingList, IFramingList
    {
        public FramingList(IFramingList listToCopy)
            : base(listToCopy.Count)
        {
            // Source items run from 1 to Count and land in slots 0 to Count - 1, so an empty
            // source gives an empty list.
            for (int i = 1; i <= listToCopy.Count; i++)
                SetValue(i - 1, listToCopy[i]);
            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0)
            {
            }
        }
    }
}
