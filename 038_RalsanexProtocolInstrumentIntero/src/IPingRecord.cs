using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A PingRecord record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("3D3E8BFC-EFEB-572D-9566-F97DAC629EB2"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IPingRecord
	{
		[DispId(1)]
		string ReplierIp
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		int RoundTrip
		{
			[DispId(2)]
			get;
		}

		[DispId(3)]
		EPingState AttemptState
		{
			[DispId(3)]
			get;
		}

		[DispId(4)]
		int AttemptNumber
		{
			[DispId(4)]
			get;
		}

		[DispId(5)]
		int Ttl
		{
			[DispId(5)]
			get;
		}

		[DispId(6)]
		int DataByteCount
		{
			[DispId(6)]
			get;
		}
	}
}
