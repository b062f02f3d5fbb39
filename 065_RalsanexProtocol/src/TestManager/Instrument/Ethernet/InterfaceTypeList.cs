/*
 * Copies an interop interface-type list into a managed IntList, then releases the interop list, so
 * later reads use only the copy.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.TestManager.Instrument.Ethernet
{
    public class InterfaceTypeList : IntList, ComInterfaceTypeList
    {
        public InterfaceTypeList(IInterfaceTypeList listToCopy) : base(listToCopy.Count)
        {
            // Source indices start at 1 and slots at 0; Count is read again on each loop test.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }
    }
}
