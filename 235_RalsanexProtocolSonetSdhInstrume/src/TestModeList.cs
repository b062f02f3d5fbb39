/*
 * Copies a 1-based COM test-mode list into a managed, serializable IntList and then fully releases
 * the COM source. After construction, the caller's listToCopy reference can no longer be used.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class TestModeList :
        IntList, Interop.ComTestModeList
    {
        public TestModeList(Interop.ITestModeList listToCopy)
            : base(listToCopy.Count)
        {
            // Source index i goes to slot i - 1. For example, with Count 3, items 1, 2 and 3 land
            // in slots 0, 1 and 2.
            for (int i = 1; i <= listToCopy.Count; ++i)
            {
                base.SetValue(i - 1, listToCopy[i]);
            }

            // Release the real source.
            while (0 != Marshal.ReleaseComObject(
                listToCopy))
                ;
        }
    }
}
