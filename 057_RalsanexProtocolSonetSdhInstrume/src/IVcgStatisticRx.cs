/*
 * Declares a dual COM interface for receive-side statistics, identified by its GUID and extending
 * IBaseObject. Its first six members match IVcgMemberStatisticRx in shape and dispatch IDs; only
 * the alarm enum differs. The rest are read-only delay properties. Each call is forwarded through
 * runtime COM interop. String arguments and results are marshaled as BSTRs, and the min and max
 * results arrive as boxed VARIANTs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {	[ComImport]
	[TypeLibType((short)0x1040)]
	[Guid("BC434545-ACBB-48A7-AB68-46778F8B769A")]
	public interface IVcgStatisticRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)][In] string memberId);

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
		/// Takes EVcgAlarmType, not the EVcgMemberAlarmType that the member interface uses, so
		/// alarm values from one enum cannot be passed here without conversion.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] EVcgAlarmType AlarmType);

		[DispId(26)]
		int MaximumDifferentialDelay
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Each of the three string properties returns a BSTR converted to a managed string, and
		/// each getter carries the same DispId as its property.
		/// </summary>
		[DispId(27)]
		string FastestDifferentialDelayMember
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(28)]
		string SlowestDifferentialDelayMember
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(29)]
		string DiffDelayReferenceMember
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
