/*
 * Declares the managed face of a COM instrument class. Callers use it to initialize the
 * instrument, control critical operations, suspend and resume it, save and restore its
 * configuration, and read its state. Every method and property is extern, so the COM object does
 * the work and interop marshaling converts the arguments and results. The four events deliver
 * notifications from the native object to managed handlers through the event interfaces named in
 * ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The source-interface string lists two event interfaces separated by null characters and
	/// closed by a double null. The runtime reads it to connect the events below to the native
	/// object's connection points.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IProtocolInstrumentEvents\0Ralsanex.Protocol.Instrument.Interop.IInstrumentEvents\0\0")]
	[Guid("CAEFAE48-BB3F-418A-B3BA-EA62E753B696")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class ComInstrument8500G2axsClass : IInstrument8500G2axs, ComInstrument8500G2axs, IBaseProtocolInstrument, IProtocolInstrumentEvents_Event, IInstrument, IInitializeInstrumentLocation, IInitializeInstrument, IInstrumentEvents_Event
	{
		/// <summary>
		/// Adding a handler subscribes the wrapper to the matching native event interface. The
		/// native object decides when each event is raised.
		/// </summary>
		public virtual extern event IInstrumentEvents_EvStateChangedEventHandler EvStateChanged;
		public virtual extern event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
		public virtual extern event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
		public virtual extern event IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler NotifyResumeUpdateProgress;

		/// <summary>
		/// The key is passed as a BSTR, and the result comes back as an IDispatch-based object that
		/// the caller must cast to the interface it expects. The native object decides the result
		/// for an unknown key.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetInterfaceInstance([In] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartCriticalOperation();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopCriticalOperation();

		/// <summary>
		/// The Guid is marshaled by value as a COM GUID. The result is typed as the
		/// ComDatapathKeyList interface rather than as a plain dispatch object.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComDatapathKeyList GetDatapathsForType([In] Guid guid);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetToFactoryDefaults();

		/// <summary>
		/// The returned byte array crosses as a COM SAFEARRAY of bytes. RestoreFromDataModel takes
		/// the same byte[] shape, so a buffer taken here can be passed back to it.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern byte[] SerializeToDataModel();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RestoreFromDataModel([In] byte[] savedTest);

		/// <summary>
		/// testNumber is a 16-bit short, so a caller holding an int must narrow it into
		/// -32768..32767 first.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RollBackTestConfiguration([In] short testNumber);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Suspend();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Resume();

		/// <summary>
		/// The bool is marshaled as a COM VARIANT_BOOL, as is the criticalPower argument of
		/// SuspendPower.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void KeepPowerUpFileOnExit([In] bool exitFromCriticalPower);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FastShutdown();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetToFactoryDefaultsWithoutRestart();

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendPower([In] bool criticalPower);

		/// <summary>
		/// This overload addresses the instrument by four short numbers (card, link, unit, slot)
		/// plus the module-controller CLSID written as a BSTR string, not as a Guid value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] short Card, [In] short Link, [In] short Unit, [In] short Slot, [In] [MarshalAs(UnmanagedType.BStr)] string ClsidModuleController, [In] [MarshalAs(UnmanagedType.BStr)] string SpecificParams);

		/// <summary>
		/// This overload names the instrument by a string instead of by hardware position. Both
		/// overloads take the same SpecificParams string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.BStr)] string bstrInstrumentName, [In] [MarshalAs(UnmanagedType.BStr)] string SpecificParams);
		/// <summary>
		/// The property is read-only. No managed field backs it, so every read asks the COM object
		/// again, and the same holds for InstrumentLastError below.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		public virtual extern EInstrumentState InstrumentState { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		[System.Runtime.InteropServices.DispId(16)]
		public virtual extern EInstrumentLastError InstrumentLastError { [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
