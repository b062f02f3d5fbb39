/*
 * Copies each entry of an IIpv6SourceGlobalAddressModeList into this IntList, then calls
 * ComObjectRelease.Release on the source until it returns zero.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary>
	/// Summary description for Ipv6SourceGlobalAddressModeList object.
	/// </summary>
	public class Ipv6SourceGlobalAddressModeList : IntList, ComIpv6SourceGlobalAddressModeList
    {
		public Ipv6SourceGlobalAddressModeList(IIpv6SourceGlobalAddressModeList listToCopy) : base(listToCopy.Count)
		{
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                // The source is 1-based and the copy is 0-based, so source item 3 lands in slot 2.
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;  
		}
    }
}
