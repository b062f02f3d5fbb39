/*
 * Declares a COM-imported class for the backplane synchronization transmit settings object, with
 * every member extern and forwarded to the COM object. Besides the shared state and member-bound
 * queries, it offers the available clock modes and read-write drop status and clock mode
 * properties, and raises NotifyUpdate through the listed event sources.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[Guid("7362AF10-AC5B-4648-BC69-890ED15F10A7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IBackplaneSynchronizationConfigurationTxEven" +
        "ts\0\0")]
    [ComImport()]
	public class ComBackplaneSynchronizationConfigurationTxClass : IBackplaneSynchronizationConfigurationTx, ComBackplaneSynchronizationConfigurationTx, IBaseObjectEvents_Event, IBackplaneSynchronizationConfigurationTxEvents_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		
		[DispId(1)]
		public virtual extern EObjectState GetObjectState();
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
		/// <summary>
		/// The member id goes out as a BSTR and the bound comes back as a VARIANT boxed into
		/// object, so callers must cast it.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComBackplaneSynchronizationClockModeList GetAvailableClockModes();
        /// <summary>
        /// Neither property has a managed backing field, so each get or set is a dispatch call to
        /// the COM object.
        /// </summary>
        [DispId(26)]
        public virtual extern bool BackplaneDropStatus { get; set; }
        [DispId(27)]
        public virtual extern EBackplaneSynchronizationClockMode ClockMode { get; set; }
	}
}
