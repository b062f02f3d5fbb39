/*
 * Holds a managed copy of a COM GFP channel CMF UPI list, and
 * GfpChannelInjection.GetAvailableChannelCmfUpis returns a new one on each call.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Linq;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class GfpChannelCmfUpiList : IntList, ComGfpChannelCmfUpiList, IGfpChannelCmfUpiList
    {
        public GfpChannelCmfUpiList(IGfpChannelCmfUpiList listToCopy)
            : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
                SetValue(i - 1, listToCopy[i]);
            // The loop calls ReleaseComObject until it returns 0, so the caller must not touch
            // listToCopy after this constructor.
            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0)
            {
            }
        }

    }
}
