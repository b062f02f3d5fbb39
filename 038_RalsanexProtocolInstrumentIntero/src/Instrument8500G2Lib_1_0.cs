/*
 * Declares managed views of COM interfaces for an instrument library, so .NET code can drive its
 * console, burst-injection and value-list objects through runtime-generated COM calls. Each
 * interface carries ComImport and a Guid, so the CLR never implements it: it casts a COM object to
 * it by asking for that interface ID, and each MethodImpl-marked method is InternalCall with
 * Runtime code, so its body is only a marshalling stub. The object interfaces open with the same
 * six calls at DispIds 1–6 (object state, member state, min and max value, member list, clone)
 * before their own members. The list interfaces pair a COM enumerator with Count and a default
 * indexer. CS0108 is silenced because members such as GetEnumerator hide a base member of the same
 * name.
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
    /// TypeLibType 4160 sets the Dual and Dispatchable flags, so callers may bind through the
    /// vtable or through IDispatch. For vtable calls the slot order is the declaration order, so
    /// members here must not be reordered, inserted or removed unless the COM side changes the same
    /// way.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4160)))]
    [Guid("0026E0AC-4CEE-45D5-ABEA-2E1E8C27B1FC")]
    public interface IConsole : Ralsanex.Protocol.Instrument.Interop.IBaseObject
    {
        /// <summary>
        /// Each DispId must equal the one in the COM type library, because late-bound callers
        /// invoke by DispId rather than by name.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// The member ID goes over as a BSTR, and the EObjectState returned concerns that one
        /// member rather than the whole object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT comes back, so the managed type
        /// of the result depends on what the COM side stores and the caller must check or cast it;
        /// GetMemberMaxValue below returns the same way.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In()] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The interface pointer returned is wrapped as ComMemberList; if the COM call fails, the
        /// failing HRESULT surfaces as a COMException, as with every method here.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The copy comes back as an IDispatch pointer typed only as object, so the caller casts it
        /// to the interface it needs, which makes the runtime query the new object for that
        /// interface.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The text is sent as a BSTR, and eol, a bool on a COM interface method, is marshalled as
        /// a VARIANT_BOOL by default.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendConsoleMessage([In()] [MarshalAs(UnmanagedType.BStr)] string consoleOutputString, [In()] bool eol);
    }
    
    /// <summary>
    /// InterfaceType 2 makes this a pure IDispatch interface and TypeLibType 4096 sets only the
    /// Dispatchable flag, so calls go through IDispatch.Invoke by DispId, and only the DispId, not
    /// the declaration order, has to match the COM side.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(((short)(2)))]
    [Guid("281796C3-13F4-4DCC-AD37-65A688E53749")]
    public interface IConsoleEvents
    {
        /// <summary>
        /// IConsoleEvents_ConsoleCmdEventHandler has the same parameter list as this method, so a
        /// handler of that delegate type can receive the command string.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConsoleCmd([In()] [MarshalAs(UnmanagedType.BStr)] string command);
    }
    
    /// <summary>
    /// Extending IEnumerable lets foreach run over the COM collection; the items are plain int
    /// values.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4160)))]
    [Guid("7875AB5A-CECB-482E-88CD-0691EA72B8E0")]
    public interface IBurstInjectionUnitList : IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT the COM side
        /// returns as a managed IEnumerator, and new hides IEnumerable.GetEnumerator so that
        /// foreach uses this COM-backed version.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMar" +
            "shaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
            "f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Count, with the indexer below, allows an index-based loop as an alternative to the
        /// enumerator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, so the indexer is the collection's default member, and
        /// IndexerName keeps its name as Item for COM and for other .NET languages.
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
    /// This list has the same layout as IBurstInjectionUnitList: enumerator at DISPID_NEWENUM,
    /// Count at 1 and an int-valued default Item at 0.
    /// </summary>
    [ComImport()]
    [TypeLibType(((short)(4160)))]
    [Guid("8FFDC368-295B-4445-93B8-B439D417C288")]
    public interface IBurstInjectionModeList : IEnumerable
    {
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMar" +
            "shaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
            "f7f11d50a3a")]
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
    /// Adds alarm and error burst settings that mirror each other on top of the six common calls.
    /// For each kind there are lists of available modes and units, a duration and a period, each
    /// with a getter and a setter, and mode and status properties.
    /// </summary>
    [ComImport()]
    [Guid("709B85D4-29B1-44FC-9D4B-2945DF521BE2")]
    [TypeLibType(((short)(4160)))]
    public interface IBurstInjection : Ralsanex.Protocol.Instrument.Interop.IBaseInjection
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
        /// Takes no arguments and returns nothing, so success or failure shows only through the
        /// HRESULT, which becomes a COMException on failure.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendManualError();
        
        /// <summary>
        /// The available alarm modes and units come back as COM list wrappers; the error side has
        /// its own pair at DispIds 58 and 59.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComBurstInjectionModeList GetAvailableAlarmBurstModes();
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComBurstInjectionUnitList GetAvailableAlarmBurstUnits();
        
        /// <summary>
        /// Reading returns an IBurst object, while the matching setter takes the unit and the
        /// number as two arguments of one call, so the unit and the value are always written
        /// together.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.IBurst GetAlarmBurstDuration();
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAlarmBurstDuration([In()] Ralsanex.Protocol.Instrument.Interop.EBurstInjectionUnit alarmBurstUnit, [In()] double alarmBurstDuration);
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.IBurst GetAlarmBurstPeriod();
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAlarmBurstPeriod([In()] Ralsanex.Protocol.Instrument.Interop.EBurstInjectionUnit alarmBurstUnit, [In()] double alarmBurstPeriod);
        
        /// <summary>
        /// These are the error-side counterparts of the alarm members above, at DispIds 58–64, with
        /// the same signatures.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComBurstInjectionModeList GetAvailableErrorBurstModes();
        
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.ComBurstInjectionUnitList GetAvailableErrorBurstUnits();
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.IBurst GetErrorBurstDuration();
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetErrorBurstDuration([In()] Ralsanex.Protocol.Instrument.Interop.EBurstInjectionUnit errorBurstUnit, [In()] double errorBurstDuration);
        
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Ralsanex.Protocol.Instrument.Interop.IBurst GetErrorBurstPeriod();
        
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetErrorBurstPeriod([In()] Ralsanex.Protocol.Instrument.Interop.EBurstInjectionUnit errorBurstUnit, [In()] double errorBurstPeriod);
        /// <summary>
        /// The properties come after every method, so on the dual interface their get and set
        /// accessors take the vtable slots after SetErrorBurstPeriod, in declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        EBurstInjectionMode AlarmBurstMode { get; set; }

        /// <summary>
        /// As a bool on a COM interface, the status travels as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        bool AlarmBurstStatus { get; set; }

        [System.Runtime.InteropServices.DispId(67)]
        EBurstInjectionMode ErrorBurstMode { get; set; }

        [System.Runtime.InteropServices.DispId(68)]
        bool ErrorBurstStatus { get; set; }
    }

#pragma warning restore CS0108
}
