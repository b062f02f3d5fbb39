/*
 * Declares the enumerations that name the settings, alarm, error and counter kinds, overhead
 * bytes, framings, clock sources and object or operation states passed to and from the 8100
 * instrument through COM interop. Each enum carries a GuidAttribute, which COM type-library export
 * uses as the enum's identifier. Every member has its value written out, so the integer crossing
 * the interop boundary depends on that number alone: reordering or inserting members leaves it
 * unchanged, while editing a number or a Guid changes what COM clients see. None is marked Flags
 * or declares an underlying type, so each is a 32-bit int holding one choice, not a bit set.
 * Several Rx/Tx pairs and look-alike enums put the same member name at different numbers, so
 * converting between them by cast keeps the number, not the name.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;
	using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;

    /// <summary>
    /// Two members with ShortPath at 0, so a field of this type that was never assigned, or
    /// default(EApsRingBridgeRequest), reads as the short path.
    /// </summary>
    [Guid("809AC437-E02E-4D09-8D33-ADA41B027FAF")]
	public enum EApsRingBridgeRequest
	{
        ApsRingBridgeRequestShortPath = 0,
        ApsRingBridgeRequestLongPath = 1,
	}


	/// <summary>
	/// Sixteen members whose numeric suffix equals their value, so (EApsRingNodeId)n gives the
	/// member for n from 0 to 15. An enum cast in C# does not check range: (EApsRingNodeId)16
	/// succeeds and yields an unnamed value for which Enum.IsDefined returns false and ToString
	/// returns "16".
	/// </summary>
	[Guid("905D818D-F457-4EB3-B343-F617B2971B03")]
	public enum EApsRingNodeId
	{
        ApsRingNodeId_0 = 0,
        ApsRingNodeId_1 = 1,
        ApsRingNodeId_2 = 2,
        ApsRingNodeId_3 = 3,
        ApsRingNodeId_4 = 4,
        ApsRingNodeId_5 = 5,
        ApsRingNodeId_6 = 6,
        ApsRingNodeId_7 = 7,
        ApsRingNodeId_8 = 8,
        ApsRingNodeId_9 = 9,
        ApsRingNodeId_10 = 10,
        ApsRingNodeId_11 = 11,
        ApsRingNodeId_12 = 12,
        ApsRingNodeId_13 = 13,
        ApsRingNodeId_14 = 14,
        ApsRingNodeId_15 = 15,
	}


	/// <summary>
	/// Same suffix-equals-value scheme as EApsRingNodeId, covering 0 to 7; an int from outside that
	/// range cast to this type is kept as an unnamed number, not rejected.
	/// </summary>
	[Guid("50433AE4-4689-427D-861C-B4231F6355B1")]
	public enum EApsRingOperationMode
	{
        ApsRingOperationMode_0 = 0,
        ApsRingOperationMode_1 = 1,
        ApsRingOperationMode_2 = 2,
        ApsRingOperationMode_3 = 3,
        ApsRingOperationMode_4 = 4,
        ApsRingOperationMode_5 = 5,
        ApsRingOperationMode_6 = 6,
        ApsRingOperationMode_7 = 7,
	}


	/// <summary>
	/// Sixteen members, suffix equal to value from 0 to 15, following the same scheme and the same
	/// unchecked-cast rule as EApsRingNodeId.
	/// </summary>
	[Guid("8C00A4BD-ADF5-48B5-8412-F876E94E6D58")]
	public enum EApsRingRequest
	{
        ApsRingRequest_0 = 0,
        ApsRingRequest_1 = 1,
        ApsRingRequest_2 = 2,
        ApsRingRequest_3 = 3,
        ApsRingRequest_4 = 4,
        ApsRingRequest_5 = 5,
        ApsRingRequest_6 = 6,
        ApsRingRequest_7 = 7,
        ApsRingRequest_8 = 8,
        ApsRingRequest_9 = 9,
        ApsRingRequest_10 = 10,
        ApsRingRequest_11 = 11,
        ApsRingRequest_12 = 12,
        ApsRingRequest_13 = 13,
        ApsRingRequest_14 = 14,
        ApsRingRequest_15 = 15,
	}


	/// <summary>
	/// Linear is 0 and is therefore the value of any field of this type that has not been set.
	/// </summary>
	[Guid("8FF1F5E9-53BA-4126-8216-3BDB3E177832")]
	public enum EApsSwitchingMode
	{
        ApsSwitchingModeLinear = 0,
        ApsSwitchingModeRing = 1,
	}


	/// <summary>
	/// One member at 0; as with the other single-member enums in this namespace, its only named
	/// value is also the default, so an unset field already holds it.
	/// </summary>
	[Guid("D115D143-95A6-4730-AB82-45784C92DD0C")]
	public enum EBackplaneSynchronizationAlarmTypeTx
	{
        BckSyncAlarmTypeTxLoc = 0,
	}


	[Guid("63EB2DFE-FF0F-49D1-87B1-3DD650C0272F")]
	public enum EBackplaneSynchronizationClockMode
	{
        BckSyncClockModeInternal = 0,
        BckSyncClockModeExternal = 1,
        BckSyncClockModeRecovered = 2,
	}


	/// <summary>
	/// Internal = 0 and External = 1 line up with EBackplaneSynchronizationClockMode and
	/// EExternalTimingClockMode, and Backplane = 3 lines up with ExtTimingClockModeBackplane. The
	/// value 2, however, is LoopTimed here and Recovered in the other two, so a cast between these
	/// enums carries 2 across under a different name.
	/// </summary>
	[Guid("6CE001D8-056A-4F2F-9822-404800A0F4EC")]
	public enum EClockMode
	{
        ClockModeInternal = 0,
        ClockModeExternal = 1,
        ClockModeLoopTimed = 2,
        ClockModeBackplane = 3,
	}


	[Guid("0CBCC6EA-1CC7-4BE6-A0C3-99CA23028C93")]
	public enum EDeviceType
	{
        EGenericDevice = 0,
        ESfpDevice = 1,
	}


	/// <summary>
	/// The alarm enums for DS1, DS3 and E1 to E4 all start with AIS at 0 and RAI at 1, but the same
	/// number can name different alarms depending on the enum it is read as: 2 is Oof for DS1 and
	/// DS3 yet Lof for E1, E2, E3 and E4.
	/// </summary>
	[Guid("679510AF-DBD9-4105-814C-D2F99622B23C")]
	public enum EDs1AlarmType
	{
        Ds1AlarmTypeAis = 0,
        Ds1AlarmTypeRai = 1,
        Ds1AlarmTypeOof = 2,
	}


	[Guid("8769A298-9DB8-48FF-BEE4-61F8ED8E95AC")]
	public enum EDs1ErrorType
	{
        Ds1ErrorTypeFBit = 0,
        Ds1ErrorTypeCrc6 = 1,
	}


	[Guid("CC6C236A-B959-4D44-8670-F4D9DC6D28DC")]
	public enum EDs1Framing
	{
        Ds1FramingUnframed = 0,
        Ds1FramingSf = 1,
        Ds1FramingEsf = 2,
	}


	[Guid("0A2D09A2-7889-4EB6-88A7-E81CF08625EC")]
	public enum EDs3AlarmType
	{
        Ds3AlarmTypeAis = 0,
        Ds3AlarmTypeRai = 1,
        Ds3AlarmTypeOof = 2,
        Ds3AlarmTypeIdle = 3,
	}


	[Guid("7A9149DD-5CE1-45D0-B080-8A0C04079E5D")]
	public enum EDs3ErrorType
	{
        Ds3ErrorTypeCBit = 0,
        Ds3ErrorTypeFBit = 1,
        Ds3ErrorTypePBit = 2,
        Ds3ErrorTypeFebe = 3,
	}


	[Guid("F929F0D7-E595-44AF-A43E-2B6D0082BE8D")]
	public enum EDs3Framing
	{
        Ds3FramingUnframed = 0,
        Ds3FramingM13 = 1,
        Ds3FramingCBitParity = 2,
	}


	/// <summary>
	/// Seven members, 0 to 6. The first three match EE2AlarmType, EE3AlarmType and EE4AlarmType
	/// number for number; those three stop at Lof = 2, so values 3 to 6 exist only for E1.
	/// </summary>
	[Guid("3BB54630-8E45-4F3B-AEC9-D22B5BC89EDF")]
	public enum EE1AlarmType
	{
        E1AlarmTypeAis = 0,
        E1AlarmTypeRai = 1,
        E1AlarmTypeLof = 2,
        E1AlarmTypeRaiMframe = 3,
        E1AlarmTypeLosMframe = 4,
        E1AlarmTypeLosCrcMframe = 5,
        E1AlarmTypeTs16Ais = 6,
	}


	[Guid("F534854E-4FBF-40E3-8D01-B8F04022E45B")]
	public enum EE1ErrorType
	{
        E1ErrorTypeEBit = 0,
        E1ErrorTypeCrc4 = 1,
        E1ErrorTypeFas = 2,
	}


	[Guid("ECD92EF6-A1D2-4466-B1A7-13B0D5202AA9")]
	public enum EE1Framing
	{
        E1FramingUnframed = 0,
        E1FramingPcm30 = 1,
        E1FramingPcm30Crc4 = 2,
        E1FramingPcm31 = 3,
        E1FramingPcm31Crc4 = 4,
	}


	[Guid("38D4A518-67E4-4602-B9EC-5D40F69C6F31")]
	public enum EE2AlarmType
	{
        E2AlarmTypeAis = 0,
        E2AlarmTypeRai = 1,
        E2AlarmTypeLof = 2,
	}


	[Guid("94777F7C-0E6E-4C73-A596-34551A1C2BD0")]
	public enum EE2ErrorType
	{
        E2ErrorTypeFas = 0,
	}


	[Guid("E12854F4-822F-4897-8DDC-267BB732A91C")]
	public enum EE2Framing
	{
        E2FramingUnframed = 0,
        E2FramingFramed = 1,
	}


	[Guid("5C559E26-F2F6-419B-AC0A-CB500A90EFAB")]
	public enum EE3AlarmType
	{
        E3AlarmTypeAis = 0,
        E3AlarmTypeRai = 1,
        E3AlarmTypeLof = 2,
	}


	[Guid("CF446445-2ED8-4478-971D-F6A21017015E")]
	public enum EE3ErrorType
	{
        E3ErrorTypeFas = 0,
	}


	[Guid("E8E18F74-2284-4900-9FB7-74B600059D75")]
	public enum EE3Framing
	{
        E3FramingUnframed = 0,
        E3FramingFramed = 1,
	}


	[Guid("1DA76849-4614-4452-8D93-A8A31F17E162")]
	public enum EE4AlarmType
	{
        E4AlarmTypeAis = 0,
        E4AlarmTypeRai = 1,
        E4AlarmTypeLof = 2,
	}


	[Guid("07736F23-704B-4E98-BFC2-564D640DAB6D")]
	public enum EE4ErrorType
	{
        E4ErrorTypeFas = 0,
	}


	[Guid("D3019DE5-6837-4840-8177-3BCBB2BD2104")]
	public enum EE4Framing
	{
        E4FramingUnframed = 0,
        E4FramingFramed = 1,
	}


	/// <summary>
	/// Shares both member names and both numbers with EOpticalConnAlarmTypeRx (Los = 0, Frequency =
	/// 1), so a value means the same alarm whichever of the two it is read as.
	/// </summary>
	[Guid("C2817B0E-B9F2-4EF9-8C40-EB02FEA21869")]
	public enum EElectricalConnAlarmTypeRx
	{
        ElectConnAlarmTypeRxLos = 0,
        ElectConnAlarmTypeRxFrequency = 1,
	}


	[Guid("0E3D94CD-A776-453D-9AFC-CDAFC31E272A")]
	public enum EElectricalConnAlarmTypeTx
	{
        ElectConnAlarmTypeTxLoc = 0,
	}


	[Guid("2DB770E7-5D34-49BE-A506-29FB49AA749D")]
	public enum EElectricalConnErrorType
	{
        ElectConnErrorTypeCv = 0,
        ElectConnErrorTypeExz = 1,
	}


	/// <summary>
	/// Manual is 0, so error generation reads as manual until a field of this type is set
	/// otherwise.
	/// </summary>
	[Guid("7452D013-BFBA-437F-8182-20F09D689F6A")]
	public enum EErrorGenerationMode
	{
        ErrorGenerationModeManual = 0,
        ErrorGenerationModeAutomated = 1,
	}


	/// <summary>
	/// The four external Ethernet enums each name only 0. Any other int cast to one of them is
	/// still stored, as an unnamed member, because enum conversion does not validate.
	/// </summary>
	[Guid("FF62532C-D961-449C-863B-4AB0E42CCD92")]
	public enum EExternalEthernetAlarmTypeRx
	{
        ExternalEthernetAlarmTypeRxLinkLoss = 0,
	}


	[Guid("9E245B60-5C57-4BFF-90D3-4F24ADE550D2")]
	public enum EExternalEthernetAlarmTypeTx
	{
        ExternalEthernetAlarmTypeTxLinkLoss = 0,
	}


	[Guid("E0B72050-683E-4323-A78F-6848C03A6514")]
	public enum EExternalEthernetSignalInterface
	{
        ExternalEthernetSignalIfElectrical = 0,
	}


	[Guid("9B93C015-7033-4402-9A04-21F867F7AD44")]
	public enum EExternalEthernetSignalRate
	{
        ExternalEthernetSignalRateGigabitEthernet = 0,
	}


	[Guid("B34F6EAD-D7B4-4135-B0FE-65B3DBAE8E9A")]
	public enum EExternalTimingAlarmTypeRx
	{
        ExtTimingAlarmTypeRxLos = 0,
        ExtTimingAlarmTypeRxLof = 1,
        ExtTimingAlarmTypeRxAis = 2,
        ExtTimingAlarmTypeRxFrequency = 3,
	}


	[Guid("F49ECFA2-509B-4DFE-95AE-B25F63328A45")]
	public enum EExternalTimingAlarmTypeTx
	{
        ExtTimingAlarmTypeTxLoc = 0,
	}


	[Guid("54CB4ACE-75B2-46B6-AF7A-0F91FFA0EDE6")]
	public enum EExternalTimingClockMode
	{
        ExtTimingClockModeInternal = 0,
        ExtTimingClockModeExternal = 1,
        ExtTimingClockModeRecovered = 2,
        ExtTimingClockModeBackplane = 3,
	}


	/// <summary>
	/// Unlike EDs1Framing and EE1Framing, this enum has no unframed member and starts at Sf = 0, so
	/// shared names sit at different numbers: Sf is 1 in EDs1Framing but 0 here, and Pcm30 is 1 in
	/// EE1Framing but 2 here. Casting between them keeps the number, not the framing; the CRC
	/// members here also end in Crc rather than Crc4.
	/// </summary>
	[Guid("1339C6C5-C1ED-4C33-98CF-AEA0E5757C80")]
	public enum EExternalTimingFraming
	{
        ExtTimingFramingSf = 0,
        ExtTimingFramingEsf = 1,
        ExtTimingFramingPcm30 = 2,
        ExtTimingFramingPcm30Crc = 3,
        ExtTimingFramingPcm31 = 4,
        ExtTimingFramingPcm31Crc = 5,
	}


	/// <summary>
	/// None is 0, so a field of this type that has not been set names no external timing interface.
	/// </summary>
	[Guid("073C4649-B902-4B1C-BA28-8BC4D52FEC63")]
	public enum EExternalTimingInterfaceType
	{
        ExtTimingIfTypeNone = 0,
        ExtTimingIfTypeDs1 = 1,
        ExtTimingIfTypeE1Bantam = 2,
        ExtTimingIfTypeE1Bnc = 3,
        ExtTimingIfType2Mhz = 4,
	}


	[Guid("7833BE5D-E29E-470C-B7BB-8B4C800E3B2D")]
	public enum EFaultMonitoringAlarmType
	{
        FaultMonitoringAlarmTypeHighTemp = 0,
	}


	[Guid("624E0652-8374-4929-BF87-64D1446B889C")]
	public enum EGfpAlarmTypeRx
	{
        GfpAlarmTypeRxLfd = 0,
	}


	[Guid("C050106D-949D-403E-B352-20FD630916BD")]
	public enum EGfpAlarmTypeTx
	{
        GfpAlarmTypeTxLfd = 0,
	}


	[Guid("D8D16E85-8FE3-4900-8BA1-7925D8450F2E")]
	public enum EGfpCdfUpi
	{
        GfpCdfUpiFEthernet = 0,
        GfpCdfUpiFPpp = 1,
        GfpCdfUpiTFibreChannel = 2,
        GfpCdfUpiTFicon = 3,
        GfpCdfUpiTEscon = 4,
        GfpCdfUpiTGigabitEthernet = 5,
        GfpCdfUpiFMapos = 6,
        GfpCdfUpiTDvbAsi = 7,
        GfpCdfUpiFRpr = 8,
        GfpCdfUpiFFcBbw = 9,
        GfpCdfUpiTAsyncFibreChannel = 10,
	}


	[Guid("6EE48355-2937-4782-88A6-F1E67AA40FDD")]
	public enum EGfpChannelAlarmTypeRx
	{
        GfpChannelAlarmTypeRxLocs = 0,
        GfpChannelAlarmTypeRxReservedCmf = 1,
	}


	[Guid("FF84B615-2AE1-4078-A7AC-9B87479474CA")]
	public enum EGfpChannelCmfUpi
	{
        GfpChannelCmfUpiCsfLossOfSignal = 0,
        GfpChannelCmfUpiUserDefined = 1,
	}


	/// <summary>
	/// Values 0 to 4 carry the same names at the same numbers as EGfpChannelCounterTypeTx; Rx adds
	/// the reserved-PTI frame and byte counters and the PFI mismatch counter at 5 to 7, which have
	/// no Tx counterpart.
	/// </summary>
	[Guid("BAD182D9-3E6F-47B9-A3C6-35BAA7B9C3BF")]
	public enum EGfpChannelCounterTypeRx
	{
        GfpChannelCounterTypeRxClientDataFrame = 0,
        GfpChannelCounterTypeRxClientDataByte = 1,
        GfpChannelCounterTypeRxDataByte = 2,
        GfpChannelCounterTypeRxClientMgtFrame = 3,
        GfpChannelCounterTypeRxClientMgtByte = 4,
        GfpChannelCounterTypeRxReservedPtiFrame = 5,
        GfpChannelCounterTypeRxReservedPtiByte = 6,
        GfpChannelCounterTypeRxPfiMismatch = 7,
	}


	[Guid("244A1027-C858-4516-8B02-C2FEBED24C99")]
	public enum EGfpChannelCounterTypeTx
	{
        GfpChannelCounterTypeTxClientDataFrame = 0,
        GfpChannelCounterTypeTxClientDataByte = 1,
        GfpChannelCounterTypeTxDataByte = 2,
        GfpChannelCounterTypeTxClientMgtFrame = 3,
        GfpChannelCounterTypeTxClientMgtByte = 4,
	}


	/// <summary>
	/// The Tx enum inserts an uncorrectable member after each correctable one, so names drift
	/// apart: Fcs is 2 here but 4 in EGfpChannelErrorTypeTx, and EHecCorrectable is 1 here but 2
	/// there. Only THecCorrectable = 0 matches.
	/// </summary>
	[Guid("858E0C2A-99F4-4BBF-BA08-1924CC57081F")]
	public enum EGfpChannelErrorTypeRx
	{
        GfpChannelErrorTypeRxTHecCorrectable = 0,
        GfpChannelErrorTypeRxEHecCorrectable = 1,
        GfpChannelErrorTypeRxFcs = 2,
	}


	[Guid("8CEA4589-AFED-44BB-BB2F-43C3C6ECEC82")]
	public enum EGfpChannelErrorTypeTx
	{
        GfpChannelErrorTypeTxTHecCorrectable = 0,
        GfpChannelErrorTypeTxTHecUncorrectable = 1,
        GfpChannelErrorTypeTxEHecCorrectable = 2,
        GfpChannelErrorTypeTxEHecUncorrectable = 3,
        GfpChannelErrorTypeTxFcs = 4,
	}


	/// <summary>
	/// Total frame, total byte and idle frame are 0 to 2 in both this enum and EGfpCounterTypeTx,
	/// but Rx then inserts ReservedControlFrame = 3 and InvalidFrame = 4. Every following shared
	/// name is therefore 2 higher here: ClientDataFrame is 5 in Rx and 3 in Tx, ClientMgtByte is 9
	/// in Rx and 7 in Tx.
	/// </summary>
	[Guid("EBCA287B-E123-4C91-9B44-9356CE0AA89B")]
	public enum EGfpCounterTypeRx
	{
        GfpCounterTypeRxTotalFrame = 0,
        GfpCounterTypeRxTotalByte = 1,
        GfpCounterTypeRxIdleFrame = 2,
        GfpCounterTypeRxReservedControlFrame = 3,
        GfpCounterTypeRxInvalidFrame = 4,
        GfpCounterTypeRxClientDataFrame = 5,
        GfpCounterTypeRxClientDataByte = 6,
        GfpCounterTypeRxDataByte = 7,
        GfpCounterTypeRxClientMgtFrame = 8,
        GfpCounterTypeRxClientMgtByte = 9,
        GfpCounterTypeRxReservedPtiFrame = 10,
        GfpCounterTypeRxReservedPtiByte = 11,
        GfpCounterTypeRxUpiMismatch = 12,
        GfpCounterTypeRxExiMismatch = 13,
        GfpCounterTypeRxCidMismatch = 14,
        GfpCounterTypeRxDiscardedFrame = 15,
	}


	[Guid("F065C69B-D6CB-47E2-9C32-D54854B3BE46")]
	public enum EGfpCounterTypeTx
	{
        GfpCounterTypeTxTotalFrame = 0,
        GfpCounterTypeTxTotalByte = 1,
        GfpCounterTypeTxIdleFrame = 2,
        GfpCounterTypeTxClientDataFrame = 3,
        GfpCounterTypeTxClientDataByte = 4,
        GfpCounterTypeTxDataByte = 5,
        GfpCounterTypeTxClientMgtFrame = 6,
        GfpCounterTypeTxClientMgtByte = 7,
	}


	/// <summary>
	/// CHecCorrectable = 0 and CHecUncorrectable = 1 match EGfpErrorTypeTx; the uncorrectable tHEC
	/// and eHEC members and Fcs at 2 to 4 exist only on the receive side.
	/// </summary>
	[Guid("0A274F3A-A077-414F-9C73-CB8B2BB5E8D3")]
	public enum EGfpErrorTypeRx
	{
        GfpErrorTypeRxCHecCorrectable = 0,
        GfpErrorTypeRxCHecUncorrectable = 1,
        GfpErrorTypeRxTHecUncorrectable = 2,
        GfpErrorTypeRxEHecUncorrectable = 3,
        GfpErrorTypeRxFcs = 4,
	}


	[Guid("8D76CCC2-A8A1-4340-A370-82A2EDF8DC30")]
	public enum EGfpErrorTypeTx
	{
        GfpErrorTypeTxCHecCorrectable = 0,
        GfpErrorTypeTxCHecUncorrectable = 1,
	}


	[Guid("56BBAAE9-84E2-4F88-8757-E347306EAE7E")]
	public enum EGfpExi
	{
        GfpExiNull = 0,
        GfpExiLinear = 1,
	}


	[Guid("91FE185B-3414-4884-9A6B-102DA8DBB815")]
	public enum EGfpFAdapterCounterTypeRx
	{
        GfpFAdapterCountTypeRxDiscardedFrame = 0,
	}


	[Guid("CA84AD53-EC38-46E0-9DB0-DA328A68B32D")]
	public enum EGfpFAdapterCounterTypeTx
	{
        GfpFAdapterCountTypeTxDiscardedPacket = 0,
	}


	/// <summary>
	/// The digit in each member name is one more than its value: EGfpReservedPli1 is 0 and
	/// EGfpReservedPli3 is 2.
	/// </summary>
	[Guid("1438F0F2-64FD-418C-B4FC-3CA432DFF430")]
	public enum EGfpReservedPli
	{
        EGfpReservedPli1 = 0,
        EGfpReservedPli2 = 1,
        EGfpReservedPli3 = 2,
	}


	/// <summary>
	/// Unknown is 2, not 0, so an unset field of this type reads as LaserWavelength1310 rather than
	/// as unknown.
	/// </summary>
	[Guid("4C692050-8EB7-4E23-858A-3F7F9FAD88EB")]
	public enum ELaserWavelength
	{
        LaserWavelength1310 = 0,
        LaserWavelength1550 = 1,
        LaserWavelengthUnknown = 2,
	}


	/// <summary>
	/// Values are not contiguous: 0 to 10 are consecutive, then come 32, 38, 64 and 70. A loop from
	/// 0 to the largest value, or an array indexed by the value, meets unnamed numbers;
	/// Enum.GetValues returns just the fifteen named members.
	/// </summary>
	[Guid("EA9102BD-9B76-4E91-AC8F-565173A509D5")]
	public enum ELbo
	{
        LboPos3dot4 = 0,
        LboPos3dot0 = 1,
        LboPos2dot4 = 2,
        LboPos1dot8 = 3,
        LboPos1dot2 = 4,
        LboPos0dot6 = 5,
        Lbo0 = 6,
        LboNeg7dot5 = 7,
        LboNeg12 = 8,
        LboNeg15 = 9,
        LboNeg22dot5 = 10,
        Lbo225To450 = 32,
        Lbo0To225 = 38,
        LboLongHaul = 64,
        LboShortHaul = 70,
	}


	[Guid("0C47B948-3FB9-4DB2-841C-038F9EAC0C42")]
	public enum ELineCoding
	{
        LineCodingB8zs = 0,
        LineCodingHdb3 = 1,
        LineCodingAmi = 2,
        LineCodingCmi = 3,
        LineCodingB3zs = 4,
	}


	/// <summary>
	/// Counter is 0 and therefore the default record type.
	/// </summary>
	[Guid("5A19E54F-48BD-4E61-9371-A7BDD8895200")]
	public enum ELogRecordType
	{
        ELogRecordTypeCounter = 0,
        ELogRecordTypeAlarm = 1,
        ELogRecordTypeInstant = 2,
	}


	/// <summary>
	/// Ais, Rdi, Lop, Tim and Plm share their numbers (0, 1, 6, 7, 8) with EPathAlarmType, but 5 is
	/// Rfi here and Lom there, and Uneq is 9 here but 10 there, where 9 is Pdi.
	/// </summary>
	[Guid("C84A5B7E-81F2-495A-B6B2-37DF2AD08132")]
	public enum ELopAlarmType
	{
        LopAlarmTypeAis = 0,
        LopAlarmTypeRdi = 1,
        LopAlarmTypeErdiVsd = 2,
        LopAlarmTypeErdiVcd = 3,
        LopAlarmTypeErdiVpd = 4,
        LopAlarmTypeRfi = 5,
        LopAlarmTypeLop = 6,
        LopAlarmTypeTim = 7,
        LopAlarmTypePlm = 8,
        LopAlarmTypeUneq = 9,
	}


	/// <summary>
	/// In this enum, EPathErrorType and EMultiplexSectionErrorType the parity error (Bip, B3 or B2)
	/// is 0 and Rei is 1, so the two numbers mean the same kind of error across all three.
	/// </summary>
	[Guid("7A343D3A-EF87-4BDE-B234-A8F78425550A")]
	public enum ELopErrorType
	{
        LopErrorTypeBip = 0,
        LopErrorTypeRei = 1,
	}


	[Guid("C75810A9-D48D-4F59-9EBC-1E7230C25ABB")]
	public enum ELowOrderOhByte
	{
        LowOrderOhByteV5 = 0,
        LowOrderOhByteJ2 = 1,
        LowOrderOhByteZ6N2 = 2,
        LowOrderOhByteZ7Z4 = 3,
	}


	[Guid("DE36FCBE-0CF0-44EE-8098-6651E10BE7BD")]
	public enum EMultiplexSectionAlarmType
	{
        MultSectionAlarmTypeAis = 0,
        MultSectionAlarmTypeRdi = 1,
	}


	[Guid("E0C36651-7CB6-4C9A-851A-D2E843B01BB4")]
	public enum EMultiplexSectionErrorType
	{
        MultSectionErrorTypeB2 = 0,
        MultSectionErrorTypeRei = 1,
	}


	/// <summary>
	/// Overhead-byte members are numbered 0 to 17 in declaration order. Combined names such as Z1S1
	/// or Z2M0M1 are single members with one value each; EPathOhByte (0 to 8) and ELowOrderOhByte
	/// (0 to 3) follow the same scheme.
	/// </summary>
	[Guid("1C6EB201-5E73-42A4-9A5F-57E20036BF8B")]
	public enum EMultiplexSectionOhByte
	{
        MultSectionOhByteH1 = 0,
        MultSectionOhByteH2 = 1,
        MultSectionOhByteH3 = 2,
        MultSectionOhByteB2 = 3,
        MultSectionOhByteK1 = 4,
        MultSectionOhByteK2 = 5,
        MultSectionOhByteD4 = 6,
        MultSectionOhByteD5 = 7,
        MultSectionOhByteD6 = 8,
        MultSectionOhByteD7 = 9,
        MultSectionOhByteD8 = 10,
        MultSectionOhByteD9 = 11,
        MultSectionOhByteD10 = 12,
        MultSectionOhByteD11 = 13,
        MultSectionOhByteD12 = 14,
        MultSectionOhByteZ1S1 = 15,
        MultSectionOhByteZ2M0M1 = 16,
        MultSectionOhByteE2 = 17,
	}


	/// <summary>
	/// Unsupported is 0, so an object state that has not been set reads as unsupported, not as
	/// editable or pending.
	/// </summary>
	[Guid("B4057F10-7B4A-42B1-9D86-05197B191169")]
	public enum EObjectState
	{
        ObjectStateUnsupported = 0,
        ObjectStateUnapplicable = 1,
        ObjectStateReadOnly = 2,
        ObjectStateEditable = 3,
        ObjectStatePending = 4,
    }


	/// <summary>
	/// OperationCompleted is 0, so a field of this type that has never been assigned already reads
	/// as completed.
	/// </summary>
	[Guid("37234C56-9AD8-48F7-AF7B-F8F7CBC8C6A4")]
	public enum EOperationState
	{
        OperationCompleted = 0,
        OperationInProgress = 1,
        OperationHardwareFailure = 2,
        OperationCommunicationTimeout = 3,
        OperationMissingFileFailure = 4,
        OperationFileCompareFailed = 5,
        OperationAnalyzingRequest = 6,
        OperationNoUpdate = 7,
	}


	[Guid("94912C15-8F6C-4E3E-99BC-E22530E1722F")]
	public enum EOpticalConnAlarmTypeRx
	{
        OptConnAlarmTypeRxLos = 0,
        OptConnAlarmTypeRxFrequency = 1,
	}


	[Guid("DF2B381A-EDFA-497F-B666-D623C0F1D539")]
	public enum EPathAlarmType
	{
        PathAlarmTypeAis = 0,
        PathAlarmTypeRdi = 1,
        PathAlarmTypeErdiPsd = 2,
        PathAlarmTypeErdiPcd = 3,
        PathAlarmTypeErdiPpd = 4,
        PathAlarmTypeLom = 5,
        PathAlarmTypeLop = 6,
        PathAlarmTypeTim = 7,
        PathAlarmTypePlm = 8,
        PathAlarmTypePdi = 9,
        PathAlarmTypeUneq = 10,
	}


	[Guid("812A1324-18EC-4577-8FC9-315723D8B591")]
	public enum EPathErrorType
	{
        PathErrorTypeB3 = 0,
        PathErrorTypeRei = 1,
	}


	[Guid("E23611E0-0EDC-4E21-A14E-D624088038E1")]
	public enum EPathOhByte
	{
        PathOhByteJ1 = 0,
        PathOhByteB3 = 1,
        PathOhByteC2 = 2,
        PathOhByteG1 = 3,
        PathOhByteF2 = 4,
        PathOhByteH4 = 5,
        PathOhByteZ3F3 = 6,
        PathOhByteZ4K3 = 7,
        PathOhByteZ5N1 = 8,
	}


	/// <summary>
	/// Each member's suffix is its value written in hexadecimal: _12 is 18, _1A is 26, _CF is 207,
	/// _E1 is 225. Values 7 to 17, 29 to 31, 33 to 206, 208 to 224 and 253 have no member, so such
	/// a number cast in shows as a plain integer. Every named value is at most 255, so converting a
	/// named member to byte keeps its value.
	/// </summary>
	[Guid("78CBF28E-0EAB-4222-A1C2-FC8797CF9B7F")]
	public enum EPathSignalLabelSdh
	{
        PathSignalLabelSdh_0 = 0,
        PathSignalLabelSdh_1 = 1,
        PathSignalLabelSdh_2 = 2,
        PathSignalLabelSdh_3 = 3,
        PathSignalLabelSdh_4 = 4,
        PathSignalLabelSdh_5 = 5,
        PathSignalLabelSdh_6 = 6,
        PathSignalLabelSdh_12 = 18,
        PathSignalLabelSdh_13 = 19,
        PathSignalLabelSdh_14 = 20,
        PathSignalLabelSdh_15 = 21,
        PathSignalLabelSdh_16 = 22,
        PathSignalLabelSdh_17 = 23,
        PathSignalLabelSdh_18 = 24,
        PathSignalLabelSdh_19 = 25,
        PathSignalLabelSdh_1A = 26,
        PathSignalLabelSdh_1B = 27,
        PathSignalLabelSdh_1C = 28,
        PathSignalLabelSdh_20 = 32,
        PathSignalLabelSdh_CF = 207,
        PathSignalLabelSdh_E1 = 225,
        PathSignalLabelSdh_E2 = 226,
        PathSignalLabelSdh_E3 = 227,
        PathSignalLabelSdh_E4 = 228,
        PathSignalLabelSdh_E5 = 229,
        PathSignalLabelSdh_E6 = 230,
        PathSignalLabelSdh_E7 = 231,
        PathSignalLabelSdh_E8 = 232,
        PathSignalLabelSdh_E9 = 233,
        PathSignalLabelSdh_EA = 234,
        PathSignalLabelSdh_EB = 235,
        PathSignalLabelSdh_EC = 236,
        PathSignalLabelSdh_ED = 237,
        PathSignalLabelSdh_EE = 238,
        PathSignalLabelSdh_EF = 239,
        PathSignalLabelSdh_F0 = 240,
        PathSignalLabelSdh_F1 = 241,
        PathSignalLabelSdh_F2 = 242,
        PathSignalLabelSdh_F3 = 243,
        PathSignalLabelSdh_F4 = 244,
        PathSignalLabelSdh_F5 = 245,
        PathSignalLabelSdh_F6 = 246,
        PathSignalLabelSdh_F7 = 247,
        PathSignalLabelSdh_F8 = 248,
        PathSignalLabelSdh_F9 = 249,
        PathSignalLabelSdh_FA = 250,
        PathSignalLabelSdh_FB = 251,
        PathSignalLabelSdh_FC = 252,
        PathSignalLabelSdh_FE = 254,
        PathSignalLabelSdh_FF = 255,
	}


	/// <summary>
	/// Values are positions 0 to 16 in the list and digits in member names are not the values:
	/// Pattern2e31 is 7 and Pattern3in24 is 15. Pattern2e6 is 0 and so is the default.
	/// </summary>
	[Guid("27C67C86-3EC1-4B53-9C4B-43229CA5E00A")]
	public enum EPattern
	{
        Pattern2e6 = 0,
        Pattern2e7 = 1,
        Pattern2e9 = 2,
        Pattern2e11 = 3,
        Pattern2e15 = 4,
        Pattern2e20 = 5,
        Pattern2e23 = 6,
        Pattern2e31 = 7,
        PatternQrss = 8,
        Pattern1100 = 9,
        Pattern1010 = 10,
        Pattern1111 = 11,
        Pattern0000 = 12,
        Pattern1in8 = 13,
        Pattern1in16 = 14,
        Pattern3in24 = 15,
        PatternUser = 16,
	}


	[Guid("B35EF9FA-7041-45F3-9A1A-EB0235177271")]
	public enum EPatternAlarmType
	{
        PatternAlarmTypeLss = 0,
	}


	[Guid("C72B6FA0-AD1E-43FE-B163-CF1EA6A539F6")]
	public enum EPatternErrorType
	{
        PatternErrorTypeBitError = 0,
    }
}
