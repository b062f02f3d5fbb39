namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Wrapper class for the coclass Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLopInjectionClass
    /// </summary>
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.ILopInjectionEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("0F3841CC-0151-4814-8011-7839BDFC3E5D")]
    public class ComLopInjectionClass : ILopInjection, ComLopInjection, IBaseObjectEvents_Event, ILopInjectionEvents_Event
    {
        /// <summary>
        /// Adding or removing a handler is handled by the runtime. It connects to the event
        /// interfaces named in ComSourceInterfacesAttribute above, which are separated by a null
        /// character and ended by two. A handler only receives callbacks if the event interface it
        /// belongs to is in that list.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// InternalCall on an extern member of a ComImport class means the runtime dispatches the
        /// call to the COM object. A failing result from the object reaches the caller as an
        /// exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// The member identifier is passed one way as a COM BSTR. Any identifier list returned by
        /// GetAvailableMembers comes from the object itself.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The return is marshaled as a VARIANT, so the caller receives a boxed value. Its runtime
        /// type depends on what the COM object stores for that member, and the same holds for
        /// GetMemberMaxValue.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The returned interface pointer is wrapped as a managed object. Its lifetime follows the
        /// usual COM reference rules, not this wrapper's.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Has no parameters. Any setting that shapes the manual error, such as
        /// AmountOfManualErrors or the error type for the matching mode, must be set before calling
        /// this.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern void SendManualError();

        /// <summary>
        /// Each bool property maps its get and set to one dispatch identifier. Reading it returns
        /// the COM object's current value, not a cached managed copy.
        /// </summary>
        [DispIdAttribute(26)]
        public virtual extern bool AlarmGenerationStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        [DispIdAttribute(27)]
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        [DispIdAttribute(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The count is a 32-bit int with no range check on this side. Any limits are enforced, if
        /// at all, by the COM object.
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern int AmountOfManualErrors
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The rate is a double passed straight through. Its units and valid range are not stated
        /// here, so check them against GetMemberMinValue and GetMemberMaxValue for this member.
        /// </summary>
        [DispIdAttribute(30)]
        public virtual extern double AutomatedErrorRate
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();

        /// <summary>
        /// The list returned depends on the generation mode passed in. Take the values for
        /// SetErrorType from the list for that same mode.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

        /// <summary>
        /// Error type is stored per generation mode, so reading one mode says nothing about the
        /// setting for another.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(52)]
        public virtual extern ELopErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);

        /// <summary>
        /// Sets the error type for the given mode only. Settings for other modes are left as they
        /// are.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(53)]
        public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ELopErrorType errorType);

        [DispIdAttribute(54)]
        public virtual extern ELopAlarmType AlarmType
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The declaration order below does not follow dispatch order. GetAvailableTraceFormats
        /// uses 59 while GetTrace uses 56, and the object identifies each member by its
        /// DispIdAttribute, not by its position.
        /// </summary>
        [DispIdAttribute(55)]
        public virtual extern ETraceFormat TraceFormat
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Lists the formats the object accepts in TraceFormat, GetTrace and SetTrace.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(59)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTraceFormatList GetAvailableTraceFormats();

        /// <summary>
        /// The format is a parameter here, separate from the TraceFormat property. The result is a
        /// BSTR converted to a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(56)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTrace([In] ETraceFormat TraceFormat);

        /// <summary>
        /// The trace text is marshaled one way as a BSTR for the format given. Whether the text
        /// must fit that format is decided by the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(57)]
        public virtual extern void SetTrace([In] ETraceFormat TraceFormat, [In] [MarshalAs(UnmanagedType.BStr)] string strTrace);

        /// <summary>
        /// Sits on its own dispatch identifier, apart from the trace text and format, so it can be
        /// read or changed without touching the trace content.
        /// </summary>
        [DispIdAttribute(58)]
        public virtual extern bool TraceStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
    }
    
    /// <summary>
    /// Wrapper class for the coclass Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLopInjectionRxClass
    /// </summary>
    [ComImportAttribute()]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.ILopInjectionRxEvents\0\0")]
    [GuidAttribute("72E07D05-355C-44C9-947C-2D097E347E8D")]
    public class ComLopInjectionRxClass : ILopInjectionRx, ComLopInjectionRx, IBaseObjectEvents_Event, ILopInjectionRxEvents_Event
    {
        /// <summary>
        /// Works the same way as the injection class's event, but this class's second source
        /// interface is the receive event interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// These are the values accepted by the PathSignalLabel property below.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPathSignalLabelList GetAvailablePathSignalLabels();

        /// <summary>
        /// Receive-side counterpart of a trace format. The format is also passed explicitly to
        /// GetExpectedTrace and SetExpectedTrace, and the property value is not used implicitly.
        /// </summary>
        [DispIdAttribute(26)]
        public virtual extern ETraceFormat ExpectedTraceFormat
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTraceFormatList GetAvailableTraceFormats();

        /// <summary>
        /// Dispatch identifiers are again out of declaration order here. GetAvailableTraceFormats
        /// is 32 while this method is 27.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetExpectedTrace([In] ETraceFormat ExpectedTraceFormat);

        /// <summary>
        /// Stores the expected trace for the given format. The enable flag is the separate
        /// TimMonitoringStatus property.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        public virtual extern void SetExpectedTrace([In] ETraceFormat ExpectedTraceFormat, [In] [MarshalAs(UnmanagedType.BStr)] string expectedTrace);

        /// <summary>
        /// Bool switch mapped to dispatch identifier 29. Reads and writes go straight to the COM
        /// object.
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern bool TimMonitoringStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Uses the same enum as the transmit-side overhead injector. Values should come from
        /// GetAvailablePathSignalLabels.
        /// </summary>
        [DispIdAttribute(30)]
        public virtual extern EVtSignalLabelSdh PathSignalLabel
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        [DispIdAttribute(31)]
        public virtual extern bool PlmMonitoringStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
    }
    
    /// <summary>
    /// Wrapper class for the coclass Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLopStatisticRxClass
    /// </summary>
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.ILopStatisticRxEvents\0\0")]
    [GuidAttribute("DCDDADA1-1314-4ABF-A63D-160C9D08B2D1")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComLopStatisticRxClass : ILopStatisticRx, ComLopStatisticRx, IBaseObjectEvents_Event, ILopStatisticRxEvents_Event
    {
        /// <summary>
        /// The statistics object can report changes through NotifyUpdate instead of being polled.
        /// Its second event interface is the statistics one.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Returns an alarm object for one alarm type, wrapped from a COM interface pointer.
        /// Repeated calls each return what the COM object hands back.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] ELopAlarmType AlarmType);

        /// <summary>
        /// Keyed by the same error type enum used by the injection class's GetErrorType and
        /// SetErrorType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] ELopErrorType errorType);

        /// <summary>
        /// Read-only: only a getter is declared, so a trace format cannot be set through this
        /// class.
        /// </summary>
        [DispIdAttribute(27)]
        public virtual extern ETraceFormat TraceFormat
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The received trace is returned as a BSTR converted to a string. It is read-only, and
        /// TraceValidityStatus tells whether the object considers it valid.
        /// </summary>
        [DispIdAttribute(28)]
        public virtual extern string Trace
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only flag reported by the COM object for the received trace.
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern bool TraceValidityStatus
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only received path signal label. It uses the same enum as the label settable on the
        /// receive-settings and overhead-injection classes.
        /// </summary>
        [DispIdAttribute(30)]
        public virtual extern EVtSignalLabelSdh PathSignalLabel
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Wrapper class for the coclass Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComLowOrderOhInjectionClass
    /// </summary>
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Prot" +
        "ocol.SonetSdh.Instrument8100.Interop.ILowOrderOhInjectionEvents\0\0")]
    [GuidAttribute("AFD52D23-7189-4936-B0AF-5B3B984B98B3")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComLowOrderOhInjectionClass : ILowOrderOhInjection, ComLowOrderOhInjection, IBaseObjectEvents_Event, ILowOrderOhInjectionEvents_Event
    {
        /// <summary>
        /// Follows the same event wiring as the other classes, using the overhead-injection event
        /// interface as the second source.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Returns the selected overhead byte as an int. The enum picks the byte, and the object
        /// supplies the value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern int GetOhByte([In] ELowOrderOhByte ohByte);

        /// <summary>
        /// The value is passed as a 32-bit int without any narrowing to a byte on the managed side,
        /// so out-of-range values are left for the COM object to reject or handle.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        public virtual extern void SetOhByte([In] ELowOrderOhByte ohByte, [In] int ohByteValue);

        /// <summary>
        /// Resets the object's overhead bytes to its defaults. Values set earlier through SetOhByte
        /// are replaced.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        public virtual extern void RestoreDefaultOhBytes();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPathSignalLabelList GetAvailablePathSignalLabels();

        /// <summary>
        /// Writable label on the injection side. Valid values are listed by
        /// GetAvailablePathSignalLabels, and it uses the same enum as the receive-side label.
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern EVtSignalLabelSdh PathSignalLabel
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
