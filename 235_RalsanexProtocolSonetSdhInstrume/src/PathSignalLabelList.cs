/*
 * Copies integer values from a 1-based COM list into this 0-based serializable list, then fully
 * releases the COM list.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class PathSignalLabelList : IntList, ComPathSignalLabelList
    {
        public PathSignalLabelList(IPathSignalLabelList listToCopy)
            : base(listToCopy.Count)
        {
            // COM items 1 to 3 land in slots 0 to 2; afterwards the caller must not use listToCopy
            // again.
            for (int n = 1; n <= listToCopy.Count; n++)
            {
                this.SetValue(n - 1, listToCopy[n]);
            }

            while (Marshal.ReleaseComObject(listToCopy) != 0) ;
        }
    }
}
