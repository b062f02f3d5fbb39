/*
 * Copies an instrument VLAN type list into an integer list and then calls ComObjectRelease.Release
 * on the source until it returns 0.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    public class NetworkVlanTypeList : IntList, ComNetworkVlanTypeList
    {
        public NetworkVlanTypeList(INetworkVlanTypeList listToCopy)
            : base(listToCopy.Count)
        {
            // The source is indexed from 1: for Count 3, listToCopy[1..3] land in slots 0..2.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue((i - 1), listToCopy[i]);
            }
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release((object)listToCopy) != 0);

        }
    }
}
