using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A RFC2544LatencyResult record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("7CED59E8-49AA-5C5B-AE5D-54EAC3BF46D6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IRFC2544LatencyResult
	{
		[DispId(1)]
		double CutThrough
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		double StoreAndForward
		{
			[DispId(2)]
			get;
		}
	}
}
