/*
 * Extends the COM module view by one read-only member, OptionBytes. To keep the vtable layout
 * matching, it inherits IModule2 and also repeats all fifteen of IModule2's members in order
 * before the new one.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Progetto "Ralsanex.Selnerix.Hardware.TypeDef"
	using Ralsanex.Kernos.Hardware.TypeDef.Interop;
	
	[Guid("8434FB09-F69E-456F-AA61-8CF9979F55B9")]
	[TypeLibType(4160)]
	[ComImport()]
	public interface IModule3 : IModule2
	{
		/// <summary>
		/// DispIds 1 to 15 repeat IModule2 exactly, including IModule's first five members. A
		/// ComImport interface's vtable comes only from its own declarations, so a mismatch here
		/// would call the wrong slot.
		/// </summary>
		[DispId(1)]
		int Id
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(2)]
		int Slot
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		
		[DispId(3)]
		int UnitNumber
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		
		[DispId(4)]
		bool Broken
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
		
		[DispId(5)]
		IHardwareNode BaseHardwareNode
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(6)]
		int Card
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
		
		[DispId(7)]
		int Link
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}
		
		[DispId(8)]
		int Handle
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
		}
		
		[DispId(9)]
		[ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EModuleType")]
		EModuleType ModuleType
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EModuleType")]
			get;
		}
		
		[DispId(10)]
		string SerialNumber
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[DispId(11)]
		int VersionNumber
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}
		
		/// <summary>
		/// The two status properties keep their setters, so the put slots stay in the positions
		/// IModule2 gives them.
		/// </summary>
		[DispId(12)]
		[ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EReservationStatus")]
		EReservationStatus ReservationStatus
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EReservationStatus")]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: In()]
			[param: ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EReservationStatus")]
			set;
		}

		[DispId(13)]
		[ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EModuleStatus")]
		EModuleStatus ModuleStatus
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EModuleStatus")]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In()]
			[param: ComAliasName("Ralsanex.Selnerix.Hardware.TypeDef.Interop.EModuleStatus")]
			set;
		}

		[DispId(14)]
		int LogicalNumber
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
		}
		
		[DispId(15)]
		int UnitHandle
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}
		
		/// <summary>
		/// This is the only member new to this interface and occupies the slot after UnitHandle.
		/// The declaration fixes neither element type nor rank, so callers must inspect the
		/// returned Array at run time.
		/// </summary>
		[DispId(16)]
		Array OptionBytes
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(16)]
			get;
		}
	}
}
