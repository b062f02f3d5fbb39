using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A PauseTime record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("A1E8FEDF-4320-5CB3-AC56-659A10DF11A1"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IPauseTime
	{
		[DispId(1)]
		double Second
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		double Quanta
		{
			[DispId(2)]
			get;
		}
	}
}
