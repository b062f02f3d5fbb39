using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Instrument
{
	/// <summary>
	///	Conversion class for converting COM objects to CLR objects, should not be used directly.
	/// </summary>
	public class Ipv4Address : ComIpv4Address
	{
		private readonly string m_ipAddress;

		/// <summary>
		/// Constructs an instance of the class Ipv4Address by copying the IIpv4Address object.
		/// </summary>
		/// <param name="recordToCopy">The IIpv4Address object to copy.</param>
		public Ipv4Address(IIpv4Address recordToCopy)
		{
			// The address is copied first because the record is fully released immediately after.
			m_ipAddress = recordToCopy.IpAddress;
			// Releases every wrapper reference, so recordToCopy is unusable once the constructor
			// returns.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(recordToCopy) != 0)
				;
		}

		/// <summary>
		/// Gets the ipv4 address of the interface record.
		/// </summary>
		public string IpAddress
		{
			get
			{
				return m_ipAddress;
			}
		}
	}
}
