/*
 * Declares the COM-imported dual interfaces through which managed code drives the instrument's
 * low-order path functions: sending alarms, errors, traces and path signal labels, setting
 * receive-side expectations and monitoring switches, reading receive statistics, and getting or
 * setting low-order Oh bytes. The CLR builds runtime-callable wrappers from these declarations, so
 * no member has a managed body and every call goes to the COM server. Most interfaces open with
 * the same five member-query methods at DispIds 1 to 5, which report object and member state,
 * value limits and the member list, before their own members. The collection interfaces expose an
 * indexer, a Count and a COM enumerator that works with foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface, so it can be called through IDispatch by DispId or directly through its
    /// vtable. Vtable slots follow the declaration order below, not the DispId values, so
    /// inserting, removing or reordering members shifts every later slot and sends calls to the
    /// wrong server method.
    /// </summary>
    [ComImport, Guid("617BD7B7-2B21-4A2D-B1EC-61FC41CFF229"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILopInjection : IBaseInjection
    {
        /// <summary>
        /// A ComImport interface gets vtable slots only for members it declares itself, so the
        /// shared query members are redeclared here at the start, in the server's slot order,
        /// instead of relying on C# inheritance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        /// <summary>
        /// The member id is marshalled as a BSTR, and the state comes back as an EObjectState
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The limit is returned as a VARIANT unpacked into object, so the boxed type depends on
        /// the member being queried; check the runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        void SendManualError();
        /// <summary>
        /// A property's get and set share one DispId. Through IDispatch they are told apart by the
        /// propget or propput invoke flag; through the vtable they take two consecutive slots in
        /// the order written.
        /// </summary>
        [DispId(0x1a)]
        bool AlarmGenerationStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] set; }
        [DispId(0x1b)]
        bool AutomatedErrorGenerationStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] set; }
        [DispId(0x1c)]
        bool AutomatedErrorContinuousModeStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] set; }
        [DispId(0x1d)]
        int AmountOfManualErrors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] set; }
        /// <summary>
        /// 30 is 0x1e, so the DispIds 0x19 to 0x1e form an unbroken run even though this one is
        /// written in decimal.
        /// </summary>
        [DispId(30)]
        double AutomatedErrorRate { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] set; }
        /// <summary>
        /// 50 is 0x32 and starts a second DispId block that runs to 0x3b.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        /// <summary>
        /// The error type is read and written with an EErrorGenerationMode argument, so the caller
        /// names the generation mode on every get and set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        ELopErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ELopErrorType errorType);
        /// <summary>
        /// Holds an ELopAlarmType; GetAvailableAlarmTypes returns the list of alarm types the
        /// server reports.
        /// </summary>
        [DispId(0x36)]
        ELopAlarmType AlarmType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] set; }
        [DispId(0x37)]
        ETraceFormat TraceFormat { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] set; }
        /// <summary>
        /// DispId 0x3b sits between 0x37 and 0x38 because its position here matches its vtable
        /// slot; the DispIds do not dictate declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTraceFormatList GetAvailableTraceFormats();
        /// <summary>
        /// The format argument selects which trace representation is read, and the BSTR result is
        /// converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTrace([In] ETraceFormat TraceFormat);
        /// <summary>
        /// Both the format and the trace text travel as input-only arguments; the text is
        /// marshalled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        void SetTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strTrace);
        [DispId(0x3a)]
        bool TraceStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] set; }
    }

    /// <summary>
    /// Receive-side settings for a low-order path: expected trace, expected path signal label and
    /// the Tim and Plm monitoring switches. It derives from IBaseObject rather than IBaseInjection.
    /// </summary>
    [ComImport, Guid("CAE3B071-19E0-4E8C-BE8D-B17E32346FA5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILopInjectionRx : IBaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComPathSignalLabelList GetAvailablePathSignalLabels();
        [DispId(0x1a)]
        ETraceFormat ExpectedTraceFormat { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] set; }
        /// <summary>
        /// Declared between DispIds 0x1a and 0x1b to keep its vtable slot; its DispId 0x20 only
        /// matters for IDispatch calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComTraceFormatList GetAvailableTraceFormats();
        /// <summary>
        /// Returns the expected trace for the given format as a BSTR. The parameter shares its name
        /// with the ExpectedTraceFormat property, but only the passed value is used for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExpectedTrace([In] ETraceFormat ExpectedTraceFormat);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        void SetExpectedTrace([In] ETraceFormat ExpectedTraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string expectedTrace);
        [DispId(0x1d)]
        bool TimMonitoringStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] set; }
        [DispId(30)]
        EVtSignalLabelSdh PathSignalLabel { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] set; }
        [DispId(0x1f)]
        bool PlmMonitoringStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] set; }
    }

    /// <summary>
    /// Read-only receive results. Every property has only a getter, so each takes one vtable slot,
    /// and adding a setter would shift the slots after it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("DC9ACD28-F4F7-4516-A3BF-FA6008AFB49D")]
    public interface ILopStatisticRx : IBaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        /// <summary>
        /// Looks up a single alarm by its ELopAlarmType and returns it as a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] ELopAlarmType AlarmType);
        /// <summary>
        /// GetError does the same for a single error, keyed by ELopErrorType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([In] ELopErrorType errorType);
        [DispId(0x1b)]
        ETraceFormat TraceFormat { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; }
        /// <summary>
        /// The received trace is returned as a BSTR; TraceFormat and TraceValidityStatus are
        /// separate reads and are not fetched together with it.
        /// </summary>
        [DispId(0x1c)]
        string Trace { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1d)]
        bool TraceValidityStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; }
        [DispId(30)]
        EVtSignalLabelSdh PathSignalLabel { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
    }

    /// <summary>
    /// Gets and sets individual low-order Oh bytes and the path signal label for injection.
    /// </summary>
    [ComImport, Guid("94571BBA-8AF8-4CDC-A963-78D56E2DCB3B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ILowOrderOhInjection : IBaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        /// <summary>
        /// Oh byte values travel as 32-bit ints in both directions, and the interface itself puts
        /// no byte-range limit on them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        int GetOhByte([In] ELowOrderOhByte ohByte);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        void SetOhByte([In] ELowOrderOhByte ohByte, [In] int ohByteValue);
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void RestoreDefaultOhBytes();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComPathSignalLabelList GetAvailablePathSignalLabels();
        /// <summary>
        /// Here the set accessor lists [param: In] after its other attributes; attribute order has
        /// no effect on marshalling.
        /// </summary>
        [DispId(0x1d)]
        EVtSignalLabelSdh PathSignalLabel { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In] set; }
    }

    /// <summary>
    /// Receive-side counterpart that reads Oh bytes only: it has GetOhByte with no setter.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("339BE5CE-45C5-4BCD-9721-566EA949FA5A")]
    public interface ILowOrderOhStatisticRx : IBaseObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        int GetOhByte([In] ELowOrderOhByte ohByte);
    }

    /// <summary>
    /// A string collection exposed to managed code as IEnumerable, so foreach works over it.
    /// </summary>
    [ComImport, Guid("5624786A-0CAB-4D1E-B804-4A091D9D7790"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IMemberList : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the server's IEnumVARIANT as an
        /// IEnumerator, and it is loaded by its assembly-qualified name, so that assembly must be
        /// resolvable at runtime. The new modifier hides IEnumerable.GetEnumerator so this
        /// marshalled version is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers; each item comes back as a BSTR.
        /// </summary>
        [DispId(0)]
        string this[[In] int index] { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Count sits at DispId 1, next to the default indexer at DispId 0.
        /// </summary>
        [DispId(1)]
        int Count { get; }
    }

    /// <summary>
    /// Read-only identity data for one module. It has no base interface and none of the
    /// member-query methods.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("60095D3B-25F1-41CC-AAB7-2C2A33FFB820")]
    public interface IModuleDescription
    {
        [DispId(1)]
        string ModuleShortName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string Revision { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string SerialNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Returned as a VARIANT unpacked into object, so the interface does not fix the value's
        /// runtime type; check it before casting.
        /// </summary>
        [DispId(4)]
        object CalibrationDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)] get; }
    }

    /// <summary>
    /// Same enumeration pattern as IMemberList, but the items are COM objects rather than strings.
    /// </summary>
    [ComImport, Guid("88FFC1C5-9CC5-4745-BD56-34E7A39C8281"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IModuleDescriptionList : System.Collections.IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Items come back as IDispatch pointers wrapped in object. Casting an item to a ComImport
        /// interface makes the runtime call QueryInterface for that interface's GUID and throws
        /// InvalidCastException if the object does not support it.
        /// </summary>
        [DispId(0)]
        object this[[In] int index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
