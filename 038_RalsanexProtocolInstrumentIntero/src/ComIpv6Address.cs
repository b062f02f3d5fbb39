using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of Ipv6Address.
	/// </summary>
	[ComImport, Guid("5A8F263F-5830-51CC-A1F4-FD48EA01CEAB")]
	public interface ComIpv6Address : IIpv6Address
	{
	}
}
