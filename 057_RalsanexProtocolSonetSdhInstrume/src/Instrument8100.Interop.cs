#pragma warning disable 1591

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    /// <summary>
    /// ComImport with this Guid makes new ComHighOrderOhInjectionClass() create the COM object
    /// whose CLSID is that Guid, held in a runtime callable wrapper. ClassInterfaceType.None
    /// exposes no class interface, so calls reach the object through the interfaces listed after
    /// the colon. The ComSourceInterfaces string names the event source interfaces, each ending in
    /// a null character, with one more null closing the list. The two literals join into one
    /// string, so "Ralsanex.Proto" plus "col..." reads as Ralsanex.Protocol..., and the split in
    /// mid-name changes nothing.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("06A37E50-CE5C-48EC-A1FD-7052B0B3B803")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IHighOrderOhInjectionEvents\0\0")]
    public class ComHighOrderOhInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHighOrderOhInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComHighOrderOhInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHighOrderOhInjectionEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler goes through the IBaseObjectEvents_Event interface this
        /// class implements, and handlers run when the COM object raises NotifyUpdate. Each
        /// instance is a separate COM object, so its subscription is separate too.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// InternalCall together with extern means the runtime supplies the call into the COM
        /// object. DispId 1 is the dispatch identifier used by late-bound callers and is the same
        /// in all four classes. Under default interop rules, a failing HRESULT surfaces as an
        /// exception rather than as a returned state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is passed in only and is marshaled as a COM BSTR. A null string becomes a null
        /// BSTR, and the COM object alone decides which ids it accepts, since nothing on the
        /// managed side checks them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result is marshaled from a COM VARIANT into object, so its managed type follows the
        /// variant the object returns. For example, a VT_I4 arrives as a boxed int and a VT_R8 as a
        /// boxed double, so callers must test or convert the type before using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Marshaled the same way as GetMemberMinValue, under DispId 4. Comparing a min with a max
        /// needs both converted to one numeric type first, because each boxed result carries
        /// whatever variant type the object chose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// UnmanagedType.Interface hands back a COM interface pointer wrapped as ComMemberList. The
        /// wrapper keeps a reference on the COM list until it is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// DispId 25 begins this class's own members, above the shared 1 to 5. The EPathOhByte
        /// selector goes in by value and the byte's current value comes back as an int. SetOhByte
        /// (26) takes the same selector type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int GetOhByte([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte);
        
        /// <summary>
        /// The selector comes first and the value second. No range check happens on the managed
        /// side, so the int goes to the object unchanged, and whether it is accepted is decided by
        /// the object's HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void SetOhByte([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte, [System.Runtime.InteropServices.InAttribute()] int ohByteValue);
        
        /// <summary>
        /// DispId 27 takes no arguments and returns nothing. Its effect on values written through
        /// SetOhByte is decided entirely inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void RestoreDefaultOhBytes();
        
        /// <summary>
        /// Returns a ComPathSignalLabelList interface wrapper under DispId 28. The PathSignalLabel
        /// property below holds an EPathSignalLabelSdh value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels();
        
        /// <summary>
        /// The property and both accessors carry DispId 29, the COM form in which get and put share
        /// one identifier and differ by invocation kind. No managed field stands behind it, so a
        /// read after a write returns whatever the object reports, not a managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel { [System.Runtime.InteropServices.DispIdAttribute(29)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(29)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
    }
    
    /// <summary>
    /// Built the same way as the injection class, but with its own CLSID and a source list that
    /// ends in IHighOrderOhStatisticRxEvents. Beyond the shared DispIds 1 to 5, it only declares
    /// GetOhByte, so this class can read OH bytes but has no member that writes them.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1391D3B6-0475-4084-86C5-2C0C28F182E3")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRxEvents\0\0")]
    public class ComHighOrderOhStatisticRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComHighOrderOhStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRxEvents_Event
    {
        /// <summary>
        /// Same subscription path as the other classes, through IBaseObjectEvents_Event, but bound
        /// to this object's own notifications.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Shared DispId 1; returns this object's EObjectState, with failures surfacing as
        /// exceptions under default interop rules.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId crosses as a BSTR. How the object treats an unknown or null id is up to it,
        /// since nothing on the managed side checks the id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The declaration matches the injection class exactly, so the same VARIANT-to-object
        /// handling applies: check the boxed type before using the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// DispId 4 returns the maximum as a VARIANT-backed object. Its boxed type need not match
        /// the one GetMemberMinValue returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns the member list as an interface wrapper, which keeps the COM list alive for as
        /// long as it is held.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// DispId 25 here takes the same EPathOhByte selector type and returns int, the same
        /// signature as GetOhByte on ComHighOrderOhInjectionClass, so one selector value can be
        /// passed to either object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int GetOhByte([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathOhByte ohByte);
    }
    
    /// <summary>
    /// ComImport declaration for the HOP injection object, with its own CLSID and a source list
    /// that ends in IHopInjectionEvents. Its members group by DispId: 25 to 30 for manual and
    /// automated error settings, 50 to 55 for alarm, error type and trace format choices, and 56 to
    /// 59 for trace text, trace status and the trace format list.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("15C69A50-038D-4F60-980D-5DAF96F60B31")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IHopInjectionEvents\0\0")]
    public class ComHopInjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComHopInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionEvents_Event
    {
        /// <summary>
        /// Subscribing works through IBaseObjectEvents_Event just as in the other classes; the
        /// handler type is shared across all four.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Shared DispId 1; reports this object's EObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId goes in as a BSTR; the object decides which ids it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a VARIANT marshaled as object, so the boxed managed type varies with what the
        /// object returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Same VARIANT marshaling as the minimum, under DispId 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns the member list wrapped as ComMemberList.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so anything it acts on must already be set on
        /// the object. There is no managed parameter to validate or default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// One DispId, 26, serves get and set. Each access is a round trip into the COM object,
        /// with no managed cache between reads.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(26)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(26)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// bool under DispId 27. Like the other flags here, its value lives only in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispIdAttribute(27)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(27)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// DispId 28 for both accessors. Setting it passes the bool to the object as is, and
        /// whether the change takes effect is the object's decision.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispIdAttribute(28)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(28)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// An int with no managed range check. Zero or negative counts reach the object unchanged,
        /// and its HRESULT decides whether they are accepted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispIdAttribute(29)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(29)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// A double passed as is, so NaN, infinities or negative rates reach the object unchanged.
        /// Any rejection comes back as a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispIdAttribute(30)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(30)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// DispId 50 returns a ComAlarmTypeList wrapper. AlarmType (54) takes an EPathAlarmType
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();
        
        /// <summary>
        /// Takes an EErrorGenerationMode, so the ComErrorTypeList returned can differ from one mode
        /// to another. The same mode argument keys GetErrorType and SetErrorType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// Reads the EPathErrorType stored for one mode. Because the setter also takes a mode, the
        /// value read for one mode says nothing about another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType GetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// The mode comes first and the type second, pairing with GetErrorType (52) through the
        /// same mode argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void SetErrorType([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType);
        
        /// <summary>
        /// The property and its accessors share DispId 54. The value goes to and from the COM
        /// object on every access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType AlarmType { [System.Runtime.InteropServices.DispIdAttribute(54)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(54)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// GetTrace and SetTrace take their own ETraceFormat argument, so a caller can pass a
        /// format that differs from this property's value. The declarations shown here do not tie
        /// the two together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat { [System.Runtime.InteropServices.DispIdAttribute(55)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(55)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// DispId 59 is declared ahead of 57 and 56. Late-bound calls select members by these
        /// identifiers, not by the order in which they are declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats();
        
        /// <summary>
        /// Returns trace text for the format passed in, converted from a BSTR. A null BSTR arrives
        /// as a null string, so callers should check before using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTrace([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat);
        
        /// <summary>
        /// The format comes first and the text second, with the text sent as a BSTR. Neither length
        /// nor content is checked on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern void SetTrace([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strExpectedTrace);
        
        /// <summary>
        /// DispId 58 for get and set; the bool is read from and written to the COM object directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern bool TraceStatus { [System.Runtime.InteropServices.DispIdAttribute(58)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(58)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
    }
    
    /// <summary>
    /// ComImport declaration for the HOP injection receive object, with its own CLSID and a source
    /// list that ends in IHopInjectionRxEvents. Beyond the shared 1 to 5, it holds expected-trace
    /// settings, a path signal label and two bool monitoring switches, and it declares no error or
    /// alarm generation members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F95526E-9805-46D6-B4E7-578D1343A0CD")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Proto" +
        "col.SonetSdh.Instrument8100.Interop.IHopInjectionRxEvents\0\0")]
    public class ComHopInjectionRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComHopInjectionRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHopInjectionRxEvents_Event
    {
        /// <summary>
        /// Subscribing goes through IBaseObjectEvents_Event here as well, attached to this receive
        /// object.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Shared DispId 1; returns this object's EObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is marshaled as a BSTR; ids are interpreted only by the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// VARIANT result as object; check the boxed type before converting it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// DispId 4 maximum, marshaled like the minimum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Member list returned as an interface wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returns the same ComPathSignalLabelList type that the injection class returns under
        /// DispId 28, but here under DispId 25. Late-bound code must use each class's own
        /// identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels();
        
        /// <summary>
        /// ExpectedTraceFormat shares DispId 26 across its get and set. GetExpectedTrace and
        /// SetExpectedTrace still take their own format argument, independent of this value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat ExpectedTraceFormat { [System.Runtime.InteropServices.DispIdAttribute(26)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(26)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// DispId 32 is declared between 26 and 27 and is the highest identifier in this class.
        /// Late-bound calls select it by the identifier, not by its position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats();
        
        /// <summary>
        /// Returns expected trace text for the format passed in, converted from a BSTR; a null BSTR
        /// comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetExpectedTrace([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat);
        
        /// <summary>
        /// The format comes first, then strExpectedTrace as a BSTR. The string goes to the object
        /// unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void SetExpectedTrace([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strExpectedTrace);
        
        /// <summary>
        /// bool under DispId 29 for both accessors; each read or write crosses into the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern bool TimMonitoringStatus { [System.Runtime.InteropServices.DispIdAttribute(29)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(29)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Same name and type as the injection class's PathSignalLabel, but DispId 30 here instead
        /// of 29. The two identifiers are not interchangeable between the classes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel { [System.Runtime.InteropServices.DispIdAttribute(30)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(30)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// DispId 31 for get and set; like TimMonitoringStatus, its state lives only in the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern bool PlmMonitoringStatus { [System.Runtime.InteropServices.DispIdAttribute(31)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(31)
        ]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
    }
}
#pragma warning restore 1591
