using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A Ipv6Address record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("5A8F263F-5830-51CC-A1F4-FD48EA01CEAB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IIpv6Address
	{
		[DispId(1)]
		string IpAddress
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
