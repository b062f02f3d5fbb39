using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A RscRemoteDescriptor record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("97825565-4EC5-54FF-9A5E-0EAA3B3BD61C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IRscRemoteDescriptor
	{
		[DispId(1)]
		string IpAddress
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		EConnectivityStatus ConnectivityStatus
		{
			[DispId(2)]
			get;
		}

		[DispId(3)]
		string Identifier
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		string ModuleStatus
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
