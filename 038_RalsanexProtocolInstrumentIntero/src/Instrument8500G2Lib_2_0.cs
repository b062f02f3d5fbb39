/*
 * Declares more COM interop interfaces for the instrument library: cable-test configuration,
 * whole-cable and per-pair statistics, threshold injection and threshold statistics, plus several
 * enumerable value lists and a delegate for the console command event. The object interfaces begin
 * with the shared calls at DispIds 1–6 and then add their own methods and properties, which the
 * CLR forwards to the COM object. The threshold interfaces pick a threshold by a member-name
 * string instead of giving one property per threshold. Each list exposes a COM enumerator at
 * DISPID_NEWENUM, Count at DispId 1 and a default Item indexer at DispId 0, so callers can use
 * foreach or index access.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
#pragma warning disable CS0108

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using System.Collections;
    
    
    /// <summary>
    /// The list is enumerable with foreach, and its items are plain int values.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4160)))]
    [Guid("420C04C8-62D8-439E-BF9D-F403FC57BACC")]
    public interface IClockModeList : IEnumerable
    {
        
        /// <summary>
        /// The custom marshaler turns the COM IEnumVARIANT into a managed IEnumerator, and new
        /// hides IEnumerable.GetEnumerator so foreach binds to this one.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMar" +
            "shaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
            "f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DISPID_VALUE makes Item the default member; Count and Item together give indexed access
        /// without the enumerator.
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
    /// This dual interface (TypeLibType 4160) follows the vtable layout of its declarations.
    /// WiringStandard is declared after all methods, so its get and set accessors take the last
    /// slots, and moving any member would break vtable calls.
    /// </summary>
    [ComImport()]
    [Guid("77F8EBD2-6050-41C1-A7BC-412F4F00DFE4")]
    [TypeLibType(((short)(4160)))]
    public interface ICableTestConfiguration : Ralsanex.Protocol.Instrument.Interop.IBaseConfiguration
    {
        /// <summary>
        /// The six calls at DispIds 1–6 repeat the common object calls in the same order and with
        /// the same DispIds as the other object interfaces; the order matters for the vtable and
        /// the DispIds for late binding.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result is a VARIANT, so its managed type depends on the member asked for and must be
        /// checked or cast by the caller.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The list comes back through an interface pointer wrapped as
        /// ComCableTestWiringStandardList.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComCableTestWiringStandardList GetAvailableWiringStandardList();
        
        /// <summary>
        /// No DispId 51 exists here; DispIds need not be contiguous, only match the type library.
        /// Any failure of the reset surfaces as a COMException.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetConfiguration();
        /// <summary>
        /// The property is read and written as an EWiringStandardsTypes value, marshalled as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        EWiringStandardsTypes WiringStandard { get; set; }
    }
    
    /// <summary>
    /// Cable-wide results are read-only: every member after the six common calls is a property with
    /// only a getter.
    /// </summary>
    [ComImport()]
    [Guid("1B336D11-A946-4EC5-9DBF-2C5223D41073")]
    [TypeLibType(((short)(4160)))]
    public interface ICableTestStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseStatistic
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// The three worst-pair results are EPairId values that identify a pair rather than carry a
        /// measurement.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        EPairId WorstWireMapPair { get; }

        [System.Runtime.InteropServices.DispId(8)]
        EPairId WorstPropDelayPair { get; }

        [System.Runtime.InteropServices.DispId(9)]
        EPairId WorstLengthPair { get; }

        /// <summary>
        /// SkewDelay is a raw int; SkewDelayPair and SkewDelayVerdict, below, give the pair it
        /// belongs to and an ECrossingIndication verdict.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        int SkewDelay { get; }

        [System.Runtime.InteropServices.DispId(11)]
        EPairId SkewDelayPair { get; }

        [System.Runtime.InteropServices.DispId(12)]
        ECrossingIndication SkewDelayVerdict { get; }
    }
    
    /// <summary>
    /// Per-pair results are read-only properties after the six common calls.
    /// </summary>
    [ComImport()]
    [Guid("085B9521-1971-4707-9ABA-A82EF9F7921D")]
    [TypeLibType(((short)(4160)))]
    public interface ICableTestPairStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseStatistic
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// The wire-map result is an EWireMapResults value marshalled as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        EWireMapResults WireMapValue { get; }

        [System.Runtime.InteropServices.DispId(8)]
        int PropagationDelay { get; }

        /// <summary>
        /// Length and DistanceToFault return ComLength objects rather than plain numbers, so the
        /// caller reads the value and whatever else it holds from that wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        ComLength Length { get; }

        [System.Runtime.InteropServices.DispId(10)]
        ComLength DistanceToFault { get; }
    }
    
    /// <summary>
    /// Thresholds are addressed by name through four methods, not by one property per threshold.
    /// </summary>
    [Guid("489388FB-E3FD-4FBA-8F21-6977CBF11D92")]
    [ComImport()]
    [TypeLibType(((short)(4160)))]
    public interface ICableTestThresholdInjection : Ralsanex.Protocol.Instrument.Interop.IBaseThresholdInjection
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The member name goes over as a BSTR. Value and unit are read and written by separate
        /// calls, so changing both takes two calls, each of which can fail on its own with a
        /// COMException.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetThresholdValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetThresholdValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberName, [In()] double value);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([In()] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// The unit is passed as an EThresholdUnit value for the threshold named in the same call.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetThresholdUnit([In()] [MarshalAs(UnmanagedType.BStr)] string memberName, [In()] Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegate out of what COM sees. Its signature copies
    /// IConsoleEvents.ConsoleCmd, BSTR marshalling included, so a handler of this type fits that
    /// callback.
    /// </summary>
    [ComVisible(false)]
    public delegate void IConsoleEvents_ConsoleCmdEventHandler([In()] [MarshalAs(UnmanagedType.BStr)] string command);
    
    /// <summary>
    /// This list is enumerable like the others, but its items are doubles.
    /// </summary>
    [ComImport()]
    [Guid("55ABD859-7567-4A21-9BB0-CF75041D5333")]
    [TypeLibType(((short)(4160)))]
    public interface IConfigurableLaserWavelengthList : IEnumerable
    {
        
        /// <summary>
        /// The enumerator is obtained at DISPID_NEWENUM and adapted to IEnumerator by the custom
        /// marshaler.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMar" +
            "shaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
            "f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Unlike the other lists in these declarations, Item returns double rather than int.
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
    /// The threshold statistics add one lookup by member name on top of the six common calls.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("990D89A5-09C8-4F38-8DCE-FA2753CCA4A2")]
    [ComImport()]
    public interface ICableTestPairThresholdStatistic : Ralsanex.Protocol.Instrument.Interop.IBaseThresholdStatistic
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The crossing indication for a threshold is fetched by the same member-name scheme used
        /// by the threshold injection interface, and comes back as an ECrossingIndication.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.ECrossingIndication GetThresholdCrossingIndication([In()] [MarshalAs(UnmanagedType.BStr)] string memberName);
    }
    
    /// <summary>
    /// The wiring-standard list is enumerable, with int items.
    /// </summary>
    [Guid("5806582C-938A-4895-B32F-9BE1A5C0F41C")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ICableTestWiringStandardList : IEnumerable
    {
        
        /// <summary>
        /// DISPID_NEWENUM plus the custom marshaler let foreach walk the COM collection.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMar" +
            "shaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
            "f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Item at DISPID_VALUE is the default member, with Count giving its number of items.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

#pragma warning restore CS0108
}
