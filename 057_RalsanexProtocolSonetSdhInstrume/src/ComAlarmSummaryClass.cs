/*
 * Declares a COM-imported class through which managed code creates and calls the instrument's
 * alarm-summary object. Every member is extern, so each call is forwarded by the runtime to the
 * COM object rather than run in managed code. Callers query object and member states, member
 * bounds, and available members and layers. They fetch one layer by enum value, the whole layer
 * list, or single alarm objects, and receive updates through NotifyUpdate.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[Guid("16C1179E-6C51-4A54-B183-BB38E1F0FEE3")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IAlarmSummaryEvents\0\0")]
    [ComImport()]
	public class ComAlarmSummaryClass : IAlarmSummary, ComAlarmSummary, IBaseObjectEvents_Event, IAlarmSummaryEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		// Commandes pour les membres "Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IAlarmSummary"
		
		[DispId(1)]
		public virtual extern EObjectState GetObjectState();
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();
		/// <summary>
		/// The dispatch ids jump from 5 to 25 here; each one must match the COM type's own id, so
		/// renumbering breaks late-bound calls.
		/// </summary>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers();
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarmSummaryLayer GetAlarmSummaryLayer([In()] EAlarmSummaryLayer layerAlarmSummary);
		[DispId(27)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarm GetGlobalAlarm();
		[DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarm GetSdtAlarm();
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarm GetLogFullAlarm();
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarm GetLocAlarm();
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarmSummaryLayerList GetAlarmSummaryLayerList();
	}
}
