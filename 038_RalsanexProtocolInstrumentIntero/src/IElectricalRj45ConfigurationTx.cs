/*
 * Declares the dual COM interface for RJ45 electrical transmit configuration. After the six
 * generic members shared with other configuration objects, it exposes crossover status and
 * crossover mode as read-write bools. Member order sets vtable slots, so these declarations must
 * keep their sequence.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[Guid("C4E46C41-D8DD-4301-AB9E-320B91EA8C22")]
	[ComImport]
	public interface IElectricalRj45ConfigurationTx : IBaseConfiguration
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ComMemberList GetAvailableMembers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		object GetClone();
		/// <summary>
		/// Each property's get and set share one DispId, so late-bound callers use that id with a
		/// property-get or property-put flag.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		bool CrossoverStatus { get; set; }

		[System.Runtime.InteropServices.DispId(8)]
		bool CrossoverMode { get; set; }
	}
}
