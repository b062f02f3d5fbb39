/*
 * Declares the managed side of a COM automation interface: enumerations whose integer values cross
 * the boundary as plain numbers, and imported dual interfaces that the runtime binds to native
 * objects through their attached GUIDs. Every list interface here has a count, an index-keyed
 * default Item member and a custom-marshaled enumerator, so callers can index them or run foreach
 * over the native IEnumVARIANT. The alarm summary interface extends a base object interface by
 * redeclaring the inherited members first, then adds getters returning further COM objects. No
 * member has a body, so member order and enum values are the whole contract with the native side.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using CustomMarshalers = System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// Values come from declaration order, Off 0 and On 1; inserting a member above them renumbers
    /// both, and native code would then read the wrong state.
    /// </summary>
    [Guid("C65A71EA-1AF0-4A20-A5FE-F8104B8EE514")]
    public enum ETestTimerState
    {
        TestTimerStateOff,
        TestTimerStateOn,
    }

    [Guid("AADB665A-C503-459F-90C8-696E8439EF84")]
    public enum ETestTreeNodeDirection
    {
        TestTreeNodeTypeRx,
        TestTreeNodeTypeTx,
        TestTreeNodeTypeBoth,
    }

    /// <summary>
    /// Values are pinned and not contiguous: 1, 6, 0x2e (46) and 0x3a (58). A cast from any other
    /// integer still succeeds without error, so a switch over a value from native code needs a
    /// default branch.
    /// </summary>
    [Guid("FCD92871-E230-4171-9F88-ADD3A04BD88F")]
    public enum ETestTreeNodeType
    {
        TestTreeNodeTypeTest = 1,
        TestTreeNodeTypeOptical = 6,
        TestTreeNodeTypeBulkFilled = 0x2e,
        TestTreeNodeTypeInstrument = 0x3a,
    }

    [Guid("53AF2CB0-6C7E-47F2-B415-09EE14B88706")]
    public enum EThresholdUnit
    {
        ThresholdUnitSecond,
        ThresholdUnitCount,
        ThresholdUnitRate,
        ThresholdUnitBps,
        ThresholdUnitPpm,
        /// <summary>
        /// The count restarts here, so Feet is 0x14 (20) and Percent 0x15 (21), while Second
        /// through Ppm keep 0 to 4 and 5 to 18 have no name.
        /// </summary>
        ThresholdUnitMeter = 0x13,
        ThresholdUnitFeet,
        ThresholdUnitPercent,
    }

    [Guid("26D5AAEB-209B-4D57-9CB3-5E392A888B41")]
    public enum EToolSelection
    {
        /// <summary>
        /// None is 0, so it is also what an unset field or default(EToolSelection) holds.
        /// </summary>
        TestToolSelectionNone,
        TestToolSelectionPing,
        TestToolSelectionTraceRoute,
    }

    [Guid("F1A8C98F-0AF2-4C69-97B7-909B0E20E13A")]
    public enum ETopology
    {
        TopologySinglePort,
        TopologyDualPorts,
    }

    [Guid("D6118444-686E-449B-A295-9021DF4A2B98")]
    public enum ETraceRouteState
    {
        /// <summary>
        /// Undefined is 0 and is therefore the value of any state not yet assigned.
        /// </summary>
        TraceRouteStateUndefined,
        TraceRouteStateSuccessful,
        TraceRouteStateTimeout,
        TraceRouteStateTtlExpired,
        TraceRouteStateUserAborted,
        TraceRouteStateDestinationUnreachable,
        TraceRouteStateDataCorrupted,
        TraceRouteStateDestinationInvalid,
        TraceRouteStateHopReached,
        TraceRouteStatePacketTooBig,
    }

    [Guid("6230345F-3C91-4DC4-BAA6-C25E7CD073F1")]
    public enum ETrafficFilter
    {
        TrafficFilterMacAddressDestination,
        TrafficFilterMacAddressSource,
        TrafficFilterVlanId,
        TrafficFilterVlanPriority,
        TrafficFilterIpAddressDestination,
        TrafficFilterIpAddressSource,
        TrafficFilterTos,
        TrafficFilterPrecedence,
        TrafficFilterDiffserv,
        TrafficFilterTcpDestinationPort,
        TrafficFilterTcpSourcePort,
        TrafficFilterUdpDestinationPort,
        TrafficFilterUdpSourcePort,
        TrafficFilterVlan2Id,
        TrafficFilterVlan2Priority,
        TrafficFilterVlan3Id,
        TrafficFilterVlan3Priority,
        TrafficFilterEtherType,
        TrafficFilterIpProtocol,
        /// <summary>
        /// None sits at 19 rather than 0, so default(ETrafficFilter) is MacAddressDestination, not
        /// None.
        /// </summary>
        TrafficFilterNone,
        TrafficFilterMplsLabel1,
        TrafficFilterMplsLabel2,
        TrafficFilterMplsCos1,
        TrafficFilterMplsCos2,
        TrafficFilterPbbteBMacSource,
        TrafficFilterPbbteBMacDestination,
        TrafficFilterPbbteBVlanId,
        TrafficFilterPbbteBVlanPriority,
        TrafficFilterPbbteITagSId,
        TrafficFilterPbbteITagPriority,
        TrafficFilterIpv6FlowLabel,
        TrafficFilterIpv6AddressSource,
        TrafficFilterIpv6AddressDestination,
        TrafficFilterIpv6NextHeader,
        /// <summary>
        /// Implicit numbering reaches 33 at Ipv6NextHeader, so pinning Ipv6Tos to 35 leaves 34
        /// unnamed; Ipv6Precedence, Ipv6Diffserv and FrameFormat follow as 36, 37 and 38.
        /// </summary>
        TrafficFilterIpv6Tos = 35,
        TrafficFilterIpv6Precedence,
        TrafficFilterIpv6Diffserv,
        TrafficFilterFrameFormat,
    }

    [Guid("7634F47E-F7ED-4658-B664-6D56F9A1BFA3")]
    public enum ETrafficFilterCounter
    {
        TrafficFilterCounterMatchedFrames,
    }

    [Guid("A4746E0E-CEF7-42CC-968E-3AEA07DDD8D0")]
    public enum ETrafficFilterErrorType
    {
        TrafficFilterErrorIPChecksum,
        TrafficFilterErrorUdpChecksum,
        /// <summary>
        /// Values are pinned out of listing order: IPChecksum 0, UdpChecksum 1, TcpChecksum 7, then
        /// JabberGiant through Fcs 2 to 6, so each of 0 to 7 is named once. Without the explicit 2
        /// on JabberGiant it would follow TcpChecksum as 8 and the rest would shift.
        /// </summary>
        TrafficFilterErrorTcpChecksum = 7,
        TrafficFilterErrorJabberGiant = 2,
        TrafficFilterErrorOversize = 3,
        TrafficFilterErrorRunt = 4,
        TrafficFilterErrorUndersize = 5,
        TrafficFilterErrorFcs = 6,
    }

    [Guid("571E764F-1755-4760-8839-E77BA2FEBF93")]
    public enum ETrafficFilterFrameFormat
    {
        TrafficFilterFrameFormatEthernetII,
        TrafficFilterFrameFormatLLC,
        TrafficFilterFrameFormatLLC_SNAP,
    }

    [Guid("802927C0-D274-4AA5-B75F-30C0003D2B42")]
    public enum ETrafficFilterLogicSetOperatorType
    {
        TrafficFilterLogicSetOperatorAND,
        TrafficFilterLogicSetOperatorOR,
    }

    [Guid("B01F1E69-B5E8-4CDE-8C4E-3F4033365662")]
    public enum ETrafficStreamDataLinkLayer
    {
        TrafficStreamDataLinkLayerEthernetIINoMac,
        TrafficStreamDataLinkLayerEthernetII,
        /// <summary>
        /// EthernetIINoMac is 0 and EthernetII 1, then this jumps to 3, leaving 2 unnamed; the
        /// explicit 4 and 5 below equal what implicit numbering would give anyway.
        /// </summary>
        TrafficStreamDataLinkLayerMacInMacEthernetII = 3,
        TrafficStreamDataLinkLayerLlcSnap = 4,
        TrafficStreamDataLinkLayerMacInMacLlcSnap = 5,
    }

    [Guid("37029802-5CB2-42E5-99EF-14B7513D1FEC")]
    public enum ETrafficStreamIdentifier
    {
        /// <summary>
        /// Numbering is zero-based, Identifier1 0 through Identifier10 9, so Max is 10, equal to
        /// the stream count, and None is 11.
        /// </summary>
        TrafficStreamIdentifier1,
        TrafficStreamIdentifier2,
        TrafficStreamIdentifier3,
        TrafficStreamIdentifier4,
        TrafficStreamIdentifier5,
        TrafficStreamIdentifier6,
        TrafficStreamIdentifier7,
        TrafficStreamIdentifier8,
        TrafficStreamIdentifier9,
        TrafficStreamIdentifier10,
        // Bound of the stream loops (never a stream), then no particular stream.
        TrafficStreamIdentifierMax,
        TrafficStreamIdentifierNone,
    }

    [Guid("38B1527F-6C5E-4B7A-8ED5-8E417DEDDB06")]
    public enum ETrafficStreamIpv4SrcAddrMultiplicatorRange
    {
        TrafficStreamIpv4SrcAddrMultiplicatorRange1_128,
        TrafficStreamIpv4SrcAddrMultiplicatorRange0_127,
    }

    [Guid("DDD75EDD-00F5-4336-A806-6C73AB10A485")]
    public enum ETrafficStreamIpv6SrcAddrMultiplicatorRange
    {
        /// <summary>
        /// Same numbering as the IPv4 range enum, 1_128 being 0 and 0_127 1, but it is a distinct
        /// type and converting between them needs an explicit cast.
        /// </summary>
        TrafficStreamIpv6SrcAddrMultiplicatorRange1_128,
        TrafficStreamIpv6SrcAddrMultiplicatorRange0_127,
    }

    [Guid("DA572F6B-C77E-4284-BCAB-F3554CCFA29A")]
    public enum ETrafficStreamJitterCounterType
    {
        TrafficStreamJitterCounterTypeSamples,
        TrafficStreamJitterCounterTypeTotalFrames,
    }

    [Guid("64A95698-9D82-403C-809B-2FA1AF52BBB1")]
    public enum ETrafficStreamJitterPacket
    {
        TrafficStreamJitterPacketVoIpG711,
        TrafficStreamJitterPacketVoIpG723_1,
        TrafficStreamJitterPacketVoIpG729,
        TrafficStreamJitterPacketIptvSdtvMpeg2,
        TrafficStreamJitterPacketIptvHdtvMpeg2,
        TrafficStreamJitterPacketIptvHdtvMpeg4,
        TrafficStreamJitterPacketUser,
        /// <summary>
        /// User is 6 and Disabled 7, after the six codec entries 0 to 5.
        /// </summary>
        TrafficStreamJitterPacketDisabled,
    }

    [Guid("66BA4055-3511-4F52-956A-F61EEDD15FFA")]
    public enum ETrafficStreamMacResolvedDestAddrState
    {
        /// <summary>
        /// NotResolved is 0, so a stream never updated reads as not resolved.
        /// </summary>
        TrafficStreamMacResolvedDestAddrStateNotResolved,
        TrafficStreamMacResolvedDestAddrStateResolved,
        TrafficStreamMacResolvedDestAddrStateInProgress,
        TrafficStreamMacResolvedDestAddrStateFailed,
        TrafficStreamMacResolvedDestAddrStateUnreachable,
    }

    [Guid("AA3DDFE8-346D-4497-98C9-255941486921")]
    public enum ETrafficStreamNetworkLayer
    {
        TrafficStreamNetworkLayerNone,
        TrafficStreamNetworkLayerIpv4,
        TrafficStreamNetworkLayerIpv6,
        /// <summary>
        /// Each MPLS member equals its plain counterpart plus 3: None 0 to MplsNone 3, Ipv4 1 to
        /// MplsIpv4 4, Ipv6 2 to MplsIpv6 5.
        /// </summary>
        TrafficStreamNetworkLayerMplsNone,
        TrafficStreamNetworkLayerMplsIpv4,
        TrafficStreamNetworkLayerMplsIpv6,
    }

    [Guid("1D37E2E3-615E-4AEB-B76A-D0D64B40C762")]
    public enum ETrafficStreamProfileControllerAlarmType
    {
        /// <summary>
        /// The single member is 0, which is also the default value of the type.
        /// </summary>
        TrafficStreamProfileControllerAlarmTypeLss,
    }

    [Guid("A7E63947-D4E9-41EA-8BBE-1B737487CD0A")]
    public enum ETrafficStreamProfileControllerErrorType
    {
        TrafficStreamProfileControllerErrorTypeBitError,
    }

    [Guid("CE15534B-7643-4BE3-9291-A7A6BB8E0F41")]
    public enum ETrafficStreamProfileControllerProfileType
    {
        ProfileTypeVoiceStream,
        ProfileTypeVideoStream,
        ProfileTypeDataStream,
    }

    [Guid("B9B1F070-D60D-416B-A030-2E2A0E02B143")]
    public enum ETrafficStreamSequenceErrorType
    {
        TrafficStreamSequenceErrorTypeOutOfSequence,
        TrafficStreamSequenceErrorTypeFrameLoss,
    }

    [Guid("6DD3F17F-DF84-4224-8579-4E63B70BD09D")]
    public enum ETrafficStreamShapingMode
    {
        TrafficStreamShapingModeContinuous,
        TrafficStreamShapingModeBurst,
        TrafficStreamShapingModeRamp,
        TrafficStreamShapingModeNFrame,
        TrafficStreamShapingModeNBurst,
        TrafficStreamShapingModeNRamp,
        TrafficStreamShapingModeWindowBasedApplication,
    }

    [Guid("C8F92EB3-53B3-492E-BA97-CBB8CFF10298")]
    public enum ETrafficStreamThroughputCriteria
    {
        TrafficStreamCriteriaCurrent,
        TrafficStreamCriteriaAverage,
        /// <summary>
        /// None is last at 2; the zero default is Current.
        /// </summary>
        TrafficStreamCriteriaNone,
    }

    [Guid("553F612D-72A6-4228-BFD2-4591A38E251D")]
    public enum ETrafficStreamTransportLayer
    {
        TrafficStreamTransportLayerNone,
        TrafficStreamTransportLayerUdp,
        TrafficStreamTransportLayerTcp,
    }

    [Guid("F8240951-839A-4EF7-940D-BF745E966765")]
    public enum ETrafficStreamVideoProfileAlarmType
    {
        TrafficStreamVideoProfileAlarmTypeLss,
    }

    [Guid("34E91D40-ECC6-4883-AFCF-41006F9DCD86")]
    public enum ETrafficStreamVideoProfileCodec
    {
        /// <summary>
        /// These codecs are 0 to 2, while the IPTV entries of ETrafficStreamJitterPacket are 3 to
        /// 5, so an integer cast between the two enums does not line up for video; the VoIP codecs
        /// are 0 to 2 in both.
        /// </summary>
        CodecIptvSdtvMpeg2,
        CodecIptvHdtvMpeg2,
        CodecIptvHdtvMpeg4,
    }

    [Guid("4AF831F4-9CA0-435F-856B-8165B90914F9")]
    public enum ETrafficStreamVideoProfileErrorType
    {
        TrafficStreamVideoProfileErrorTypeBitError,
    }

    [Guid("7E0D891B-7E00-4333-8025-8467773FB6AD")]
    public enum ETrafficStreamVoiceProfileAlarmType
    {
        TrafficStreamVoiceProfileAlarmTypeLss,
    }

    [Guid("6A8E92AF-75C8-430A-BE8A-E4A47369F30E")]
    public enum ETrafficStreamVoiceProfileCodec
    {
        CodecVoIpG711,
        CodecVoIpG7231,
        CodecVoIpG729,
    }

    [Guid("01050EF5-2F9A-4852-9B24-99CFC5EFE828")]
    public enum ETrafficStreamVoiceProfileErrorType
    {
        TrafficStreamVoiceProfileErrorTypeBitError,
    }

    [Guid("DE9A44E8-80EB-4FE9-B1B1-6A9AFBF05FA2")]
    public enum EUdpErrorType
    {
        UdpErrorTypeUdpChecksum,
    }

    [Guid("B6D42B89-A12E-4A1B-BF8C-2DE269285515")]
    public enum EVerdict
    {
        /// <summary>
        /// VerdictNone is 0, so a default verdict is neither pass nor fail.
        /// </summary>
        VerdictNone,
        VerdictPass,
        VerdictFail,
    }

    /// <summary>
    /// Besides its GUID it carries the restricted type-library flag, which describes the type for
    /// type-library tools and leaves its values unchanged.
    /// </summary>
    [Guid("0DA85EAD-6560-4F8F-BFE2-38F7BA0B3363"), TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EVlanTypes
    {
        /// <summary>
        /// Values are positional, this one 0 through UserDefined 5; the numbers in the names are
        /// not the enum values, so writing a tag field needs an explicit mapping per member.
        /// </summary>
        VlanType8100,
        VlanType88A8,
        VlanType9100,
        VlanType9200,
        VlanType9300,
        VlanTypeUserDefined,
    }

    [Guid("AAC65DDA-506A-4873-A68D-8501874A0E6A")]
    public enum EWireMapResults
    {
        /// <summary>
        /// Listed out of numeric order; by value StraightPair 0, ReversedPair 1, CrossedPair 2,
        /// ReversedPairandCrossedPair 3, Unknown 4, Noise 5, Open 6, ShortBetweenPair 7, ShortWires
        /// 8, so each of 0 to 8 is named once and sorting follows these numbers, not the listing.
        /// </summary>
        WireMapvalueUnknown = 4,
        WireMapvalueShortWires = 8,
        WireMapvalueOpen = 6,
        WireMapvalueNoise = 5,
        WireMapvalueReversedPairandCrossedPair = 3,
        WireMapvalueShortBetweenPair = 7,
        WireMapvalueReversedPair = 1,
        WireMapvalueStraightPair = 0,
        WireMapvalueCrossedPair = 2,
    }

    [Guid("EA74A19A-8A7C-4E25-B38C-58B474D38CEE")]
    public enum EWiringStandardsTypes
    {
        WiringStandardT568A,
        WiringStandardT568B,
    }

    [Guid("F81B9792-D194-4673-8A4B-C64BD1AB6711")]
    public enum EWisAlarmType
    {
        WisAlarmTypeSef,
        WisAlarmTypeLof,
        WisAlarmTypeLinkDown,
        WisAlarmTypeAisL,
        WisAlarmTypeRdiL,
        WisAlarmTypeLopP,
        WisAlarmTypeAisP,
        WisAlarmTypePlmP,
        WisAlarmTypeLcdP,
        WisAlarmTypeUneqP,
        WisAlarmTypeRdiP,
        WisAlarmTypeErdiPsd,
        WisAlarmTypeErdiPcd,
        WisAlarmTypeErdiPpd,
        WisAlarmTypeErdiP,
    }

    [Guid("8400B60E-8BE6-4010-8824-0DCAF31F6FD9")]
    public enum EWisErrorType
    {
        WisErrorTypeB1,
        WisErrorTypeB2,
        WisErrorTypeB3,
        WisErrorTypeReiL,
        WisErrorTypeReiP,
    }

    [Guid("4D499DAF-8EAB-41C9-AE14-ED9004D77830")]
    public enum EWisOhByte
    {
        /// <summary>
        /// Positional, A1 0 through N1 35, giving a dense index over 36 entries; inserting or
        /// moving a member shifts every later value.
        /// </summary>
        WisOhByteA1,
        WisOhByteA2,
        WisOhByteJ0,
        WisOhByteB1,
        WisOhByteE1,
        WisOhByteF1,
        WisOhByteD1,
        WisOhByteD2,
        WisOhByteD3,
        WisOhByteH1,
        WisOhByteH2,
        WisOhByteH3,
        WisOhByteB2,
        WisOhByteK1,
        WisOhByteK2,
        WisOhByteD4,
        WisOhByteD5,
        WisOhByteD6,
        WisOhByteD7,
        WisOhByteD8,
        WisOhByteD9,
        WisOhByteD10,
        WisOhByteD11,
        WisOhByteD12,
        WisOhByteS1,
        WisOhByteM1,
        WisOhByteE2,
        WisOhByteJ1,
        WisOhByteB3,
        WisOhByteC2,
        WisOhByteG1,
        WisOhByteF2,
        WisOhByteH4,
        WisOhByteZ3,
        WisOhByteZ4,
        WisOhByteN1,
    }

    [Guid("64760ABD-09B4-4D8C-A4A2-FA8F8D484738")]
    public enum EWisTraceId
    {
        WisTraceJ0,
        WisTraceJ1,
    }

    /// <summary>
    /// As a dual interface it is reached through its vtable, which follows member declaration
    /// order, and by late binding through the dispatch ids.
    /// </summary>
    [ComImport, Guid("9EDFAAC8-5C55-41E4-9617-CDE761FB1D9D"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAdvertisedDuplexList : System.Collections.IEnumerable
    {
        /// <summary>
        /// Dispatch id -4 is the standard new-enum id; the custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach on
        /// this interface goes to the native enumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Dispatch id 0 makes this indexer the default member and IndexerName exposes it as Item;
        /// elements come back as object, so callers cast each one.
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
    /// Same shape as the duplex list: enumerator, then Count, then an object-typed Item.
    /// </summary>
    [ComImport, Guid("87C39333-81EA-4F97-B83D-6FFB922EC2A7"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAdvertisedFlowControlList : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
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
    /// Attribute order differs from its neighbours but has no effect; the member order below
    /// matches the duplex list.
    /// </summary>
    [Guid("CFAF410F-E2BF-4F0F-99A1-225807079365"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAdvertisedSpeedList : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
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
    /// Redeclares the six inherited members with new ahead of its own, because a ComImport
    /// interface's vtable is laid out from its own declarations only; dropping or reordering them
    /// would shift every later slot.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("30A22E95-AECF-40DE-94D1-57426283805A")]
    public interface IAlarmSummary : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        /// <summary>
        /// memberId is passed in as a BSTR, and the state returns as the EObjectState integer.
        /// </summary>
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Struct marshaling returns a VARIANT unpacked into an object, so the boxed type depends
        /// on the member asked for.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        /// <summary>
        /// Comes back as an IDispatch-backed object, so callers cast it to the interface they need.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// The interface's own members use dispatch ids 0x19 to 0x1f (25 to 31).
        /// </summary>
        [DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers();
        /// <summary>
        /// The layer is chosen by the enum value passed in; the result is a COM object for that
        /// layer alone.
        /// </summary>
        [DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmSummaryLayer GetAlarmSummaryLayer([In] EAlarmSummaryLayer layerAlarmSummary);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1b)]
        ComAlarm GetGlobalAlarm();
        [DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetSdtAlarm();
        [DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetLogFullAlarm();
        /// <summary>
        /// 30 is 0x1e written in decimal, so the run from 0x19 to 0x1f has no gap.
        /// </summary>
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetLocAlarm();
        /// <summary>
        /// Returns the layer objects themselves, whereas the earlier getter returns only their ids.
        /// </summary>
        [DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmSummaryLayerList GetAlarmSummaryLayerList();
    }

    [Guid("3A946E38-E701-4564-A1A0-B6C482CAE93E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IAlarmSummaryLayerIdList : System.Collections.IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Unlike the object-typed lists, Item here yields an int directly with no cast.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    [Guid("A3B99704-A5F5-4B8C-8870-405BAB82ECCF"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IAlarmSummaryLayerList : System.Collections.IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Item is declared before Count, the reverse of the other lists; since the vtable follows
        /// declaration order, swapping them here would send each call to the other's slot.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }

    [Guid("6C4008E4-4139-485D-87F0-4F64AF3749A0"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IAlarmTypeList : System.Collections.IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Elements are plain integers, as in the layer id list.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    [Guid("3D8593DC-2417-46DD-A7FE-FA913CF3DEB4"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IApplicationTypeList : System.Collections.IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Also int-valued; each element arrives as a number, not an object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    [Guid("84D83115-2615-4FCB-B981-E3D571FD6F17"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IAutonegFaultTypeList : System.Collections.IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Elements return as object, as in the advertised lists, so callers cast each one.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
}
