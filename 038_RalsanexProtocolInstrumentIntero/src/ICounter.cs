/*
 * Declares a dual COM interface, identified by its GUID, for reading a counter's total and
 * last-second counts. Each getter returns a VARIANT that interop boxes into object, which the
 * caller must convert.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("FA317D42-FFEB-4D14-B111-D0D9194B1A03")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface ICounter
	{
		[DispId(1)]
		object TotalCount
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(2)]
		object LastSecondCount
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}
	}
}
