/*
 * Holds an IPv6 address string copied from an IIpv6Address. It then releases the source repeatedly
 * until Release returns zero, and IpAddress afterwards returns only the stored copy.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Rsc.Instrument
{
	public class Ipv6Address : ComIpv6Address
	{
        private readonly string m_ipAddress;

        public Ipv6Address(IIpv6Address recordToCopy)
        {
        	this.m_ipAddress = recordToCopy.IpAddress;

			// The string is copied before this loop, so no later member needs the source.
			int i;
			do
			{
				i = Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(recordToCopy);
			}
			while( i != 0);
        }

        /// <include file='Code_Comments.xml' path='ComLib/Instrument/Code_Comments/Ipv6AddressMembers/property[@name="IpAddress"]/*'/>
        public string IpAddress
        {
	        get
            {
                return this.m_ipAddress;
            }
        }
    }
}
