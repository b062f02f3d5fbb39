/*
 * Copies a COM list of external timing interface types into a managed integer list, then drops
 * every reference this wrapper holds on the COM list.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Linq;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class ExternalTimingInterfaceTypeList : IntList, ComExternalTimingInterfaceTypeList, IExternalTimingInterfaceTypeList
    {
        public ExternalTimingInterfaceTypeList(IExternalTimingInterfaceTypeList listToCopy) : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
		        SetValue(i - 1, listToCopy[i]);
            // Repeats until the reference count reaches zero, after which listToCopy can no longer
            // be used through this runtime wrapper.
            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0)
            {
            }
        }

    }
}
