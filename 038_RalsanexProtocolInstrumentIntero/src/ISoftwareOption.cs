using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A SoftwareOption record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("F828F6A3-7BFD-5693-A11E-C30488BEFFC9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ISoftwareOption
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		string Category
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		bool State
		{
			[DispId(3)]
			get;
		}
	}
}
