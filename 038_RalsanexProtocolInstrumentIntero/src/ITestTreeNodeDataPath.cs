using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A TestTreeNodeDataPath record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("72A11181-6264-5D20-94FD-589C984D77F7"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ITestTreeNodeDataPath
	{
		[DispId(1)]
		string DataPath
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		ETestTreeNodeDirection Direction
		{
			[DispId(2)]
			get;
		}
	}
}
