/*
 * Declares the managed COM views of an instrument's RFC 2544 throughput objects and of its remote
 * loopback, capability, descriptor and third-party status objects. The views cover statistics,
 * test configuration, test-wide and per-member threshold settings, and threshold crossing results.
 * All eleven interfaces are ComImport and dual, so callers can bind early through the vtable,
 * where slot order follows declaration order, or late through IDispatch, where only the DispId
 * numbers count. The eight object interfaces open with the same six members at DispIds 1 to 6
 * before their own. The three list interfaces share one shape: a Count, a default Item indexer and
 * an enumerator bridged from IEnumVARIANT.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// Read-only view of one throughput statistic: after the six shared members it adds four
    /// ComRFC2544ThroughputResult getters and an int frame size. Since the interface is dual,
    /// moving a member changes its vtable slot for early-bound callers while its DispId stays the
    /// same, so any new member belongs at the end.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("14198FE5-BB82-44AF-AB35-42ED27922D6E"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544ThroughputStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseObject {
        
        /// <summary>
        /// Reports the EObjectState of the whole object, where GetMemberState asks about a single
        /// member by its id string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId crosses as an in-only BSTR, so a null C# string reaches the server as a null
        /// BSTR rather than an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// MarshalAs Struct on an object return means a VARIANT: the boxed CLR type the caller gets
        /// depends on the variant type the server fills in, so inspect the result before casting
        /// rather than assuming double or int.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Same VARIANT return as GetMemberMinValue; the two bounds come from separate calls and
        /// are unwrapped separately.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// MarshalAs Interface hands the list back as a plain interface pointer, which the runtime
        /// wraps as ComMemberList without going through IDispatch.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The copy comes back as an IDispatch pointer typed only as object; casting it to a COM
        /// interface makes the runtime call QueryInterface on the new object, and a failed cast
        /// throws InvalidCastException.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        /// <summary>
        /// The four result getters at DispIds 7 to 10 share one type. Each read is its own call
        /// across the COM boundary, so reading all four is not one snapshot as far as this
        /// interface goes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        ComRFC2544ThroughputResult Maximum { get; }

        [System.Runtime.InteropServices.DispId(8)]
        ComRFC2544ThroughputResult Minimum { get; }

        [System.Runtime.InteropServices.DispId(9)]
        ComRFC2544ThroughputResult Current { get; }

        [System.Runtime.InteropServices.DispId(10)]
        ComRFC2544ThroughputResult Average { get; }

        /// <summary>
        /// Only a getter is declared, so this interface gives no way to change the frame size. It
        /// holds the last vtable slot here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        int FrameSize { get; }
    }
    
    /// <summary>
    /// Writable test settings: four get/set properties plus an accuracy pair at DispIds 51 and 52.
    /// Accuracy is read back as a ComBandwidthRate interface but written as two scalars, an
    /// EBandwidthRate and a double, so a round trip uses a different shape in each direction.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("4CAF0518-271D-4E87-BD5F-8307FD0B642B"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544ThroughputTestConfiguration : Ralsanex.Protocol.Instrument.Interop.IBaseConfiguration {
        
        /// <summary>
        /// The six shared members are restated here so that they fill this interface's own first
        /// vtable slots. Leaving them out would shift every later member into their slots for
        /// early-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetAccuracy();
        
        /// <summary>
        /// Both parameters are in-only value types, so nothing is written back to the caller. A
        /// failing HRESULT from the server surfaces as a managed exception rather than a return
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void SetAccuracy([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EBandwidthRate rateType, [System.Runtime.InteropServices.InAttribute()] double accuracyValue);
        /// <summary>
        /// Each get/set property becomes a get_ and a put_ accessor that share one DispId, here 7.
        /// Because these properties are declared after the DispId 51 and 52 methods, their accessor
        /// slots follow those methods in the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        int TrialCount { get; set; }

        [System.Runtime.InteropServices.DispId(8)]
        int ValidationCount { get; set; }

        [System.Runtime.InteropServices.DispId(9)]
        int AcceptableErrorCount { get; set; }

        [System.Runtime.InteropServices.DispId(10)]
        double Duration { get; set; }
    }
    
    /// <summary>
    /// Read-only timing and validation values added after the six shared members. It derives from
    /// IRFC2544TestStatistic rather than IBaseObject, yet it still restates the shared members so
    /// that they come first in its own slot order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("D7E60969-D910-4444-8DED-979867B54DAF"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544ThroughputTestStatistic : Ralsanex.Protocol.Instrument.Interop.IRFC2544TestStatistic {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        /// <summary>
        /// With no MarshalAs given, this object getter uses the default VARIANT marshaling, so the
        /// boxed type depends on what the server stores in the variant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        object StartTime { get; }

        /// <summary>
        /// A plain int, unlike StartTime, so it needs no unboxing. The declaration states no unit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int ElapsedTime { get; }

        /// <summary>
        /// The last slot of this interface, read-only like the two getters before it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        int CurrentValidation { get; }
    }
    
    /// <summary>
    /// Test-wide threshold settings, selected by enum values rather than member-name strings: a
    /// global setter, a per-flow setter, a getter by result type, a no-argument copy step and two
    /// list getters. The DispIds run 32, 31, 28, 29, 34, 30 in declaration order, so slot order and
    /// dispatch ids do not line up: early-bound calls follow the written order and late-bound calls
    /// follow the numbers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("DD274EA9-786E-4579-9C66-A162245C0418"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544ThroughputTestThresholdInjection : Ralsanex.Protocol.Instrument.Interop.IBaseObject {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        
        /// <summary>
        /// Returned as an interface pointer typed ComRFC2544UnitTypeList rather than as an array,
        /// so its contents are read through further COM calls.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        Ralsanex.Protocol.Instrument.Interop.ComRFC2544UnitTypeList GetAvailableRFC2544UnitType();
        
        /// <summary>
        /// DispId 31 is declared after DispId 32. Swapping these two declarations would swap their
        /// vtable slots for early-bound callers while late-bound calls stayed the same.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        Ralsanex.Protocol.Instrument.Interop.ComRFC2544LayerTypeList GetAvailableRFC2544LayerType();
        
        /// <summary>
        /// Takes no parameters and returns nothing, so its effect shows only when the thresholds or
        /// properties are read afterward.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void CopyFromResult();
        
        /// <summary>
        /// Picks thresholds by ERFC2544ResultType instead of by member name. Both arguments are
        /// in-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void SetAllThresholdToValue([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, [System.Runtime.InteropServices.InAttribute()] double Rate);
        
        /// <summary>
        /// flowNumber is a short and marshals as a 16-bit signed integer, so a larger number must
        /// be cast and will wrap. For example, unchecked (short)40000 becomes 40000 - 65536 =
        /// -25536.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void SetAllThresholdToValueOfFlow([System.Runtime.InteropServices.InAttribute()] short flowNumber, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, [System.Runtime.InteropServices.InAttribute()] double Rate);
        
        /// <summary>
        /// Declared last but dispatched as DispId 30. It takes only the result type, with no flow
        /// number, so it reads back the test-wide value and has no per-flow counterpart here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        double GetAllThresholdToValue([System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType);
        /// <summary>
        /// The four get/set properties take DispIds 7 to 10 but sit after the DispId 28 to 34
        /// methods, so their accessor slots come last.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        ERFC2544ResultType ResultType { get; set; }

        /// <summary>
        /// Unit and ResultUnit share the ERFC2544ThroughputUnit type, so the compiler will not
        /// catch one being assigned where the other was meant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        ERFC2544ThroughputUnit Unit { get; set; }

        [System.Runtime.InteropServices.DispId(9)]
        ERFC2544ThroughputUnit ResultUnit { get; set; }

        [System.Runtime.InteropServices.DispId(10)]
        ERFC2544Layer Layer { get; set; }
    }
    
    /// <summary>
    /// Per-member thresholds addressed by memberName strings: value and unit each have a getter and
    /// a setter at DispIds 25 to 28. Changing both takes two separate calls, so between them the
    /// object holds the new value with the old unit, or the reverse.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("0F50B21C-608B-4D21-BF98-58621496566F"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544ThroughputThresholdInjection : Ralsanex.Protocol.Instrument.Interop.IBaseThresholdInjection {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        
        /// <summary>
        /// The threshold comes back as a bare double. Its unit is not part of this result and has
        /// to be read with GetThresholdUnit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        double GetThresholdValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// memberName is an in-only BSTR and value an in-only double. A name the server does not
        /// accept comes back as a failing HRESULT, which the runtime raises as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void SetThresholdValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] double value);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// The unit is passed as an EThresholdUnit by value. It is a separate call from
        /// SetThresholdValue, and the two may be made in either order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void SetThresholdUnit([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName, [System.Runtime.InteropServices.InAttribute()] Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
    }
    
    /// <summary>
    /// Per-member crossing results: a single query at DispId 25 returns an ECrossingIndication for
    /// a memberName string, added after the six shared members. The member name uses the same
    /// string form as the threshold injection interface above.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("64FC3FEE-326F-43A8-A534-16E84D6748A4"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544ThroughputThresholdStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseThresholdStatistic {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberName);
    }
    
    /// <summary>
    /// Collection shape: derives from IEnumerable so foreach works on the runtime wrapper, with
    /// Count at DispId 1 and the default Item at DispId 0 returning an int for each index.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("2ADB8585-289D-4A6C-8E81-7CE7811839CA"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRFC2544UnitTypeList : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler turns the
        /// server's IEnumVARIANT into an IEnumerator, and new hides IEnumerable.GetEnumerator so
        /// that this declaration, with its marshaler, is the one placed in the vtable.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, V" +
            "ersion=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Declared before the indexer, which puts Count in the earlier slot of the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, so late-bound callers reach this getter as the object's
        /// default member. Index is an in-only int, and its valid range, including whether it
        /// starts at 0 or 1, is set by the server.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            // The accessor repeats DispId 0 so the generated get_Item method itself carries the
            // default-member id.
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Same collection shape as IRFC2544UnitTypeList, with Count before the indexer and an int per
    /// item, under its own GUID. Code written against IEnumerable can walk either list the same
    /// way.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("D85DADF6-8905-4EE0-B30B-13A8346409F2"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRemoteCapabilityList : System.Collections.IEnumerable {
        
        /// <summary>
        /// Bridged through the same custom marshaler at DISPID_NEWENUM as the list above, so
        /// foreach yields boxed values from the server's variants.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, V" +
            "ersion=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Loopback control: two commands at DispIds 51 and 52, each taking an address string, plus one
    /// read-only bool at DispId 7. The commands return nothing, and RemoteLoopbackStatus is the
    /// only state this interface exposes afterward.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("105CA716-DB14-44F2-A7FA-D24B92F1336E"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRemoteLoopbackConfig : Ralsanex.Protocol.Instrument.Interop.IBaseConfiguration {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        
        /// <summary>
        /// remoteIpAddress goes across as an in-only BSTR. Nothing in this declaration parses or
        /// checks it, so any format check happens on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void LoopUp([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string remoteIpAddress);
        
        /// <summary>
        /// Same signature as LoopUp at the next DispId. The two differ only in dispatch id and
        /// vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void LoopDown([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string remoteIpAddress);
        /// <summary>
        /// In a COM interface a bool marshals as VARIANT_BOOL by default, so the server's -1 and 0
        /// arrive here as true and false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool RemoteLoopbackStatus { get; }
    }
    
    /// <summary>
    /// Collection whose items come back as object rather than int, so the element type is unknown
    /// at compile time and callers must check it before casting.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("28665284-B43B-47DF-8A5F-CE1852D3D3D5"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRscRemoteDescriptorList : System.Collections.IEnumerable {
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, V" +
            "ersion=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Here the indexer is declared before Count, the reverse of the two int lists above. The
        /// DispIds are the same, so late-bound use matches, but the early-bound slots differ, so
        /// these must not be reordered to make the lists look alike.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        /// <summary>
        /// Count stays at DispId 1 even though it holds the second slot here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }
    
    /// <summary>
    /// Derives from IBaseStatistic and adds a single read-only bool at DispId 7 after the six
    /// shared members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute(), System.Runtime.InteropServices.GuidAttribute("A32A3AA1-24EE-4C40-9F49-3EE97B0372A1"), System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRscThirdPartyStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseStatistic {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object GetMemberMinValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object GetMemberMaxValue([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object GetClone();
        /// <summary>
        /// Marshals as VARIANT_BOOL like RemoteLoopbackStatus. Being get-only, it takes a single
        /// accessor slot at the end of the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool ThirdPartyConnectionStatus { get; }
    }
}
