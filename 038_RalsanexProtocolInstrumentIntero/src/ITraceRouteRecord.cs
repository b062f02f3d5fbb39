using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A TraceRouteRecord record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("B22FB18F-40E5-5285-8FA5-29A9064609E6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ITraceRouteRecord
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
		ETraceRouteState AttemptState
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
	}
}
