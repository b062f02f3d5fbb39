/*
 * Maps a dual COM interface onto .NET, identified by its GUID and extending IBaseObject, for
 * reading receive-side member statistics. Every call goes through runtime COM interop to the
 * native object, and no managed body runs. Member ids cross as BSTRs. The min and max values come
 * back as VARIANTs, and the member list and alarms come back as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {	[ComImport]
	[TypeLibType((short)0x1040)]
	[Guid("36CA8354-151F-4707-8DA2-4A4A7AF9D5D0")]
	public interface IVcgMemberStatisticRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)][In] string memberId);

		/// <summary>
		/// Returned as a VARIANT, so the runtime boxes whatever type the native side supplies;
		/// callers must test or convert the object before doing arithmetic on it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)][In] string memberId);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)][In] string memberId);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

		/// <summary>
		/// Dispatch IDs jump from 5 to 25 here, so late-bound callers must use these exact numbers
		/// rather than assume sequential ones.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] EVcgMemberAlarmType AlarmType);

		[DispId(26)]
		int DifferentialDelay
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(27)]
		int AcceptedSequenceIndicator
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
