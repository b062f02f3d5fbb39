/*
 * Declares the COM contracts through which .NET code reads and sets IP header settings on
 * instrument objects: addresses, TTL, type-of-service parts, DSCP and ECN values, and DHCP state.
 * A caller holding an IIpOverhead, IIpv4Overhead or IIpTrafficClassOverhead can query a member's
 * state and limits by a member-id string. It can ask a GetAvailable* method for a read-only list,
 * walk that list with foreach or with Count and Item, and write a chosen value to the matching
 * property. Nothing is stored on the .NET side; each call goes through the runtime-callable
 * wrapper to the COM object. Member order and DispId values together form the binary contract.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IID that a cast from the runtime-callable wrapper passes to QueryInterface; it must stay
    /// identical to the type library's value, or casts to this interface throw
    /// InvalidCastException.
    /// </summary>
    [Guid("B2543242-344E-413F-A67F-E90187D19754")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpOverhead : IBaseObject
    {
        /// <summary>
        /// InternalCall with no body means the runtime forwards the call to the COM object; the
        /// returned integer is read as an EObjectState even if that enum does not define it.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is marshaled in only, as a BSTR for the duration of the call, so nothing the
        /// callee does to it reaches the .NET string.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, and the boxed .NET type
        /// follows its variant type; for example VT_I4 arrives as a boxed Int32 and VT_BSTR as a
        /// string, so check the type before casting.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        /// <summary>
        /// Takes the same member-id string as the minimum query and returns a VARIANT under the
        /// same conversion rules.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        /// <summary>
        /// Returned as an interface pointer wrapped in a runtime-callable wrapper that keeps a COM
        /// reference until it is finalized or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Comes back as a bare IDispatch wrapped as object; casting it to a specific interface
        /// triggers a QueryInterface on the returned object.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// DispIds do not need to be contiguous: late-bound callers use 29, while early-bound
        /// callers use position. This is the seventh declared member, so it sits at zero-based
        /// vtable slot 13, after three IUnknown and four IDispatch slots.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpOverheadDsEcnList GetAvailableDsEcns();
        /// <summary>
        /// A get/set property takes two vtable slots, getter first. Both accessors share DispId 31,
        /// and IDispatch tells them apart by property-get versus property-put; without MarshalAs,
        /// bool crosses as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        bool DifferentiatedServicesStatus { get; set; }

        /// <summary>
        /// The enum crosses as its underlying integer, so a code the COM side returns that
        /// EIpOverheadDscpCodePoint does not name still comes back as that number without an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        EIpOverheadDscpCodePoint DsDscpCodePoint { get; set; }

        /// <summary>
        /// Plain 32-bit integer with no range check on the .NET side; whatever int is assigned
        /// reaches the COM setter, which alone decides whether to accept it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        int DsDscpCodePointUser { get; set; }

        /// <summary>
        /// Same enum rule as DsDscpCodePoint: any integer the object returns is kept as-is in an
        /// EIpOverheadEcn.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        EIpOverheadEcn DsEcn { get; set; }
    }
    
    /// <summary>
    /// Read-only list: elements can be counted, read by position or enumerated, and no member adds
    /// or removes entries.
    /// </summary>
    [Guid("8A93808B-109A-44FF-AF13-01397E03A18F")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpOverheadDsDscpCodePointList : IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The object returns an IEnumVARIANT, which
        /// EnumeratorToEnumVariantMarshaler wraps as an IEnumerator, and `new` hides
        /// IEnumerable.GetEnumerator so this declaration owns the first slot after IDispatch.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Declared after GetEnumerator, so in this interface its getter takes zero-based slot 8
        /// and the Item getter slot 9.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so late-bound callers can write list(i)
        /// without naming Item; in this list each element arrives as a plain int.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            // The accessor repeats DispId 0 so the getter itself carries the default-member id in
            // the type information.
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Same shape as the DSCP list (GetEnumerator, Count, int-valued Item) but with its own IID, so
    /// a wrapper obtained as one list cannot be cast to the other unless the object answers that
    /// QueryInterface.
    /// </summary>
    [Guid("9AE9A603-5278-4E70-950F-FCFB963B2AB1")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpOverheadDsEcnList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Default member returning int; callers index it directly, and late-bound code may omit
        /// the name Item.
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
    /// Derives from IBaseObject directly rather than from IIpOverhead, so moving between the two
    /// needs a runtime cast that queries the COM object. This interface declares only queries and
    /// no settable properties.
    /// </summary>
    [Guid("176BFFA4-0CC2-40F5-801E-0C55F59273EF")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverhead : IBaseObject
    {
        /// <summary>
        /// Repeated here for the same reason as in IIpOverhead: only declared members get vtable
        /// slots.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// DispIds 38 to 43 are declared before 29 and 30, so vtable order and DispId order differ
        /// here; reordering to sort by id would move every early-bound call to the wrong slot.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadTosPrecedenceList GetAvailableTosPrecedences();
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadTosDelayList GetAvailableTosDelays();
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadTosThroughputList GetAvailableTosThroughputs();
        
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadTosReliabilityList GetAvailableTosReliabilities();
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadTosMonetaryCostList GetAvailableTosMonetaryCosts();
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadTosReservedBitList GetAvailableTosReservedBits();
        
        /// <summary>
        /// Same DispId 29 as in IIpOverhead but a different slot: as the thirteenth declared member
        /// it sits at zero-based slot 19 (7 plus 12), against slot 13 there.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpTrafficClassOverheadDsEcnList GetAvailableDsEcns();
    }
    
    /// <summary>
    /// Unlike the int-valued list on IIpOverhead, this list's Item returns object, so each element
    /// is a VARIANT converted to a boxed value.
    /// </summary>
    [Guid("4C89B978-EBEB-4BCE-886D-A4CA4BCBB6DE")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadDsDscpCodePointList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Unboxing must match the arrived type exactly: a VT_I4 item unboxes with (int)list[i],
        /// while (short)list[i] throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Object-valued list with the same member order as the other traffic-class lists:
    /// GetEnumerator at slot 7, Count at 8, Item at 9.
    /// </summary>
    [Guid("10B04319-DAF4-41C7-B44B-B446CECD90FF")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadDsEcnList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Returns a VARIANT-backed object; test its type before unboxing, as with the DSCP list
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Same layout as the other traffic-class lists; its separate IID means it can only be reached
    /// by a cast the object accepts.
    /// </summary>
    [Guid("947C808B-DA6A-4025-B1A4-77FE4FE63C46")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadTosDelayList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Object-valued default member, reachable late-bound through DispId 0 without the name
        /// Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Same contract again: foreach through DISPID_NEWENUM, Count at DispId 1, object Item at
    /// DispId 0.
    /// </summary>
    [Guid("EF111015-2ED1-4F5E-91A3-CB0C52B7770D")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadTosMonetaryCostList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Object-valued list of the same shape as the other traffic-class lists.
    /// </summary>
    [Guid("4AD3844A-B77F-49C7-AA43-90615FF5CD3A")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadTosPrecedenceList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Each element is a VARIANT converted to a boxed value; an unbox to a different numeric
        /// type throws.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Same layout and marshaling as the other traffic-class lists.
    /// </summary>
    [Guid("4CE32EBA-4756-4F6E-9F1D-BFA949D498A1")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadTosReliabilityList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Same layout and marshaling as the other traffic-class lists; keep GetEnumerator, Count and
    /// Item in this order.
    /// </summary>
    [Guid("65F6C5F2-008A-4F1A-BBB8-B24C2A9D6873")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadTosReservedBitList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Object-valued list with GetEnumerator, Count and Item in the same order as its siblings.
    /// </summary>
    [Guid("868B647C-034A-4460-AEE6-BBE54FB116B0")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpTrafficClassOverheadTosThroughputList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    
    /// <summary>
    /// Int-valued list: Item returns a plain int, so no unboxing is needed when reading by
    /// position.
    /// </summary>
    [Guid("9CFA0AD3-A87A-4332-B2E6-C0FFEE122160")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpVersionList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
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
    /// Here Item is declared before Count, so the indexer getter takes slot 8 and Count slot 9, the
    /// reverse of the other lists; keep this order, because vtable callers depend on it.
    /// </summary>
    [Guid("E8BC8020-C363-4296-BDB5-90CC0AEA5D74")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4AddressList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Object-valued default member; each element is a VARIANT-converted boxed value whose type
        /// the caller checks before use.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        /// <summary>
        /// Getter at DispId 1; by position it follows the Item getter in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }
    
    /// <summary>
    /// Extends IIpOverhead and redeclares, with `new`, the eight methods at DispIds 1 to 6, 29 and
    /// 30 in the same order, so their slots match the base layout before the IPv4-specific members
    /// are appended.
    /// </summary>
    [Guid("4BBE1D9C-54BD-4746-89E3-81810938D07D")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4Overhead : IIpOverhead
    {
        /// <summary>
        /// `new` hides the inherited declaration; C# calls made through an IIpv4Overhead reference
        /// bind to this interface's own slot.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        
        /// <summary>
        /// Returns the same list interfaces as IIpOverhead, so code handling those lists works
        /// unchanged for IPv4 objects.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComIpOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComIpOverheadDsEcnList GetAvailableDsEcns();
        
        /// <summary>
        /// The IPv4 type-of-service lists use DispIds 63 to 68, separate from the traffic-class ids
        /// 38 to 43, so late-bound name lookups resolve per interface.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4OverheadTosPrecedenceList GetAvailableTosPrecedences();
        
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4OverheadTosDelayList GetAvailableTosDelays();
        
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4OverheadTosThroughputList GetAvailableTosThroughputs();
        
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4OverheadTosReliabilityList GetAvailableTosReliabilities();
        
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4OverheadTosMonetaryCostList GetAvailableTosMonetaryCosts();
        
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4OverheadTosReservedBitList GetAvailableTosReservedBits();
        /// <summary>
        /// Addresses cross as BSTR strings; no parsing or validation happens on the .NET side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        string SourceAddress { get; set; }

        [System.Runtime.InteropServices.DispId(70)]
        string DestinationAddress { get; set; }

        /// <summary>
        /// Like the addresses, the mask is a string passed through unchanged to the COM setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        string SubnetMask { get; set; }

        /// <summary>
        /// bool crosses as VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        bool GatewayStatus { get; set; }

        [System.Runtime.InteropServices.DispId(73)]
        string GatewayAddress { get; set; }

        /// <summary>
        /// Plain int with no range check here; any 32-bit value reaches the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        int Ttl { get; set; }

        /// <summary>
        /// An int, not an enum, so any 32-bit value can be assigned and read back without
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        int TosDs { get; set; }

        /// <summary>
        /// Enum-typed; an integer the object returns that the enum does not define is kept as that
        /// number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        EIpv4OverheadTosPrecedence TosPrecedence { get; set; }

        [System.Runtime.InteropServices.DispId(77)]
        EIpv4OverheadTosDelay TosDelay { get; set; }

        [System.Runtime.InteropServices.DispId(78)]
        EIpv4OverheadTosThroughput TosThroughput { get; set; }

        [System.Runtime.InteropServices.DispId(79)]
        EIpv4OverheadTosReliability TosReliability { get; set; }

        [System.Runtime.InteropServices.DispId(80)]
        EIpv4OverheadTosMonetaryCost TosMonetaryCost { get; set; }

        [System.Runtime.InteropServices.DispId(81)]
        EIpv4OverheadTosReservedBit TosReservedBit { get; set; }

        /// <summary>
        /// Read/write flag, marshaled as VARIANT_BOOL like GatewayStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        bool DHCPStatus { get; set; }

        /// <summary>
        /// Getter only, so one vtable slot, and C# rejects assignment at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        string DHCPServerIpAddress { get; }

        /// <summary>
        /// Returned as a VARIANT; the boxed type follows whatever variant type the object supplies,
        /// so check it before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        object DHCPLeaseTimeStart { get; }

        /// <summary>
        /// Read-only VARIANT like DHCPLeaseTimeStart, converted by the same rules.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        object DHCPLeaseTimeEnd { get; }
    }
    
    /// <summary>
    /// Int-valued list: Item yields plain integers, unlike the object-valued traffic-class lists.
    /// </summary>
    [Guid("88CAF6CD-62FA-4B0A-A49C-829F2E21ED5B")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4OverheadTosDelayList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Default member at DispId 0 returning int; GetEnumerator sits at slot 7, Count at 8 and
        /// this getter at 9.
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
    /// Int-valued list of the same shape as the other IPv4 type-of-service lists.
    /// </summary>
    [Guid("6A4C90CB-D10A-4CB6-8982-EF262B46D3BA")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4OverheadTosMonetaryCostList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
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
    /// Int-valued list; keep GetEnumerator, Count and Item in this order for vtable callers.
    /// </summary>
    [Guid("285E3E44-E330-42AB-BC6E-2C4FFA003F58")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4OverheadTosPrecedenceList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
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
    /// Same int-valued layout as the other IPv4 type-of-service lists.
    /// </summary>
    [Guid("7D5069DC-AD45-40C6-9D77-76B1ACF313FA")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4OverheadTosReliabilityList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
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
    /// Same int-valued layout; only the IID distinguishes it.
    /// </summary>
    [Guid("1E2219E4-D2D6-4B8D-8A45-21B983B9CB28")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4OverheadTosReservedBitList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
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
    /// Int-valued list of the same shape; elements read by position need no unboxing.
    /// </summary>
    [Guid("4B3ACD46-68C3-49A3-9A77-C8880C9F9145")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IIpv4OverheadTosThroughputList : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Default member at DispId 0; late-bound callers can write list(i), and early-bound calls
        /// use slot 9.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
}
