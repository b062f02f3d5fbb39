/*
 * Holds a protocol address as a string, and adds an IPv4 subclass that only supplies the
 * IIpv4Address interface. The setter accepts any string without parsing it.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable]
	public class ProtocolAddress : IProtocolAddress
	{
		private String m_addressString;

		public ProtocolAddress()
		{
			// Starts as String.Empty rather than null, so readers of a new address get an empty
			// string.
			this.m_addressString = String.Empty;
		}

		public String AddressString
		{
			get { return this.m_addressString; }
			set { this.m_addressString = value; }
		}
	}

	[Serializable]
	public class Ipv4Address : ProtocolAddress, IIpv4Address
	{
		public Ipv4Address()
		{

		}
	}
}
