/*
 * Declares managed wrappers for four COM classes of the instrument: E3 error and alarm injection,
 * E3 receive statistics, and E4 receive and transmit framing configuration. Each Guid is the CLSID
 * that creating the class with new activates, so the COM server has to be registered on the
 * machine. All four expose the same five base members at DispIds 1 to 5 and a NotifyUpdate event,
 * with class-specific members starting at DispId 25 or 50. Every member is extern with
 * InternalCall, so the runtime forwards each call to the COM object and no managed logic runs in
 * between.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop{


	// CLSID_E3Injection
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("71E966EE-F931-47D1-A995-912D97018E63")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3InjectionEvents\0\0")]
	public class ComE3InjectionClass : IE3Injection, ComE3Injection, IBaseObjectEvents_Event, IE3InjectionEvents_Event
	{
		/// <summary>
		/// Declared by IBaseObjectEvents_Event. Because IBaseObjectEvents is listed in
		/// ComSourceInterfaces, adding a handler subscribes through the COM object's connection
		/// point, and removing it unsubscribes. The source list is split on the embedded \0
		/// characters and ends with a double \0, so the interface names must stay in that exact
		/// form.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

		/// <summary>
		/// DispId 1 is the same in all four classes below, so late-bound code can read the object
		/// state without knowing which class it holds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();
		/// <summary>
		/// The member id goes to the COM object as a BSTR. Because it is marked In only, nothing
		/// the callee does to the string is copied back to the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		/// <summary>
		/// UnmanagedType.Struct marshals the return as a VARIANT, and it arrives as a boxed object.
		/// Its runtime type depends on the VARIANT type the COM object puts in, so callers have to
		/// check or cast it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		/// <summary>
		/// Same marshaling as GetMemberMinValue. For a given member id the two calls are separate
		/// round trips, so the pair is not read atomically.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		/// <summary>
		/// The returned interface pointer is wrapped in a runtime callable wrapper typed as
		/// ComMemberList, and that wrapper keeps the COM object alive until it is released or
		/// collected.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		//// Methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(25)]
		public virtual extern void SendManualError();

		//// Properties
		/// <summary>
		/// The setter reuses DispId 26 from the getter above. A shared DispId is how late-bound
		/// clients see the two as one property, so both halves must change together.
		/// </summary>
		public virtual extern bool AlarmGenerationStatus
		{
		    // Each accessor carries its own InternalCall and DispId attributes, because attributes
		    // on the property itself would not reach the get and set methods that are actually
		    // called.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(26)] get;
		    // The param target puts In on the implicit value argument, so the new value is
		    // marshaled only from caller to COM object.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(26)] [param: System.Runtime.InteropServices.In] set;
		}
		/// <summary>
		/// Like AlarmGenerationStatus, the getter and setter share DispId 27. A bool on a COM
		/// interface marshals as VARIANT_BOOL by default, so the managed true or false is converted
		/// at the boundary.
		/// </summary>
		public virtual extern bool AutomatedErrorGenerationStatus
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(27)] get;
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(27)] [param: System.Runtime.InteropServices.In] set;
		}
		/// <summary>
		/// The getter and setter share DispId 28. Nothing on the managed side links this flag to
		/// the other status flags, so any combination is passed through unchanged.
		/// </summary>
		public virtual extern bool AutomatedErrorContinuousModeStatus
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(28)] get;
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(28)] [param: System.Runtime.InteropServices.In] set;
		}
		/// <summary>
		/// The getter and setter share DispId 29. No range check happens here: any int, including
		/// zero or a negative value, goes straight to the COM object, and any rejection comes back
		/// from the call as an exception.
		/// </summary>
		public virtual extern int AmountOfManualErrors
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(29)] get;
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(29)] [param: System.Runtime.InteropServices.In] set;
		}
		/// <summary>
		/// The getter and setter share DispId 30. The double is passed as is, so rounding and the
		/// range of accepted rates are decided inside the COM object.
		/// </summary>
		public virtual extern double AutomatedErrorRate
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(30)] get;
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(30)] [param: System.Runtime.InteropServices.In] set;
		}

		//// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(50)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();
		/// <summary>
		/// The enum argument crosses as its underlying integer. The list returned for one mode may
		/// differ from the list for another, which is why the mode is a parameter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(51)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.In] EErrorGenerationMode errorInjectionMode);
		/// <summary>
		/// GetErrorType and SetErrorType use separate DispIds, 52 and 53, and are not a property
		/// because both take the mode as an argument. That makes the error type a value held per
		/// generation mode.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(52)]
		public virtual extern EE3ErrorType GetErrorType([System.Runtime.InteropServices.In] EErrorGenerationMode errorInjectionMode);
		/// <summary>
		/// Setting the type for one mode passes that mode explicitly, so calling GetErrorType with
		/// the same mode value reads the value back. Both enums cross as integers with no managed
		/// check that the value appears in GetAvailableErrorTypes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(53)]
		public virtual extern void SetErrorType([System.Runtime.InteropServices.In] EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.In] EE3ErrorType errorType);

		//// Properties
		/// <summary>
		/// Setter half of DispId 54. It takes an EE3AlarmType, the same enum the receive class uses
		/// in GetAlarm.
		/// </summary>
		public virtual extern EE3AlarmType AlarmType
		{
		    // Getter half of DispId 54. Unlike the error type, the alarm type is a single property
		    // and not keyed by generation mode.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(54)] get;
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(54)] [param: System.Runtime.InteropServices.In] set;
		}
		/// <summary>
		/// The getter and setter share DispId 55. The int is passed through unchanged, and which
		/// bits are meaningful is left to the COM object.
		/// </summary>
		public virtual extern int SpareBitG751
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(55)] get;
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(55)] [param: System.Runtime.InteropServices.In] set;
		}
		/// <summary>
		/// There is only a getter with DispId 56 and no setter, so the mask is read-only from
		/// managed code.
		/// </summary>
		public virtual extern int SpareBitG751Mask
		{
		    // Because no accessor with DispId 56 takes a value, assigning to this property does
		    // not compile, and late-bound writes are not described by this wrapper.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(56)] get;
		}
	}

	// CLSID_E3StatisticRx
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("4C2961C8-0984-4410-AB55-B65C22C907F9")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3StatisticRxEvents\0\0")]
	public class ComE3StatisticRxClass : IE3StatisticRx, ComE3StatisticRx, IBaseObjectEvents_Event, IE3StatisticRxEvents_Event
	{
		/// <summary>
		/// The second class's event source list names IE3StatisticRxEvents instead of
		/// IE3InjectionEvents. NotifyUpdate itself still comes from IBaseObjectEvents, as in the
		/// injection class.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

		/// <summary>
		/// The same base members at DispIds 1 to 5 as the injection class, so code written against
		/// those ids works on both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		//// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(25)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComAlarm GetAlarm([System.Runtime.InteropServices.In] EE3AlarmType AlarmType);
		/// <summary>
		/// Like GetAlarm, this is keyed by the same EE3ErrorType enum that the injection class uses
		/// in SetErrorType, so one enum value names the same kind of error on the send and receive
		/// sides. The result is wrapped as a ComError runtime callable wrapper.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(26)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComError GetError([System.Runtime.InteropServices.In] EE3ErrorType errorType);

		//// Properties
		public virtual extern int SpareBitG751
		{
		    // Read-only here at DispId 27, whereas the injection class exposes a writable
		    // SpareBitG751 at DispId 55. DispIds are scoped to each class's interface, so
		    // late-bound code cannot reuse one class's id on the other.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(27)] get;
		}
		public virtual extern int SpareBitG751Mask
		{
		    // Read-only at DispId 28, the receive-side counterpart of the injection class's mask
		    // at DispId 56.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(28)] get;
		}
	}

	// CLSID_E4ConfigurationRx
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("B7BD30A3-C743-46DF-9C23-23719DAA7694")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE4ConfigurationRxEvents\0\0")]
	public class ComE4ConfigurationRxClass : IE4ConfigurationRx, ComE4ConfigurationRx, IBaseObjectEvents_Event, IE4ConfigurationRxEvents_Event
	{
		/// <summary>
		/// The third class adds IE4ConfigurationRxEvents as its second event source. Only
		/// NotifyUpdate is declared here, and it is still the handler type from IBaseObjectEvents.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

		/// <summary>
		/// The five base members keep DispIds 1 to 5 in this class as well, which leaves the
		/// class-specific framing members starting at 50.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		/// <summary>
		/// Returns the member list through the same ComMemberList wrapper as the E3 classes, so one
		/// helper can list members of any of these objects.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		//// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(50)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComFramingList GetAvailableFramings();

		//// Properties
		/// <summary>
		/// Setter half of DispId 51. It is the same id as the getter, in the same way the transmit
		/// class pairs its framing members.
		/// </summary>
		public virtual extern EE4Framing Framing
		{
		    // Getter half of DispId 51. The enum is returned as its underlying integer and cast to
		    // EE4Framing, so a value not defined in the enum still arrives without error.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] get;
		    // The value is passed as its integer with no managed check against
		    // GetAvailableFramings, so acceptance is decided by the COM object.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] [param: System.Runtime.InteropServices.In] set;
		}
	}

	// CLSID_E4ConfigurationTx
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("9931A4AB-6835-4A72-AB83-2742D3922710")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE4ConfigurationTxEvents\0\0")]
	public class ComE4ConfigurationTxClass : IE4ConfigurationTx, ComE4ConfigurationTx, IBaseObjectEvents_Event, IE4ConfigurationTxEvents_Event
	{
		/// <summary>
		/// The transmit class mirrors the receive class member for member, including DispIds. Its
		/// only differences are the CLSID and the IE4ConfigurationTxEvents entry in the event
		/// source list.
		/// </summary>
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

		/// <summary>
		/// The same base members at DispIds 1 to 5 as the other three classes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern EObjectState GetObjectState();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string memberId);
		/// <summary>
		/// Same ComMemberList wrapper as the other classes. Each call returns a new wrapper around
		/// whatever list the COM object hands back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(5)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		//// Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(50)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ComFramingList GetAvailableFramings();

		//// Properties
		/// <summary>
		/// Setter half of DispId 51, matching the getter above.
		/// </summary>
		public virtual extern EE4Framing Framing
		{
		    // Getter half of DispId 51, the same id as the receive class's Framing. The two are
		    // still separate COM objects with their own CLSIDs, so transmit and receive framing
		    // are read and set independently.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] get;
		    // Setting the transmit framing does not touch ComE4ConfigurationRxClass.Framing
		    // through this wrapper, so matching the two sides takes a set call on each object.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(51)] [param: System.Runtime.InteropServices.In] set;
		}
	}
}
