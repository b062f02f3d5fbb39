/*
 * Wraps a COM configuration object that adds a rate setter and getter to the base members.
 * SetMaximumRate sends an EBandwidthRate value and a double, and GetMaximumRate returns a
 * ComBandwidthRate interface. Changes are announced through NotifyUpdate and ObjectChanged, wired
 * to the three source interfaces named on the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The GUID identifies the coclass the runtime creates when this class is instantiated with
	/// new.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[Guid("5E8153C3-6A3B-4A3E-BFC6-EECFE739DE3B")]
	public class ComRFC2544FrameLossConfigurationClass : IRFC2544FrameLossConfiguration, ComRFC2544FrameLossConfiguration, IRFC2544FrameLossConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// Late-bound callers reach the two rate members by DispIds 50 and 51, separate from the
		/// base members at 1 to 6.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComBandwidthRate GetMaximumRate();

		/// <summary>
		/// rateType and maxRate go in by value and nothing is returned; a failing HRESULT from the
		/// COM object surfaces as a managed exception.
		/// </summary>
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMaximumRate([In] EBandwidthRate rateType, [In] double maxRate);
	}
}
