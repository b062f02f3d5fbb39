/*
 * Declares managed classes that stand in for COM objects of an instrument object model. Each class
 * is marked ComImport with a GUID, so constructing one asks COM to create the object registered
 * under that GUID. Every method, accessor and event is extern, and the runtime forwards each call
 * across the COM boundary. The configuration and statistic classes share one base surface at
 * DispIds 1 to 6: object state, per-member state, min and max values, a member list, a clone and
 * two update events. They then add their own operations at higher IDs. The list classes expose
 * Count, an Item indexer and an enumerator, and some getters return them. No member holds managed
 * logic, so results come from the COM server and a failing HRESULT surfaces as an exception.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// ClassInterface value 0 is ClassInterfaceType.None, so no class interface is produced and
	/// callers reach members only through the implemented interfaces. The ComSourceInterfaces
	/// string lists event source interfaces separated by \0 and ends with a double \0. The runtime
	/// splits the string on those separators, so losing a separator while editing would merge two
	/// interface names into one. This class adds threshold value and unit accessors, keyed by
	/// member name, to the shared base surface.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	[System.Runtime.InteropServices.Guid("FA25403F-18DF-4651-A2A8-96D01CD85455")]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IElectricalRj45ThresholdInjectionRxEvents\0M" + "etrino.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBas" + "eObjectEvents2\0\0")]
	public class ComElectricalRj45ThresholdInjectionRxClass : IElectricalRj45ThresholdInjectionRx, ComElectricalRj45ThresholdInjectionRx, IElectricalRj45ThresholdInjectionRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
		/// <summary>
		/// Adding or removing a handler has no managed body. The subscription goes to the COM
		/// object's event source named in ComSourceInterfaces, and the server decides when
		/// NotifyUpdate fires.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		/// <summary>
		/// ObjectChanged belongs to the second base event interface, separate from NotifyUpdate, so
		/// a caller that wants both notifications must subscribe to each.
		/// </summary>
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// DispIds 1 to 6 appear with the same names and signatures on every event-raising class
		/// here, so a late-bound caller can use one ID set across all of them. The EObjectState
		/// returned is whatever the server reports.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();

		/// <summary>
		/// memberId crosses as a BSTR because of MarshalAs BStr. In marks it as input only, so
		/// nothing is copied back. What an unknown or null id produces is decided by the server.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// UnmanagedType.Struct on the return means a VARIANT. The managed object therefore holds
		/// whichever boxed type the server placed in it, for example a boxed int or a boxed double.
		/// Check its runtime type rather than casting blindly.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// Returned as a COM interface pointer (MarshalAs Interface) wrapped in a runtime callable
		/// wrapper. The wrapper keeps a COM reference until it is released or collected.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Marshaled as IDispatch and typed as object, so the copy is reachable only by late
        /// binding or by casting to an imported interface. Such a cast performs a QueryInterface on
        /// the server object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();

		/// <summary>
		/// DispIds 25 to 28 extend only this class. The getter returns a plain double, so no
		/// VARIANT conversion is needed, unlike GetMemberMinValue.
		/// </summary>
		[System.Runtime.InteropServices.DispId(25)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double GetThresholdValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// value passes by value as a double. The In attribute changes nothing for a by-value
		/// double but matches the other parameters.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetThresholdValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.In] double value);

		/// <summary>
		/// EThresholdUnit crosses the boundary as its underlying integer. An integer the enum does
		/// not name still arrives in managed code as a valid enum value, so a switch over it needs
		/// a default branch.
		/// </summary>
		[System.Runtime.InteropServices.DispId(27)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EThresholdUnit GetThresholdUnit([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);

		/// <summary>
		/// The unit is set through its own call, separate from SetThresholdValue, and is keyed by
		/// the same memberName string.
		/// </summary>
		[System.Runtime.InteropServices.DispId(28)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetThresholdUnit([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.In] EThresholdUnit theUnit);
    }

	/// <summary>
	/// Statistic counterpart of the injection class: the same base surface at DispIds 1 to 6 plus
	/// one crossing-indication getter. The attributes appear in a different order, which has no
	/// effect.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("479CA7AD-25B9-45DC-BC85-BA8F0C8ED652")]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IElectricalRj45ThresholdStatisticRxEvents\0M" + "etrino.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBas" + "eObjectEvents2\0\0")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	public class ComElectricalRj45ThresholdStatisticRxClass : IElectricalRj45ThresholdStatisticRx, ComElectricalRj45ThresholdStatisticRx, IElectricalRj45ThresholdStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
		/// <summary>
		/// Routed the same way as the events on ComElectricalRj45ThresholdInjectionRxClass. There
		/// is no managed add or remove body.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		/// <summary>
		/// Same ID and signature as the other classes' GetObjectState, so one late-bound call shape
		/// fits this class too.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// VARIANT return, as on the injection class. Inspect the boxed type before converting it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// The member list comes back through its interface pointer, so read it through the
		/// ComMemberList type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();

		/// <summary>
		/// DispId 25 names a different method here than on the injection class. DispIds are unique
		/// only within one dispatch interface, so a late-bound caller must know which class it
		/// holds before invoking ID 25. ECrossingIndication arrives as its underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(25)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ECrossingIndication GetThresholdCrossingIndication([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
    }

	/// <summary>
	/// Configuration class whose own members sit at DispIds 30 to 34: four void, parameterless
	/// actions and one getter for the loopback request list. The actions take and return nothing,
	/// so their effect shows only in later reads, member states or events.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEniuADCConfigurationEvents\0Ralsanex.Protocol.Instrument" + ".Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.Guid("C61921D5-6167-4BC8-B809-6C401C95E374")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	public class ComEniuADCConfigurationClass : IEniuADCConfiguration, ComEniuADCConfiguration, IEniuADCConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
		/// <summary>
		/// Extern event routing as on the classes above. Handlers are attached through the COM
		/// event source.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();

		/// <summary>
		/// Takes no input and returns void, so its outcome must be observed afterwards, for example
		/// through NotifyUpdate or GetAvailableLoopbackRequests.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SendLoopbackRequest();

		/// <summary>
		/// RefreshEniuList and ClearEniuList are independent calls. Nothing here enforces an order
		/// between them; any order needed is kept by the server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(31)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RefreshEniuList();

		[System.Runtime.InteropServices.DispId(32)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ClearEniuList();

		/// <summary>
		/// Declared before DispId 33 even though its ID is higher. Declaration order inside the
		/// class has no effect, because late binding uses the DispId and interface mapping matches
		/// by signature.
		/// </summary>
		[System.Runtime.InteropServices.DispId(34)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CopyMacToStream();

		/// <summary>
		/// Returns the list class declared next as an interface pointer. Read Count and Item on it,
		/// or enumerate it with foreach.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(33)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComEniuADCLoopbackRequestList GetAvailableLoopbackRequests();

	}

	/// <summary>
	/// Read-only collection wrapper exposing Count, an Item indexer and an enumerator. Managed code
	/// has no member here to add or remove entries.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("A4A6179A-2257-4202-99E1-4828417C2C1A")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	public class ComEniuADCLoopbackRequestListClass : IEniuADCLoopbackRequestList, ComEniuADCLoopbackRequestList, System.Collections.IEnumerable
    {

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the server's IEnumVARIANT as an
		/// IEnumerator, which is what lets foreach run over this class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Each read of Count is a separate COM call, so store it in a local before a loop rather
		/// than re-reading it on every pass.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DispId 0 is DISPID_VALUE, which makes Item the default member for late-bound callers.
		/// IndexerName gives the C# indexer that metadata name. The starting index and the failure
		/// on an out-of-range Index are set by the server, so stay within Count.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Same collection shape as ComEniuADCLoopbackRequestListClass: Count, an object-typed Item and
	/// an enumerator.
	/// </summary>
	[System.Runtime.InteropServices.Guid("070A7707-3DAE-47E8-99BC-BC5D71A9EF03")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	[System.Runtime.InteropServices.ComImport]
	public class ComEniuADCStatContainerListClass : IEniuADCStatContainerList, ComEniuADCStatContainerList, System.Collections.IEnumerable
    {

		/// <summary>
		/// Same DISPID_NEWENUM enumerator and custom marshaler as the loopback request list, so
		/// foreach works here as well.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Items come back typed as object. Casting one to an imported interface performs a
		/// QueryInterface on the server.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Statistic class that exposes nothing past DispId 6. Through this class, data is reached only
	/// by member id, via GetMemberState, GetMemberMinValue, GetMemberMaxValue and
	/// GetAvailableMembers.
	/// </summary>
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEniuADCStatisticRxEvents\0Ralsanex.Protocol.Instrument." + "Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("C6920428-4596-4E12-AB04-BB59E3AA08B4")]
	public class ComEniuADCStatisticRxClass : IEniuADCStatisticRx, ComEniuADCStatisticRx, IEniuADCStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
		/// <summary>
		/// Updates arrive through these extern events instead of a dedicated getter. Subscribing to
		/// them is the way to learn of changes without polling the member calls.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[System.Runtime.InteropServices.DispId(1)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[System.Runtime.InteropServices.DispId(2)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// Min and max come back as VARIANTs, as on the other classes. Convert them before any
		/// comparison.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
    }

	/// <summary>
	/// Second statistic class with only the shared base surface. Its event source list differs from
	/// ComEniuADCStatisticRxClass only in the first interface named.
	/// </summary>
	[System.Runtime.InteropServices.Guid("21FF4D47-FF1E-4E30-A147-C24018D0E895")]
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEpmsStatisticRxEvents\0Ralsanex.Protocol.Instrument.I" + "nterop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	public class ComEpmsStatisticRxClass : IEpmsStatisticRx, ComEpmsStatisticRx, IEpmsStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
		/// <summary>
		/// Extern events routed through the COM event source, like those above.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[System.Runtime.InteropServices.DispId(1)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[System.Runtime.InteropServices.DispId(2)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// VARIANT return per memberId. The boxed type depends on the member the server describes.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
    }

	/// <summary>
	/// Error-type list with the same Count, Item and enumerator shape as the other lists, except
	/// that its indexer returns int.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	[System.Runtime.InteropServices.Guid("62626B55-8F48-49E5-B274-E97806D0676E")]
	public class ComErrorTypeListClass : IErrorTypeList, ComErrorTypeList, System.Collections.IEnumerable
    {

		/// <summary>
		/// Enumerated through DISPID_NEWENUM and the same custom marshaler. Because the IEnumerator
		/// is non-generic, each int comes out boxed as an object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Returns int rather than object, so an indexed entry is a plain value with no COM
		/// reference to release.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Ethernet autonegotiation configuration class. Beyond the base surface, it has four getters
	/// that return choice lists at DispIds 63, 65, 67 and 80, plus two parameterless actions,
	/// Negotiate and CopyToInterface.
	/// </summary>
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEthernetPortAutonegConfigurationEvents\0M" + "etrino.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBas" + "eObjectEvents2\0\0")]
	[System.Runtime.InteropServices.Guid("5AFA2AE4-6D54-4E76-84D9-F8051766203E")]
	[System.Runtime.InteropServices.ClassInterface((short) 0)]
	[System.Runtime.InteropServices.ComImport]
	public class ComEthernetPortAutonegConfigurationClass : IEthernetPortAutonegConfiguration, ComEthernetPortAutonegConfiguration, IEthernetPortAutonegConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
		/// <summary>
		/// Same extern event routing as the other event-raising classes here.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[System.Runtime.InteropServices.DispId(1)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[System.Runtime.InteropServices.DispId(2)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(5)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();

		/// <summary>
		/// The odd DispIds 63, 65 and 67 leave gaps. The gaps do not matter, because calls bind by
		/// ID and not by position.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(63)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComAdvertisedSpeedList GetAvailableAdvertisedSpeeds();

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(65)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComAdvertisedDuplexList GetAvailableAdvertisedDuplexs();

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(67)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComAdvertisedFlowControlList GetAvailableAdvertisedFlowControls();

		/// <summary>
		/// DispId 80 is declared ahead of 78 and 79. As with CopyMacToStream, declaration order is
		/// irrelevant to dispatch.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(80)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern ComAutonegFaultTypeList GetAvailableFaultInjectionTypes();

		/// <summary>
		/// Takes no arguments and returns nothing, so any settings it uses come from the object
		/// rather than from the call. Results appear through later reads or the events.
		/// </summary>
		[System.Runtime.InteropServices.DispId(78)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Negotiate();

		/// <summary>
		/// Also parameterless and void. Its DispId 79 follows Negotiate's 78, but the two are
		/// separate calls with no order enforced in this class.
		/// </summary>
		[System.Runtime.InteropServices.DispId(79)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CopyToInterface();

	}
}
