/*
 * Declares the managed view of a COM type library for a test instrument. It holds enumerations of
 * test-tree node kinds and port topology, a dual base-object interface for reading state and
 * member limits, IDispatch event interfaces with matching delegates, and read-only integer
 * collections. None of these types has a managed body. Every method is InternalCall on a ComImport
 * interface, so the runtime forwards each call to the unmanaged object, by vtable slot or, for the
 * event interfaces, by DispId through IDispatch. The Guids, DispIds and member order are what bind
 * each declaration to the unmanaged side.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System ;
    using System.Runtime.CompilerServices ;
    using System.Runtime.InteropServices ;

    #region Interop interface definitions.

    ///<summary>
    /// This public enumerator list the possible test nodes (in the sense of a test
    ///setup) that can be created in the tree structure of a test setup.
    /// </summary>
    [
        Guid("0D59B6B1-3519-4A41-B7FF-EE8604B23B37")
    ]
    public enum ETestTreeNodeType
    {
        /// <summary>
        /// Every member has an explicit number, and the source order does not follow the numbers,
        /// so a member's value comes only from its own initializer. Moving lines is harmless, but
        /// changing a number alters the meaning of any value exchanged with the COM object. A
        /// default or zeroed ETestTreeNodeType is this member, since its value is 0.
        /// </summary>
        TestTreeNodeTypeInstrument8100                  =  0,
        TestTreeNodeTypeTest                            =  1,
        TestTreeNodeTypeBantam1                         =  2,
        TestTreeNodeTypeBantam2                         =  3,
        TestTreeNodeTypeBnc1                            =  4,
        TestTreeNodeTypeBnc2                            =  5,
        TestTreeNodeTypeOptical                         =  6,
        TestTreeNodeTypeStm16                           =  7,
        TestTreeNodeTypeStm4                            =  8,
        TestTreeNodeTypeStm1                            =  9,
        TestTreeNodeTypeStm0                            = 10,
        TestTreeNodeTypeAu416c                          = 11,
        TestTreeNodeTypeAu48c                           = 12,
        TestTreeNodeTypeAu44c                           = 13,
        TestTreeNodeTypeAu43c                           = 14,
        TestTreeNodeTypeAu42c                           = 15,
        TestTreeNodeTypeAu4                             = 16,
        TestTreeNodeTypeAu3                             = 17,
        TestTreeNodeTypeHopBg                           = 18,
        TestTreeNodeTypeTug3                            = 19,
        TestTreeNodeTypeTu3                             = 20,
        TestTreeNodeTypeTu2                             = 21,
        TestTreeNodeTypeTu12                            = 22,
        TestTreeNodeTypeTu11                            = 23,
        TestTreeNodeTypeLopBg                           = 24,
        TestTreeNodeTypeE4                              = 25,
        TestTreeNodeTypeE3                              = 26,
        TestTreeNodeTypeE2                              = 27,
        TestTreeNodeTypeE1                              = 28,
        TestTreeNodeTypePdhBg                           = 29,
        TestTreeNodeTypeOc48                            = 30,
        TestTreeNodeTypeOc12                            = 31,
        TestTreeNodeTypeOc3                             = 32,
        TestTreeNodeTypeSts1SL                          = 33,
        TestTreeNodeTypeSts48c                          = 34,
        TestTreeNodeTypeSts24c                          = 35,
        TestTreeNodeTypeSts12c                          = 36,
        TestTreeNodeTypeSts9c                           = 37,
        TestTreeNodeTypeSts6c                           = 38,
        TestTreeNodeTypeSts3c                           = 39,
        TestTreeNodeTypeSts1Hop                         = 40,
        TestTreeNodeTypeVt6                             = 41,
        TestTreeNodeTypeVt2                             = 42,
        TestTreeNodeTypeVt15                            = 43,
        TestTreeNodeTypeDs3                             = 44,
        TestTreeNodeTypeDs1                             = 45,
        TestTreeNodeTypeBulkFilled                      = 46,
        /// <summary>
        /// Pattern takes 175 while the members around it are 46 and 47, which shows that a value
        /// must be read from its initializer and never inferred from position.
        /// </summary>
        TestTreeNodeTypePattern                         = 175,
        TestTreeNodeTypeExternalEthernet                = 47,
        TestTreeNodeTypeHopVcg                          = 48,
        TestTreeNodeTypeGfp                             = 49,
        /// <summary>
        /// GfpT is 166 although it sits between Gfp (49) and Au3v (50).
        /// </summary>
        TestTreeNodeTypeGfpT                            = 166,
        TestTreeNodeTypeAu3v                            = 50,
        TestTreeNodeTypeAu4v                            = 51,
        TestTreeNodeTypeSts1v                           = 52,
        TestTreeNodeTypeSts3v                           = 53,
        /// <summary>
        /// Sts1e (56) and Sts3e (57) are listed before Stm0e (54) and Stm1e (55), so numerically
        /// these four run 54 to 57 in a different order from the source.
        /// </summary>
        TestTreeNodeTypeSts1e                           = 56,
        TestTreeNodeTypeSts3e                           = 57,
        TestTreeNodeTypeStm0e                           = 54,
        TestTreeNodeTypeStm1e                           = 55,
        TestTreeNodeTypeInstrument                      = 58,
        TestTreeNodeTypeWis                             = 59,
        TestTreeNodeTypeFramedLayer1Ethernet            = 60,
        TestTreeNodeTypeFramedLayer2Ethernet            = 61,
        TestTreeNodeTypeUnframedEthernet                = 62,
        /// <summary>
        /// The four FibreChannel members take 90 to 93 but are listed before TrafficStream, which
        /// is 63.
        /// </summary>
        TestTreeNodeTypeFramedLayer1FibreChannel        = 90,
        TestTreeNodeTypeFramedLayer2FibreChannel        = 91,
        TestTreeNodeTypeUnframedFibreChannel            = 92,
        TestTreeNodeTypeNetworkFibreChannel             = 93,
        TestTreeNodeTypeTrafficStream                   = 63,
        TestTreeNodeTypeEthernetLanInterface            = 124,
        TestTreeNodeTypeEthernetWanInterface            = 125,
        TestTreeNodeTypeEthernetMultiLaneLanInterface   = 167,
        TestTreeNodeTypeFibreChannelInterface           = 126,
        TestTreeNodeTypeIpv4Analyzer                    = 127,
        TestTreeNodeTypeUdpAnalyzer                     = 128,
        TestTreeNodeTypeTcpAnalyzer                     = 129,
        TestTreeNodeTypeTrafficFilter                   = 130,
        TestTreeNodeTypeDataCapture                     = 131,
        TestTreeNodeTypeMacRxAnalyzer                   = 132,
        TestTreeNodeTypeMacTxAnalyzer                   = 143,
        TestTreeNodeTypeMplsRxAnalyzer                  = 133,
        TestTreeNodeTypeMplsTxAnalyzer                  = 144,
        TestTreeNodeTypeIptvAnalyzer                    = 134,
        TestTreeNodeTypeIgmp                            = 135,
        TestTreeNodeTypePing                            = 136,
        TestTreeNodeTypeTraceRoute                      = 137,
        TestTreeNodeTypeNetworkPresence                 = 138,
        TestTreeNodeTypeTrafficGenerator                = 139,
        TestTreeNodeTypeTcpThroughput                   = 140,
        TestTreeNodeTypeEniu                            = 141,
        TestTreeNodeTypeOam                             = 142,
        TestTreeNodeTypeInBandCommunication             = 145,
        TestTreeNodeTypeTrafficAnalyzer                 = 146,
        TestTreeNodeTypeStreamAnalyzer                  = 147,
        TestTreeNodeTypeQuickPing                       = 148,
        TestTreeNodeTypeStreamGenerator                 = 149,
        TestTreeNodeTypeMultiLaneOptic                  = 150,
        TestTreeNodeTypeOpticLane                       = 151,
        TestTreeNodeTypeMdio                            = 152,
        TestTreeNodeTypeUnframedXlaui                   = 153,
        TestTreeNodeTypeUnframedCaui                    = 154,
        TestTreeNodeTypeUnframedPcs                     = 155,
        TestTreeNodeTypeAuiLaneMappingController        = 156,
        TestTreeNodeTypeAuiLaneMapping                  = 157,
        TestTreeNodeTypeConnectorLaneController         = 158,
        TestTreeNodeTypeAuiLane                         = 159,
        TestTreeNodeTypePcsLaneController               = 160,
        TestTreeNodeTypePcsLane                         = 161,
        TestTreeNodeTypePatternController               = 162,
        TestTreeNodeTypePatternLane                     = 168,
        TestTreeNodeTypeCfp                             = 163,
        TestTreeNodeTypeOtlLaneController               = 169,
        TestTreeNodeTypeOtlLane                         = 170,
        /// <summary>
        /// LopVcg returns to 64 after members in the 160s and 170s, and the virtual-concatenation
        /// members that follow take 65 to 69.
        /// </summary>
        TestTreeNodeTypeLopVcg                          = 64,
        TestTreeNodeTypeTu3v                            = 65,
        TestTreeNodeTypeTu11v                           = 66,
        TestTreeNodeTypeTu12v                           = 67,
        TestTreeNodeTypeVt15v                           = 68,
        TestTreeNodeTypeVt2v                            = 69,
        /// <summary>
        /// Stm256 (96) comes before Stm64 (72) and Oc192 (71), so neither rate nor number orders
        /// this block.
        /// </summary>
        TestTreeNodeTypeStm256                          = 96,
        TestTreeNodeTypeStm64                           = 72,
        TestTreeNodeTypeOc192                           = 71,
        TestTreeNodeTypeOc768                           = 94,
        TestTreeNodeTypeAu432c                          = 75,
        TestTreeNodeTypeAu464c                          = 76,
        TestTreeNodeTypeAu4256c                         = 97,
        TestTreeNodeTypeSts96c                          = 73,
        TestTreeNodeTypeSts192c                         = 74,
        TestTreeNodeTypeSts768c                         = 95,
        TestTreeNodeTypeRj48c1                          = 77,
        TestTreeNodeTypeRj48c2                          = 78,
        TestTreeNodeTypeOtu4                            = 171,
        TestTreeNodeTypeOtu3                            = 82,
        TestTreeNodeTypeOtu2                            = 81,
        TestTreeNodeTypeOtu1                            = 80,
        TestTreeNodeTypeOdu4                            = 173,
        TestTreeNodeTypeOdu3                            = 85,
        TestTreeNodeTypeOdu2                            = 84,
        TestTreeNodeTypeOdu1                            = 83,
        TestTreeNodeTypeOduBg                           = 86,
        TestTreeNodeTypeOpu4                            = 174,
        TestTreeNodeTypeOpu3                            = 89,
        TestTreeNodeTypeOpu2                            = 88,
        TestTreeNodeTypeOpu1                            = 87,
        TestTreeNodeTypeOtu2e                           = 98,
        TestTreeNodeTypeOtu1e                           = 99,
        TestTreeNodeTypeOdu2e                           = 100,
        TestTreeNodeTypeOdu1e                           = 101,
        TestTreeNodeTypeOpu2e                           = 102,
        TestTreeNodeTypeOpu1e                           = 103,
        TestTreeNodeTypeEthernetOverOtn                 = 104,
        TestTreeNodeTypeEthernetOverOtnGfpT             = 121,
        TestTreeNodeTypeEthernetOverOtnFlex             = 165,
        TestTreeNodeTypeUnframedOc192Stm64              = 105,
        TestTreeNodeTypeUnframedOtu2                    = 106,
        TestTreeNodeTypeUnframedOtu1e                   = 107,
        TestTreeNodeTypeUnframedOtu2e                   = 108,
        TestTreeNodeTypeUnframedOtu1f                   = 109,
        TestTreeNodeTypeUnframedOtu2f                   = 110,
        TestTreeNodeTypeUnframedOc768Stm256             = 111,
        TestTreeNodeTypeUnframedOtu3                    = 112,
        TestTreeNodeTypeUnframedOtu4                    = 172,
        TestTreeNodeTypeOtu1f                           = 113,
        TestTreeNodeTypeOdu1f                           = 114,
        TestTreeNodeTypeOpu1f                           = 115,
        TestTreeNodeTypeOtu2f                           = 116,
        TestTreeNodeTypeOdu2f                           = 117,
        TestTreeNodeTypeOpu2f                           = 118,
        TestTreeNodeTypeOdu0                            = 119,
        TestTreeNodeTypeOpu0                            = 120,
        /// <summary>
        /// A member added after this one needs a comma on this line. Its number should be chosen by
        /// checking every initializer above, because the largest value in the list, 175, is on
        /// Pattern and not here.
        /// </summary>
        TestTreeNodeTypeOduFlex                         = 122
    }

    ///<summary>
    /// This public enumerator list the possible instrument module(s)
    ///configurations.
    /// </summary>
    [
        Guid("C5559865-8AA4-46EF-881E-D41AA097C1AD")
    ]
    public enum ETopology
    {
        /// <summary>
        /// With the values 0 and 1, a default or zero-initialized ETopology is TopologySinglePort.
        /// </summary>
        TopologySinglePort   = 0,  // Only one port will be configured as stand-alone,
                                   // ie no PC connection
        TopologyDualPorts    = 1   // Both port modules will be configured for
                                   // PC connection.
    }

    ///<summary>
    /// This public interface allows to typecast the new object.
    /// </summary>
    [
        ComImport,
        Guid("63DC7E6A-54DD-4E24-A6F4-09278B756987"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IBaseObject
    {
        /// <summary>
        /// With ComImport and InternalCall there is no managed body. The runtime-callable wrapper
        /// calls the unmanaged method in the vtable slot given by declaration order, and DispId 1
        /// is used when the object is reached late-bound through IDispatch. EObjectState crosses
        /// the boundary as its underlying integer.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetObjectState();

        /// <summary>
        /// The member identifier is marshaled in as a BSTR, and a null managed string arrives as a
        /// null BSTR. Any failing HRESULT the object returns is thrown by the wrapper as an
        /// exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        EObjectState GetMemberState ([In, MarshalAs(UnmanagedType.BStr)]
                                     string memberId);

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the boxed managed type
        /// follows the variant type: for example an int for VT_I4, a double for VT_R8 or a string
        /// for VT_BSTR. Callers must convert rather than assume one type.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue  ([In, MarshalAs(UnmanagedType.BStr)]
                                   string memberId);

        /// <summary>
        /// Marshaled like GetMemberMinValue but as a separate VARIANT. Nothing in these
        /// declarations ties the two boxed types together, so comparing a minimum with a maximum
        /// needs a conversion to a common type.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue  ([In, MarshalAs(UnmanagedType.BStr)]
                                   string memberId);

        /// <summary>
        /// The COM interface pointer is wrapped as IMemberList, whose items are BSTR strings, the
        /// same type as the memberId parameters above.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Interface)]
        IMemberList GetAvailableMembers();

        /// <summary>
        /// The result comes back as an IDispatch pointer typed only as object. Casting it to
        /// IBaseObject or a derived interface makes the wrapper call QueryInterface for that
        /// interface's Guid, and the cast throws InvalidCastException if the object does not
        /// support it.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
    }

    ///<summary>
    /// This interface allows to manage update events from a base object.
    /// </summary>
    [
        ComImport,
        Guid("579A8895-22D3-4169-A2DF-F71A0AB94C77"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
        TypeLibType((Int16)TypeLibTypeFlags.FDispatchable)
    ]
    public interface IBaseObjectEvents
    {
        /// <summary>
        /// InterfaceIsIDispatch means calls arrive through IDispatch::Invoke and are matched by
        /// DispId, not by vtable slot. A managed sink implementing this interface must therefore
        /// keep DispId 1 on NotifyUpdate for the source to reach it. The updated object is
        /// identified only by a string.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyUpdate (
                [In, MarshalAs(UnmanagedType.BStr)] string updatedObject) ;
    }

    ///<summary>
    /// This interface allows to manage change events from a base object.
    /// </summary>
    [
        ComImport,
        Guid("247951A2-661A-4B7F-A56E-8A53ACEE9C7E"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
        TypeLibType((Int16)TypeLibTypeFlags.FDispatchable)
    ]
    public interface IBaseObjectEvents2
    {
        /// <summary>
        /// Unlike NotifyUpdate, this event passes the changed object itself as an IBaseObject
        /// interface pointer, so a handler can query its state directly through the wrapper.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void ObjectChanged (
                [In, MarshalAs(UnmanagedType.Interface)] IBaseObject changedObject) ;
    }

    /// <summary>
    /// ComVisible(false) hides the delegate from COM. Its parameter list and marshaling mirror
    /// IBaseObjectEvents2.ObjectChanged, so a handler with this signature takes the same argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void IBaseObjectEvents2_ObjectChangedEventHandler (
            [In, MarshalAs(UnmanagedType.Interface)] IBaseObject changedObject) ;

    /// <summary>
    /// Mirrors IBaseObjectEvents.NotifyUpdate, including the BSTR marshaling of the string
    /// argument.
    /// </summary>
    [ComVisible(false)]
    public delegate void IBaseObjectEvents_NotifyUpdateEventHandler (
            [In, MarshalAs(UnmanagedType.BStr)] string updatedObject) ;

    ///<summary>
    /// This public interface represents a base configuration.
    /// </summary>
    [
        ComImport,
        Guid("8372A505-8E30-40B1-B038-FF7FBBD2CEE9"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IBaseConfiguration : IBaseObject
    {
        /// <summary>
        /// The six IBaseObject members are repeated here with new, keeping the same DispIds and
        /// order. A ComImport interface does not inherit its base interface's vtable slots, so
        /// without these declarations the wrapper would start IBaseConfiguration's vtable at its
        /// own members and calls would land in the wrong slots. Any added member must come after
        /// these six, and a change to IBaseObject must be copied here.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState ([In, MarshalAs(UnmanagedType.BStr)]
                                         string memberId);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue  ([In, MarshalAs(UnmanagedType.BStr)]
                                       string memberId);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue  ([In, MarshalAs(UnmanagedType.BStr)]
                                       string memberId);

        /// <summary>
        /// GetAvailableMembers stays fifth, as in IBaseObject. Swapping two declarations would swap
        /// which unmanaged method each call reaches, even though the names would still match.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new IMemberList GetAvailableMembers();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
    }

    #endregion

    #region Internal support for managed IEnumerator class.

    /// <summary>
    /// Read-only collection of integers exposed by COM. Inheriting IEnumerable lets managed code
    /// use foreach, while the indexer and Count give random access.
    /// </summary>
    [
        ComImport,
        Guid("BC700C58-008D-4C1B-8451-44140C65B437"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IPortIdList : System.Collections.IEnumerable
    {
        #region Exported interface methods.

        /// <summary>
        /// DispId -4 is the standard enumerator member, DISPID_NEWENUM. The unmanaged side returns
        /// an IEnumVARIANT, which EnumeratorToEnumVariantMarshaler wraps as a managed IEnumerator,
        /// so each item arrives as a boxed object. The marshaler is named by full strong name, so
        /// that CustomMarshalers assembly must be loadable or the call fails.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound callers can read an item
        /// without naming it. There is no setter, and this declaration does not fix whether indexes
        /// start at 0 or 1.
        /// </summary>
        [DispId(0)
        ]
        int this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Count uses DispId 1 through the same dual interface as the indexer.
        /// </summary>
        [DispId(1)] int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        #endregion
    }

    /// <summary>
    /// Same shape as IPortIdList, with integer items, a default-member indexer and Count, under its
    /// own Guid.
    /// </summary>
    [
        ComImport,
        Guid("D40E21CA-C686-40AA-ADF7-7A4D2D7EF4F0"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IClockModeList : System.Collections.IEnumerable
    {
        #region Exported interface methods.

        /// <summary>
        /// Same DISPID_NEWENUM and custom-marshaler pairing as IPortIdList.GetEnumerator.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0)
        ]
        int this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)] int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        #endregion
    }

    /// <summary>
    /// Third integer list with the same layout, distinguished from the other two only by its Guid.
    /// </summary>
    [
        ComImport,
        Guid("89217A76-1A6B-48A1-A47E-B897A2422100"),
        TypeLibType((Int16)(TypeLibTypeFlags.FDispatchable | 
                            TypeLibTypeFlags.FDual        ))
    ]
    public interface IApplicationTypeList : System.Collections.IEnumerable
    {
        #region Exported interface methods.

        /// <summary>
        /// Enumerates through the same marshaler, so the same strong-name requirement applies.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(0)
        ]
        int this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)] int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        #endregion
    }

    #endregion
}
