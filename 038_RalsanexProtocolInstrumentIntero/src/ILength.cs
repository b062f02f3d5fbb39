using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A Length record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("A7DF02BE-3F23-5089-9CDB-76ABA809AE10"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ILength
	{
		[DispId(1)]
		double Meter
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		double Feet
		{
			[DispId(2)]
			get;
		}
	}
}
