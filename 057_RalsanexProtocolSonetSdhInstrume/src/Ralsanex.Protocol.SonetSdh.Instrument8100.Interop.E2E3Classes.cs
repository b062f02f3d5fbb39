/*
 * Declares managed wrappers for five COM objects of the instrument: E2 transmit configuration, E2
 * error and alarm injection, E2 receive statistics, and E3 receive and transmit configuration.
 * Each class is ComImport, so creating one with new asks COM for the object whose CLSID is the
 * class's Guid. Every extern InternalCall member is forwarded by the runtime to the matching
 * native interface method rather than run in managed code. All five classes open with the same
 * five members under DispIds 1 to 5, then add their own from DispId 25 or 50 upward. Events arrive
 * through the source interfaces named in ComSourceInterfaces, each pairing IBaseObjectEvents with
 * a class-specific event interface.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {


    /// <summary>
    /// The Guid is the CLSID used when this class is instantiated. ComSourceInterfaces takes one
    /// string of fully qualified interface names, each ended by a null character, with an extra
    /// null closing the list. Here it names two, so handlers can attach both to base-object events
    /// and to E2 transmit-configuration events. ClassInterfaceType.None keeps a class interface
    /// from being generated for this type, so its COM surface is only the interfaces it lists.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("BC4E0185-E764-4825-AE36-763A7E66E16A")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2ConfigurationTxEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport]
    public class ComE2ConfigurationTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2ConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComE2ConfigurationTx {
        
        /// <summary>
        /// Returns the state of the whole object as an EObjectState under DispId 1. The same id and
        /// signature open every class below, so code that polls object state works the same way on
        /// each of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        /// <summary>
        /// Returns the state of a single member, named by memberId, which is marshalled In only as
        /// a BSTR, so nothing is written back into the caller's string. GetAvailableMembers is the
        /// one call in this group that returns a member list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means the native side hands back a VARIANT,
        /// which the runtime turns into a boxed managed value. The caller must cast it before use,
        /// because the signature fixes no element type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Uses the same marshalling as GetMemberMinValue, under DispId 4. A range check on one
        /// member needs both results, each unboxed from its VARIANT into the same type before they
        /// can be compared.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result crosses as an interface pointer (UnmanagedType.Interface). The runtime wraps
        /// it, so the caller holds a COM reference to the list rather than a copied managed array.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// DispId 50 starts the framing-specific members, and this class uses no ids from 6 to 49.
        /// The framing list comes back through an interface, just like the member list.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();
        
        /// <summary>
        /// SpecialName together with the get_ and set_ prefixes makes this pair one property,
        /// Framing. Both accessors carry DispId 51 because a dispatch property uses a single id for
        /// reading and writing.
        /// </summary>
        /// <summary>
        /// The value is passed by value and marked In only, so nothing flows back to the caller.
        /// Whether a framing is accepted is decided natively; GetAvailableFramings lists the
        /// choices offered.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2Framing Framing
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
    }

    /// <summary>
    /// Follows the attribute pattern of ComE2ConfigurationTxClass, with its own CLSID and
    /// IE2InjectionEvents as the class-specific event source. After the five shared members it adds
    /// manual and automated error controls, alarm settings, error-type selection keyed by
    /// generation mode, and two G742 spare-bit properties.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("308695CC-A1CA-4E42-8452-1AA7E935F18D")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2InjectionEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport]
    public class ComE2InjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2Injection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComE2Injection {
        
        /// <summary>
        /// DispIds 1 to 5 repeat the shared base-object members of ComE2ConfigurationTxClass, with
        /// identical signatures and marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its only visible result is whether it returns
        /// normally. A failing HRESULT from the native call is raised by the runtime as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// A bool on a COM interface method marshals by default as a VARIANT_BOOL. The getter and
        /// setter share DispId 26, and the setter's value is In only.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(26)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(26)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// The wrapper passes each value straight to the native setter under DispId 27. No managed
        /// code enforces any relation between this flag, AutomatedErrorContinuousModeStatus and
        /// AutomatedErrorRate.
        /// </summary>
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(27)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(27)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// A third bool flag, at DispId 28, read and written in the same way as the two before it.
        /// </summary>
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(28)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(28)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Crosses as a 32-bit signed integer, and the wrapper passes zero or negative counts
        /// through without checking them. Any limits have to come from the native side, for example
        /// through GetMemberMinValue and GetMemberMaxValue.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(29)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(29)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// A double crosses as an 8-byte IEEE value with no conversion. Nothing in managed code
        /// bounds it, so a value such as 1e-3 or NaN reaches the native setter unchanged.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(30)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(30)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// DispId 50 here names a different call than DispId 50 on the configuration classes,
        /// because dispatch ids only need to be unique within one interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        
        /// <summary>
        /// Takes the generation mode as an enum passed In by value, so the error-type list is
        /// requested per mode rather than once for the whole object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// This is a method pair with SetErrorType rather than a property because it needs the mode
        /// argument, and a C# property other than an indexer cannot take one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2ErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Writes an EE2ErrorType for the given mode, with both arguments In by value. GetErrorType
        /// takes the same mode argument to read a value back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2ErrorType errorType);
        
        /// <summary>
        /// A single alarm type for the whole object, unlike error types, which are set per mode.
        /// Getter and setter share DispId 54.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2AlarmType AlarmType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(54)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(54)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// A read-write int at DispId 55. The receive-statistics class declares the same name and
        /// id but only a getter, so among these classes only the injection object lets the value be
        /// set.
        /// </summary>
        public virtual extern int SpareBitG742
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(55)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(55)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
        
        /// <summary>
        /// Getter only, at DispId 56, so the wrapper offers no way to change it. How this int
        /// relates to SpareBitG742 is not defined in managed code.
        /// </summary>
        public virtual extern int SpareBitG742Mask
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(56)] get;
        }
    }

    /// <summary>
    /// E2 receive-statistics object, whose class-specific event source is IE2StatisticRxEvents. It
    /// declares no setter at all: its own members either return an object for a given alarm or
    /// error type, or read an int.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3B1533DC-4DA9-45FA-89D3-7F843C671E41")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2StatisticRxEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport]
    public class ComE2StatisticRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE2StatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComE2StatisticRx {
        
        /// <summary>
        /// DispIds 1 to 5 follow the same shared pattern as the other classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Takes an EE2AlarmType, the same enum used by the injection class's AlarmType property.
        /// It returns a ComAlarm as an interface pointer wrapped by the runtime.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2AlarmType AlarmType);
        
        /// <summary>
        /// The counterpart of GetAlarm, keyed by EE2ErrorType, the enum that SetErrorType on the
        /// injection class takes. The result is a ComError reached through its interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE2ErrorType errorType);
        
        /// <summary>
        /// Uses the same DispId 55 as on the injection class but is read-only here, so code holding
        /// this object cannot write the value.
        /// </summary>
        public virtual extern int SpareBitG742
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(55)] get;
        }
        
        /// <summary>
        /// Read-only at DispId 56, matching the mask property on the injection class.
        /// </summary>
        public virtual extern int SpareBitG742Mask
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(56)] get;
        }
    }

    /// <summary>
    /// E3 receive configuration, shaped like ComE2ConfigurationTxClass but with Framing typed as
    /// EE3Framing. Because enums do not convert to one another implicitly, E2 and E3 framing values
    /// cannot be mixed without an explicit cast.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FE7A885D-3383-4329-B3EF-AF7DDF79A6FF")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3ConfigurationRxEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport]
    public class ComE3ConfigurationRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3ConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComE3ConfigurationRx {
        
        /// <summary>
        /// The shared DispId 1 to 5 members again, unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returns the same ComFramingList type as the E2 class, while the Framing property below
        /// uses EE3Framing instead of EE2Framing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();
        
        /// <summary>
        /// Getter and setter share DispId 51, and the setter's value is In only, as on the E2
        /// Framing property.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE3Framing Framing
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
    }

    /// <summary>
    /// E3 transmit configuration, with the same members and DispIds as ComE3ConfigurationRxClass.
    /// It differs in its CLSID, in the interfaces it implements and in its event interface,
    /// IE3ConfigurationTxEvents.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9960C06D-2794-4EA9-A486-5AED487621F2")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3ConfigurationTxEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport]
    public class ComE3ConfigurationTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IE3ConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComE3ConfigurationTx {
        
        /// <summary>
        /// The shared DispId 1 to 5 members, identical to every class above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The transmit-side framing list, at DispId 50 like every configuration class here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();
        
        /// <summary>
        /// An EE3Framing property at DispId 51. Since the setter is extern, the wrapper performs no
        /// validation before the value is passed to the native object.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE3Framing Framing
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(51)] [param: System.Runtime.InteropServices.InAttribute()] set;
        }
        
    }
}
