using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of Ipv4Address.
	/// </summary>
	[ComImport, Guid("967C5F8C-309D-562A-8AD9-8FF7A0F3DDCA")]
	public interface ComIpv4Address : IIpv4Address
	{
	}
}
