/*
 * Wraps a COM object that reports test progress through read-only properties: StartTime,
 * ElapsedTime, CurrentStep, TestState, MinimumTestTime, StatusMessage, CurrentTrial and
 * CurrentFrameIdx. GetAvailableStepRates takes a flow direction and returns a
 * ComRFC2544FrameLossStepRatesList of doubles. None of these properties has a setter, so their
 * values change only on the COM side. NotifyUpdate and ObjectChanged deliver that side's change
 * notices alongside the base members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// ClassInterfaceType.None means callers use the implemented interfaces; the GUID picks the
	/// coclass to create.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("D27862E1-D841-421D-B17B-88675C9E3D95")]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossTestStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComRFC2544FrameLossTestStatisticClass : IRFC2544FrameLossTestStatistic, ComRFC2544FrameLossTestStatistic, IRFC2544FrameLossTestStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// Handlers added here are called back from the COM object through the listed source
		/// interfaces.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();

		/// <summary>
		/// The ERFC2544FlowDirection value is passed by value; the result is the list wrapped by
		/// ComRFC2544FrameLossStepRatesListClass, read with Count, Item or foreach.
		/// </summary>
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComRFC2544FrameLossStepRatesList GetAvailableStepRates([In] ERFC2544FlowDirection flowDirection);
		/// <summary>
		/// StartTime is typed object because it is marshaled as a VARIANT; its runtime type is not
		/// fixed here, so test it before casting.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// ElapsedTime is an int while MinimumTestTime is a double, so convert before comparing
		/// them.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		public virtual extern int ElapsedTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern int CurrentStep { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		[System.Runtime.InteropServices.DispId(9)]
		public virtual extern ERFC2544TestState TestState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(10)]
		public virtual extern double MinimumTestTime { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// StatusMessage returns an ERFC2544StatusMessage enum value rather than text.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		public virtual extern ERFC2544StatusMessage StatusMessage { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Each progress property is a separate call into the COM object, so reading CurrentTrial,
		/// CurrentFrameIdx and the others in a row can return values taken at different moments.
		/// </summary>
		[System.Runtime.InteropServices.DispId(12)]
		public virtual extern int CurrentTrial { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		[System.Runtime.InteropServices.DispId(13)]
		public virtual extern int CurrentFrameIdx { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
