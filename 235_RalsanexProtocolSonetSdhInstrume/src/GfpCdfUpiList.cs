/*
 * Turns a COM list of GFP CDF UPI values into a managed integer list of the same length, copying
 * item i into slot i - 1.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Linq;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class GfpCdfUpiList : IntList, ComGfpCdfUpiList, IGfpCdfUpiList
    {
        public GfpCdfUpiList(IGfpCdfUpiList listToCopy)
            : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
                SetValue(i - 1, listToCopy[i]);
            // Releasing only after the copy loop matters, since the loop still reads through
            // listToCopy.
            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0)
            {
            }
        }

    }
}
