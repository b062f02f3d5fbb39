/*
 * Declares the managed view of a set of COM instrument objects, so .NET code can call them through
 * runtime-supplied wrappers. IBaseObject is the root interface and defines six members at DispIds
 * 1 to 6. The configuration, injection, statistic and threshold interfaces redeclare those six
 * members in the same order and add their own members from DispId 25 on. IBaseProtocolInstrument
 * stands apart: it hands out other objects by key through GetInterfaceInstance and controls
 * serialization, reset and power. Two dispatch-only event interfaces carry change notifications,
 * with a delegate of matching signature for each. GUIDs, DispIds and declaration order must all
 * mirror the type library, or calls will bind to the wrong members.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Has the same parameter list as IBaseObjectEvents.NotifyUpdate, so a handler of this type can
	/// receive that callback. ComVisible(false) keeps the delegate out of anything exported to COM.
	/// </summary>
	[ComVisible(false)]
	public delegate void IBaseObjectEvents_NotifyUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string updatedObject);
	
	/// <summary>
	/// Counterpart for IBaseObjectEvents2.ObjectChanged. Here the changed object arrives as an
	/// IBaseObject interface pointer rather than as a string.
	/// </summary>
	[ComVisible(false)]
	public delegate void IBaseObjectEvents2_ObjectChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject);

	/// <summary>
	/// FDual lets callers bind early through the vtable or late through IDispatch by DispId, so
	/// both the member order and the DispIds must match the type library. The Guid is the IID
	/// passed to QueryInterface. This interface adds no members beyond IBaseObject.
	/// </summary>
	[ComImport, Guid("20E40924-CBCD-4941-A981-7E57BBD8B703"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IBaseConfiguration : Ralsanex.Protocol.Instrument.Interop.IBaseObject
	{
		/// <summary>
		/// COM interop does not place an inherited interface's methods into the derived vtable.
		/// Each of IBaseObject's six methods is therefore redeclared with new, in the same order,
		/// to fill the first slots. Removing or reordering any of them shifts every later slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// UnmanagedType.Struct on an object return marshals the value as a VARIANT. The result
		/// arrives as whatever boxed type the member holds, for example a boxed int or double, and
		/// callers must cast it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		/// <summary>
		/// An IDispatch return gives a late-bound object. Cast it to the matching interface from
		/// this file to call it early-bound.
		/// </summary>
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();
	}


	/// <summary>
	/// After the six redeclared base methods, this interface adds error and alarm injection members
	/// at DispIds 25 to 30.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("37512F6E-55B7-49FB-917E-FBEC78D9992B")]
	public interface IBaseInjection : Ralsanex.Protocol.Instrument.Interop.IBaseObject
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
		new object GetClone();

		/// <summary>
		/// Custom members start at DispId 25, leaving a gap after the base members' DispIds 1 to 6.
		/// Late-bound callers look members up by these numbers, so they must not be renumbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
		void SendManualError();
		/// <summary>
		/// Each get/set property takes two vtable slots, placed after SendManualError in
		/// declaration order. Inserting a member between them moves every slot that follows.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		bool AlarmGenerationStatus { get; set; }

		[System.Runtime.InteropServices.DispId(27)]
		bool AutomatedErrorGenerationStatus { get; set; }

		[System.Runtime.InteropServices.DispId(28)]
		bool AutomatedErrorContinuousModeStatus { get; set; }

		[System.Runtime.InteropServices.DispId(29)]
		int AmountOfManualErrors { get; set; }

		/// <summary>
		/// The rate crosses as a double. Nothing in this declaration limits its range; any limits
		/// are applied on the COM side.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		double AutomatedErrorRate { get; set; }
	}


	/// <summary>
	/// This root interface has six members whose order sets the slot layout. All five derived
	/// interfaces in this file repeat that layout before adding their own members.
	/// </summary>
	[ComImport, Guid("B0F19EA9-CA1E-459F-9F5E-612E6A42D57C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IBaseObject
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		/// <summary>
		/// memberId is marshaled as a BSTR. The same id string is the key for the state, minimum
		/// and maximum lookups below.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// UnmanagedType.Interface returns the list as a COM interface pointer, which the runtime
		/// wraps in a ComMemberList.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
	}

	
	/// <summary>
	/// With InterfaceIsIDispatch, calls arrive only through IDispatch.Invoke by DispId. Vtable
	/// order does not matter here, but DispId 1 must match the event source's definition.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("AED965D0-0CF4-4F7B-90AD-37C3E20004A2"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IBaseObjectEvents
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void NotifyUpdate([In, MarshalAs(UnmanagedType.BStr)] string updatedObject);
	}


	/// <summary>
	/// Second event interface. NotifyUpdate passes a BSTR, while ObjectChanged passes the object
	/// itself as an interface pointer.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("90224B1F-EE1E-4E56-9039-C97625610D49")]
	public interface IBaseObjectEvents2
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
		void ObjectChanged([In, MarshalAs(UnmanagedType.Interface)] Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject);
	}


	/// <summary>
	/// This interface does not derive from IBaseObject, so there are no redeclared members and its
	/// DispIds begin at 1.
	/// </summary>
	[ComImport, Guid("0632EFF7-AF36-492F-8295-5DC3DDBAD826"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IBaseProtocolInstrument
	{
		/// <summary>
		/// Returns a late-bound IDispatch object chosen by the BSTR key. Callers cast the result to
		/// one of the interfaces in this file.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		object GetInterfaceInstance([In, MarshalAs(UnmanagedType.BStr)] string interfaceKey);

		/// <summary>
		/// StartCriticalOperation and StopCriticalOperation are declared as a pair at DispIds 3 and
		/// 4. DispId 2 does not appear in this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		void StartCriticalOperation();

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void StopCriticalOperation();

		/// <summary>
		/// The Guid parameter is marshaled by value as a 16-byte GUID structure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComDatapathKeyList GetDatapathsForType([In] Guid guid);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
		void ResetToFactoryDefaults();

		/// <summary>
		/// This member is declared before DispId 9. Vtable slots follow declaration order, not
		/// DispId, so early-bound calls depend on this sequence while late-bound calls use the
		/// numbers. By default a byte[] return in a COM interface is marshaled as a SAFEARRAY of
		/// bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
		byte[] SerializeToDataModel();

		/// <summary>
		/// Takes a byte array in the same default SAFEARRAY form that SerializeToDataModel returns.
		/// </summary>
		[DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RestoreFromDataModel([In] byte[] savedTest);

		/// <summary>
		/// short is a 16-bit signed integer, so values above 32767 cannot be passed.
		/// </summary>
		[DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RollBackTestConfiguration([In] short testNumber);

		/// <summary>
		/// DispIds 7 and 8 are declared after DispId 11. This is another spot where reordering
		/// would move vtable slots without changing late-bound behavior.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
		void Suspend();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
		void Resume();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
		void KeepPowerUpFileOnExit([In] bool exitFromCriticalPower);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
		void FastShutdown();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
		void ResetToFactoryDefaultsWithoutRestart();

		/// <summary>
		/// By default, bool parameters on COM interface methods are marshaled as VARIANT_BOOL.
		/// </summary>
		[DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SuspendPower([In] bool criticalPower);
		/// <summary>
		/// Has only a getter, so it takes one vtable slot after SuspendPower. The enum crosses as
		/// its underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16)]
		EInstrumentLastError InstrumentLastError { get; }
	}


	/// <summary>
	/// Same layout as IBaseConfiguration, with no members added to the six base methods.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("A5FEB4D4-0B34-4512-87A9-A72F5A46B468")]
	public interface IBaseStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseObject
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new ComMemberList GetAvailableMembers();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();
	}


	/// <summary>
	/// Threshold members are addressed by a BSTR member name and start at DispId 25, after the
	/// redeclared base methods.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("4A4440F9-3640-42CF-BAE6-654355C0DEC5")]
	public interface IBaseThresholdInjection : Ralsanex.Protocol.Instrument.Interop.IBaseObject
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// Values cross as double and units as EThresholdUnit, which is marshaled as its underlying
		/// integer. Value and unit are set separately for each member name.
		/// </summary>
		[DispId(25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);

		[DispId(27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
		void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
	}


	/// <summary>
	/// Adds a single query at DispId 25 to the six base methods.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("42BB0794-104D-46D5-91AD-F37F4412DB7B")]
	public interface IBaseThresholdStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseObject
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
		new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
		new ComMemberList GetAvailableMembers();

		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
		new object GetClone();

		/// <summary>
		/// Returns an ECrossingIndication for the named member, marshaled as the enum's underlying
		/// integer.
		/// </summary>
		[DispId(25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
	}


	/// <summary>
	/// DefaultMember("Frames"), together with DispId 0 (DISPID_VALUE) on Frames, makes Frames the
	/// default property for late-bound callers.
	/// </summary>
	[ComImport, Guid("BCBA01CC-6F07-48D7-B92D-DCF71D4F0684"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), DefaultMember("Frames")]
	public interface IBurst
	{
		[DispId(0)]
		int Frames { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

		/// <summary>
		/// Both properties have only a getter, so each takes a single vtable slot, in declaration
		/// order.
		/// </summary>
		[DispId(1)]
		double Seconds { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }

	}
}
