/*
 * Extends the COM module view with card, link, handles, type, serial and version data, along with
 * two settable status values. Members are declared in vtable slot order, so the interface inherits
 * from IModule and also repeats IModule's members at the top.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Progetto "Ralsanex.Selnerix.Hardware.TypeDef"
	using Ralsanex.Kernos.Hardware.TypeDef.Interop;
	
	[Guid("D52E1B0C-4718-4EBE-BCB4-65DFE7DE4392")]
	[TypeLibType(4160)]
	[ComImport()]
	public interface IModule2 : IModule
	{
		/// <summary>
		/// These five members repeat IModule in the same order and with the same DispIds. A
		/// ComImport interface's vtable is laid out only from the members it declares itself, so
		/// dropping or reordering them would shift every later slot.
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
		
		/// <summary>
		/// From here on, DispIds 6 to 15 are the members this interface adds beyond IModule.
		/// </summary>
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

		/// <summary>
		/// ComAliasName only records the type-library alias and does not change marshaling; the
		/// enum crosses as its underlying integer.
		/// </summary>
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
		/// ReservationStatus is one of two settable members here, the other being ModuleStatus. A
		/// write is a COM property put with DispId 12.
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
		
		/// <summary>
		/// Like ReservationStatus, this property can be read and written through the same DispId,
		/// 13.
		/// </summary>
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
		
		/// <summary>
		/// UnitHandle must remain the last slot here because IModule3 repeats this list in order
		/// and appends after it.
		/// </summary>
		[DispId(15)]
		int UnitHandle
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}
	}
}
