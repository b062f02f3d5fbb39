using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A ThroughputData record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("8F2E1FBB-1807-5757-B817-343EAEA5AB26"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IThroughputData
	{
		[DispId(1)]
		double Current
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		double Average
		{
			[DispId(2)]
			get;
		}

		[DispId(3)]
		double Minimum
		{
			[DispId(3)]
			get;
		}

		[DispId(4)]
		double Maximum
		{
			[DispId(4)]
			get;
		}

		[DispId(5)]
		double DisplayState
		{
			[DispId(5)]
			get;
		}
	}
}
