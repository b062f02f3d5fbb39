/*
 * Declares the dual COM interface for RJ45 electrical transmit statistics, adding only nominal and
 * measured frequency, both read-only, to the six generic members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("08A07096-7C19-4A49-8822-EA688B5EC6F5")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IElectricalRj45StatisticTx : IBaseStatistic
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		/// <summary>
		/// Nominal frequency precedes measured frequency here, the reverse of the receive
		/// interface. The vtable follows this order, so swapping the two declarations would swap
		/// the values callers read.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		object NominalFrequency { get; }

		[System.Runtime.InteropServices.DispId(8)]
		object Frequency { get; }
	}
}
