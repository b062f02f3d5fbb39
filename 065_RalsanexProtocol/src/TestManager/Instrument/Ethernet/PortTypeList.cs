/*
 * Copies a port type list into a local integer list, then calls ComObjectRelease.Release on the
 * source until it returns 0.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;


namespace Ralsanex.Protocol.TestManager.Instrument.Ethernet
{
    /// <summary>
    /// Summary description for PortTypeList.
    /// </summary>
    public class PortTypeList : IntList, ComPortTypeList, IPortTypeList
    {
        public PortTypeList(IPortTypeList listToCopy)
            : base(listToCopy.Count)
        {
            // The source is indexed from 1 and the local list from 0, so source item 1 goes into
            // slot 0.
            for (int loopIndex = 1; loopIndex <= listToCopy.Count; loopIndex++)
            {
                SetValue(loopIndex - 1, listToCopy[loopIndex]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }

    }
}
