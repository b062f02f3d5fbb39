/*
 * Declares the COM contract for reading and writing platform-wide integer states (lights, remote,
 * lockout) and per-module application and monitor states. None of the members has a managed body:
 * each call goes through the runtime to the COM object cast to this interface, and any failure
 * HRESULT comes back as an exception. Application state is selected by an integer module logical
 * index. Monitor state is selected by an object reference passed as an IUnknown pointer.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	// Progetto "Ralsanex.Selnerix.Plc.PlcConfiguration"
	using PlcConfiguration.Interop;
	
	/// <summary>
	/// Declared as dual, so calls go through the vtable after the dispatch slots in member
	/// order; reordering or removing members here shifts every later slot.
	/// </summary>
	[Guid("B8651F0D-918F-4832-AB6C-E917350EB7BE")]
	[TypeLibType(TypeLibTypeFlags.FDual)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport()]
	public interface IICPlatform
	{
		/// <summary>
		/// The getter and setter share DispId 1, forming one COM property get/put pair. Values are
		/// plain ints, and no enum on this side restricts them; the same holds for RemoteState and
		/// LockoutState.
		/// </summary>
		[DispId(1)]
		int LightsState
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In()]
			set;
		}
		
		[DispId(2)]
		int RemoteState
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In()]
			set;
		}
		
		[DispId(3)]
		int LockoutState
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In()]
			set;
		}

		/// <summary>
		/// Nothing on the managed side checks the index range, so a bad index surfaces only as
		/// whatever the COM call returns or throws.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(4)]
		int GetApplicationState(
			[In()]
			int ModuleLogicalIndex
			);
		
		/// <summary>
		/// Write half of the pair read by GetApplicationState, with the same ModuleLogicalIndex and
		/// a plain int state.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void SetApplicationState(
			[In()]
			int ModuleLogicalIndex,
			[In()]
			int newAppState
			);
		
		/// <summary>
		/// Because the argument is marshaled as IUnknown, any COM-visible object can be passed, and
		/// the callee receives its IUnknown pointer; a null argument arrives as a null pointer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(6)]
		int GetMonitorState(
			[In()]
			[MarshalAs(UnmanagedType.IUnknown)]
			object pInstrumentWeakRef
			);
		
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void SetMonitorState(
			[In()]
			[MarshalAs(UnmanagedType.IUnknown)]
			object pInstrumentWeakRef,
			[In()]
			int newModuleMonitorState
			);
	}
}
