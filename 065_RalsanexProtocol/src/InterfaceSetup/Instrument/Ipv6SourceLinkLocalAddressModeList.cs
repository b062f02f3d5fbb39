/*
 * Copies a list of link-local address modes into an IntList, then calls ComObjectRelease.Release
 * on the source until it returns 0.
 */
using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    public class Ipv6SourceLinkLocalAddressModeList : IntList, ComIpv6SourceLinkLocalAddressModeList
    {
        public Ipv6SourceLinkLocalAddressModeList(IIpv6SourceLinkLocalAddressModeList listToCopy)
            : base(listToCopy.Count)
        {
            // Source indexes run from 1 to Count and target slots from 0, so item 1 goes to slot 0
            // and item Count to slot Count - 1.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;
        }
    }
}
