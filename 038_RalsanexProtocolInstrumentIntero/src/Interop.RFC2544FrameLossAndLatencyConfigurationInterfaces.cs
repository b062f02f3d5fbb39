/*
 * Declares managed views of COM objects that configure and report RFC 2544 frame loss and latency
 * tests. None of these interfaces holds managed code: each call goes through a runtime callable
 * wrapper to the COM object, with strings marshalled as BSTR, loosely typed values as VARIANT and
 * object results as interface pointers. Every interface except the two read-only lists repeats the
 * same six common members first. Those members let a caller read object and member state, read
 * member bounds, list members and clone. The two lists, of step rates and frame sizes, offer a
 * count, an indexer and a COM enumerator so that foreach works on them.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Frame loss settings object. The six common members are declared again, in this exact order,
    /// because a ComImport interface builds its vtable only from its own declarations, not from
    /// IBaseConfiguration. Moving or removing one shifts every later slot, and calls then reach the
    /// wrong native method. Only the maximum rate pair at the end is specific to this type.
    /// </summary>
    [ComImport, Guid("EE1D9831-DD9F-410B-8CDA-B92FEFECB664"), TypeLibType(0x1040)]
    public interface IRFC2544FrameLossConfiguration : IBaseConfiguration
    {
        /// <summary>
        /// Reports the state of the whole object; GetMemberState below gives the same kind of
        /// answer for a single member.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        /// <summary>
        /// The id crosses as a BSTR, and the set of accepted ids is decided by the COM object, not
        /// by this declaration.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. The value arrives boxed, with
        /// its CLR type set by the VARIANT type the COM side fills in; a VT_R8, for example,
        /// arrives as double. Unbox to that exact type.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Same VARIANT marshalling as the minimum. Reading both bounds lets a caller check a value
        /// before writing it, rather than catching a failure afterwards.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// ComMemberList.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone comes back as a bare IDispatch object. Casting it to the interface you need
        /// triggers QueryInterface, and the cast throws InvalidCastException if the clone does not
        /// support that interface.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// Reading returns a ComBandwidthRate object. Writing goes through SetMaximumRate with a
        /// separate rate type and value, not with such an object.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComBandwidthRate GetMaximumRate();
        /// <summary>
        /// rateType tells the COM side how to read maxRate. Any range check happens there; a
        /// rejected value comes back as a failing HRESULT, which the runtime raises as a
        /// COMException.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMaximumRate([In] EBandwidthRate rateType, [In] double maxRate);
    }

    /// <summary>
    /// Statistic object that adds nothing to IBaseObject. It still declares the six common members
    /// so that its vtable matches the native layout.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("91202BD4-9E05-436C-89C0-8E67AA173EFD")]
    public interface IRFC2544FrameLossStatistic : IBaseObject
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        /// <summary>
        /// As with the other clones, cast the IDispatch result to the wanted interface before use.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
    }

    /// <summary>
    /// Steps of a frame loss run, reachable by integer index, with per-step notification switches
    /// and a step count.
    /// </summary>
    [ComImport, Guid("460C9F2D-2917-46A1-8D5C-2262CDC3D8FB"), TypeLibType(0x1040)]
    public interface IRFC2544FrameLossStatisticList : IBaseObject
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// stepIdx is a plain int whose base and accepted range are set by the COM side; StepCount
        /// gives how many steps exist. An index the object rejects surfaces as a COMException.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComRFC2544FrameLossStatisticElem GetStep([In] int stepIdx);
        /// <summary>
        /// Registration is per step index. Pair each call with UnregisterStepNotif using the same
        /// index.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RegisterStepNotif([In] int stepIdx);
        /// <summary>
        /// Takes the same index that was passed to RegisterStepNotif.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UnregisterStepNotif([In] int stepIdx);
        /// <summary>
        /// Its DispId is 7, yet it is declared after the 0x1b to 0x1d methods. In a dual interface
        /// the vtable slot follows declaration order, while the DispId only serves late-bound
        /// IDispatch callers. Neither may be changed alone.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int StepCount { get; }
    }

    /// <summary>
    /// Read-only list of step rates as doubles, exposed both as a COM collection and as an
    /// IEnumerable.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("B434DC67-F928-4F83-B741-DA7E7A2719BE")]
    public interface IRFC2544FrameLossStepRatesList : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM id for a new enumerator. The custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, so foreach yields each rate as a boxed
        /// double.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Number of entries reachable through the indexer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// IndexerName Item with DispId 0 makes this the default member, so late-bound callers can
        /// index the object directly while C# calls get_Item. Whether Index starts at zero or one
        /// is decided by the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        double this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    /// <summary>
    /// Per-test settings: trial count, duration and granularity, each readable and writable. Every
    /// setter crosses into COM and can raise a COMException if the object refuses the value.
    /// </summary>
    [ComImport, Guid("07C02420-B770-45BB-8530-50E2D1F59C01"), TypeLibType(0x1040)]
    public interface IRFC2544FrameLossTestConfiguration : IBaseConfiguration
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// A 32-bit count. Its limits can be read at run time through GetMemberMinValue and
        /// GetMemberMaxValue with the matching member id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int TrialCount { get; set; }

        /// <summary>
        /// A double whose unit this declaration does not state. Check bounds through the common min
        /// and max members before writing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        double Duration { get; set; }

        /// <summary>
        /// Double-valued, like Duration. Both are plain properties, so each assignment is a
        /// separate COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        double Granularity { get; set; }
    }

    /// <summary>
    /// Running-test statistic built on IRFC2544TestStatistic. It adds start time, elapsed time, the
    /// current step and the step rates for one flow direction.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("B64C0A5D-60BC-4EFF-9C81-323516136329")]
    public interface IRFC2544FrameLossTestStatistic : IRFC2544TestStatistic
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// Returns the rate list for the chosen direction; each element reads back as a double
        /// through the list's indexer or enumerator.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComRFC2544FrameLossStepRatesList GetAvailableStepRates([In] ERFC2544FlowDirection flowDirection);
        /// <summary>
        /// An untyped property is marshalled as a VARIANT, so the boxed CLR type follows the COM
        /// side; a VT_DATE, for example, arrives as DateTime.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        object StartTime { get; }

        /// <summary>
        /// A 32-bit integer whose unit is not stated here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int ElapsedTime { get; }
        /// <summary>
        /// Read-only; it reports the step the COM object is on and cannot be used to select one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        int CurrentStep { get; }
    }

    /// <summary>
    /// Threshold setup for a frame loss test. Step and ResultType are plain settable properties,
    /// and the methods read or set thresholds in bulk by result type, for all flows or for one.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("F5A75593-6BAA-44A1-84B2-F955D33B7421")]
    public interface IRFC2544FrameLossTestThresholdInjection : IBaseObject
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// Takes no arguments, so what it copies, and from where, is decided entirely inside the
        /// COM object.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyFromResult();
        /// <summary>
        /// Applies one Rate to every threshold of the given result type; GetAllThresholdToValue
        /// reads such a value back.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAllThresholdToValue([In] ERFC2544ResultType theResultType, [In] double Rate);
        /// <summary>
        /// flowNumber is a 16-bit short, so flow numbers above 32767 cannot be passed. This method
        /// has DispId 0x1e but sits before the 0x1d getter, and its vtable slot comes from that
        /// position.
        /// </summary>
        [DispId(0x1e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAllThresholdToValueOfFlow([In] short flowNumber, [In] ERFC2544ResultType theResultType, [In] double Rate);
        /// <summary>
        /// Returns a single double for the result type, the same kind of value that
        /// SetAllThresholdToValue writes.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetAllThresholdToValue([In] ERFC2544ResultType theResultType);
        /// <summary>
        /// 32-bit integer, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int Step { get; set; }

        /// <summary>
        /// Uses the same ERFC2544ResultType enum that the bulk methods take as a parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        ERFC2544ResultType ResultType { get; set; }
    }

    /// <summary>
    /// Threshold injection addressed per member name. Each member has a value and a unit, read and
    /// written independently, so setting the value leaves the unit as it was.
    /// </summary>
    [ComImport, Guid("AF908801-0E7A-4167-BA7F-AB970D0E8E91"), TypeLibType(0x1040)]
    public interface IRFC2544FrameLossThresholdInjection : IBaseThresholdInjection
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// memberName crosses as a BSTR; an unknown name is handled by the COM side, and a failure
        /// comes back as a COMException.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// Writes only the value. Pair it with SetThresholdUnit when the unit must change as well.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        /// <summary>
        /// Returns the unit currently attached to the named member's threshold.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// Sets the unit that the named member's threshold value is read in.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }

    /// <summary>
    /// Threshold statistic that adds a per-member crossing indication on top of the common members.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("250B64CA-71D4-4C73-B1C1-A3D25C36B94B")]
    public interface IRFC2544FrameLossThresholdStatistic : IBaseThresholdStatistic
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The order of attributes on a member has no effect; only the order of member declarations
        /// shapes the vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// Returns an ECrossingIndication for the member named by the BSTR argument.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
    }

    /// <summary>
    /// Read-only list of frame sizes as ints. It has the same enumerator and default indexer layout
    /// as the step rate list, but each element is an int.
    /// </summary>
    [ComImport, Guid("AEC3E67F-3B25-4C9F-B8BB-03B49BAB7342"), TypeLibType(0x1040)]
    public interface IRFC2544FrameSizeDistributionList : IEnumerable
    {
        /// <summary>
        /// Again DispId -4 with the enumerator marshaler, so foreach over this list yields boxed
        /// ints.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Default member, DispId 0, named Item; returns an int, unlike the step rate list's
        /// double.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    /// <summary>
    /// Latency settings object with the same members, DispIds and order as the frame loss
    /// configuration, but a distinct GUID. Casting between the two queries the underlying object,
    /// and succeeds only if that object implements both interfaces.
    /// </summary>
    [ComImport, Guid("7AFC3E74-0452-492C-B6EB-AAC909CD8BB1"), TypeLibType(0x1040)]
    public interface IRFC2544LatencyConfiguration : IBaseConfiguration
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// Same shape as the frame loss maximum rate: the result is wrapped as ComBandwidthRate.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComBandwidthRate GetMaximumRate();
        /// <summary>
        /// rateType chooses how maxRate is read. A value the COM side rejects raises a
        /// COMException.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMaximumRate([In] EBandwidthRate rateType, [In] double maxRate);
    }
}
