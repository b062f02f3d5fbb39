using Ralsanex.Kernos.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Values step by 10, leaving room to insert mappings without renumbering stored ones.
    /// </summary>
    public enum SonetSdhMapping
	{
		None = 0,
		Sts1 = 10,
		Sts1Vt15 = 20,
		Sts1Vt2 = 30,
		Sts1Vt6 = 40,
		Sts3c = 50,
		Sts12c = 60,
		Sts48c = 70,
		Sts192c = 80,
		Sts768c = 90,
		Sonet_Max = 95,
		Au3 = 100,
		Au3Tu11 = 110,
		Au3Tu12 = 120,
		Au3Tu2 = 130,
		Au4 = 140,
		Au4Tu11 = 150,
		Au4Tu12 = 160,
		Au4Tu2 = 170,
		Au4Tu3 = 180,
		Au44c = 190,
		Au416c = 200,
		Au464c = 210,
		Au4256c = 220,

		/// <summary>
		/// The same mappings under the numbered names of the instrument's mapping tables (HoN and LoN as in
		/// HoType and LoType: HoNMapHoN a path alone, HoNMapLoMMap a low-order path in it).
		/// </summary>
		Ho1 = Sts1, Ho1MapLo1Map = Sts1Vt15, Ho1MapLo2Map = Sts1Vt2, Ho1MapLo3Map = Sts1Vt6,
		Ho2MapHo2 = Sts3c, Ho3MapHo3 = Sts12c, Ho4MapHo4 = Sts48c, Ho5MapHo5 = Sts192c, Ho6MapHo6 = Sts768c,
		Ho7MapHo7 = Au3, Ho7MapLo4Map = Au3Tu11, Ho7MapLo5Map = Au3Tu12, Ho7MapLo6Map = Au3Tu2,
		Ho8MapHo8 = Au4, Ho8MapLo4Map = Au4Tu11, Ho8MapLo5Map = Au4Tu12, Ho8MapLo6Map = Au4Tu2, Ho8MapLo7Map = Au4Tu3,
		Ho9MapHo9 = Au44c, Ho10MapHo10 = Au416c, Ho11MapHo11 = Au464c, Ho12MapHo12 = Au4256c,

		/// <summary>
		/// The mappings of the factory's mapping list under its container names: its 22 names are the 22 mappings
		/// above, each once, as the pattern interconnect (128) that keys its links on the list expects.
		/// </summary>
		VC3 = Au3, VC4_1C = Au4, VC4_4C = Au44c, VC4_16C = Au416c, VC4_64C = Au464c,
		ATM = Sts1, VC12Mux = Au4Tu12, VC3Mux = Au4Tu3, VC4Mux = Au4Tu11, VC4Tug = Au4Tu2, C4 = Sts3c,
		VC12_2 = Au3Tu11, VC12_3 = Au3Tu12, VC12_4 = Au3Tu2, VC12_22V = Sts1Vt15, VC12_23V = Sts1Vt2, VC12_24V = Sts1Vt6, VC12_25V = Sts768c,
		VC4_4C1 = Sts12c, VC4_4C2 = Sts48c, VC4_16C2 = Sts192c, VC4_64C2 = Au4256c
	}	

	/// <summary>
	/// Stored numerically, so existing values must keep their numbers when members are added.
	/// </summary>
	public enum RateType
	{
		None = 0,
		Sts1e = 10,
		Sts3e = 20,
		Oc3 = 30,
		Oc12 = 40,
		Oc48 = 50,
		Oc192 = 60,
		Oc768 = 70,
		Sonet_Max = 75,
		Stm0e = 80,
		Stm1e = 90,
		Stm1 = 100,
		Stm4 = 110,
		Stm16 = 120,
		Stm64 = 130,
		Stm256 = 140,

		/// <summary>
		/// The same rates under the other names the instrument code gives them. The factory's rate list and the
		/// hardware configuration's rate map name the 14 rates above once each; their names that match no rate
		/// (OC-9, OC-18, OC-24, OC-256, STM-3e) are the rates the others leave out.
		/// </summary>
		Sts1 = Sts1e, Stm0 = Stm0e,
		OC3 = Oc3, OC12 = Oc12, OC48 = Oc48, OC192 = Oc192,
		STM1e = Stm1e, STM1 = Stm1, STM4 = Stm4, STM16 = Stm16, STM64 = Stm64,
		OC9 = Sts1e, OC18 = Sts3e, OC24 = Stm256, OC256 = Oc768, STM3e = Stm0e,
		// Names 107 (Client.SonetSdh) gives these values.
		Oc1 = Sts1,
		Oc192c = Oc192,
		Oc768c = Oc768,
		Rate2_5G = Oc48,
		Rate625M = Oc12,
		Undefined = None,
		Stm_4c = Oc12,
		Stm_16c = Oc48
	}

	public enum LoType
	{
		None = 0,
		Vt15 = 10,
		Vt2 = 20,
		Vt6 = 30,
		Sonet_Max = 35,
		Tu11 = 40,
		Tu12 = 50,
		Tu2 = 60,
		Tu3 = 70,

		/// <summary>
		/// The same types under the names the instrument code gives them: the numbered forms of its mapping
		/// tables (Lo1 to Lo3 the VT1.5, VT2 and VT6, Lo4 to Lo7 the TU-11, TU-12, TU-2 and TU-3) and the
		/// container names of its hardware configuration and interconnects (VC-11, VC-12 and VC-3 in their TU).
		/// </summary>
		Lo1 = Vt15, Lo2 = Vt2, Lo3 = Vt6, Lo4 = Tu11, Lo5 = Tu12, Lo6 = Tu2, Lo7 = Tu3,
		Vt1_5 = Vt15, VT15 = Vt15, VT2 = Vt2, VC11 = Tu11, VC12 = Tu12, VC3 = Tu3,

		/// <summary>
		/// The other names of the factory's low-order list and the hardware configuration's map, which name the
		/// seven types once each: the ones VC-12 and VC-3 leave out.
		/// </summary>
		VC12_2V = Vt15, VC12_3V = Vt2, VC12_4V = Vt6, VC3_2V = Tu11, VC3_3V = Tu2,
		// Names 107 (Client.SonetSdh) gives these values.
		Disabled = None,
		NoChannel = None,
		NoLop = None,
		Off = None,
		Undefined = None,
		Tu3Lop = Tu3,
		Other = None,
		PDH_OTHER = None,
		Sts1 = None,
		C4c = None,
		Lvc12OnTu3Container = Tu3,
		VC_11_VC_2_VC_12 = Tu3,
		LoPtePath = Tu3
	}

	/// <summary>
	/// Max is a count sentinel, not a selectable traffic type.
	/// </summary>
	public enum SdhBackgroundTraffic
	{
		Ais = 0,       
		Unequipped,
		Equipped,
		Max
	}

	public enum SdhRsLayerAlarmType
	{
		Lof = 0,       
        Sef,
        Tim,
		// Names 107 (Client.SonetSdh) gives these values.
		TIM_S = Tim,
		Oof = Sef
	}

	public enum SdhRsLayerErrorType
	{
		B1 = 0,       
        Fas,
		// Names 107 (Client.SonetSdh) gives these values.
		RsB1 = B1
	}

	public enum SdhMsLayerAlarmType
	{
		Ais = 0,       
        Rdi
	}

	public enum SdhMsLayerErrorType
	{
		B2 = 0,     
        Rei,
		// Names 107 (Client.SonetSdh) gives these values.
		MsB2 = B2,
		MsReil = Rei,
		Reil = Rei
	}

	/// <summary>
	/// Member order sets the numeric values, so insert new alarms only at the end.
	/// </summary>
	public enum SdhPathAlarmType
	{
		Ais = 0,       
        Rdi,  
        ErdiPsd,
        ErdiPcd,
        ErdiPpd,
        Lom,
        Lop,
        Tim,
        Plm,
        Pdi,
        Uneq,
		// Names 107 (Client.SonetSdh) gives these values.
		AlarmIndicationSignal = Ais,
		LossOfMultiFrame = Lom,
		LossOfPointer = Lop,
		PayloadLabelMismatch = Plm,
		TraceIdentifierMismatch = Tim,
		UnequippedSignal = Uneq,
		UneqC = Uneq,
		PathErdiVcd = ErdiPcd,
		PathErdiVpd = ErdiPpd,
		PathErdiVsd = ErdiPsd,
		Vcd = ErdiPcd,
		Vpd = ErdiPpd,
		Vsd = ErdiPsd,
		CONNECTIVITY_DEFECT = ErdiPcd,
		PAYLOAD_DEFECT = ErdiPpd,
		SERVER_DEFECT = ErdiPsd,
		EnhancedRemoteDefectIncomingSignal = Rdi,
		PathStabilityDefectIncomingSignal = ErdiPsd,
		PathConfigurationDefectIncomingSignal = ErdiPcd,
		PayloadDefectIncomingSignal = ErdiPpd,
		PathDegradeIncomingSignal = Pdi
	}

	public enum SdhPathErrorType
	{
		B3 = 0,       
        Rei,
		// Names 107 (Client.SonetSdh) gives these values.
		PathB3 = B3,
		Bip2 = B3
	}

	public enum SdhLowPathAlarmType
	{
		Ais = 0,       
        Rdi,
        ErdiVsd,
        ErdiVcd,
        ErdiVpd,
        Rfi,
        Lop,
        Tim,
        Plm,
        Uneq,
		// Names 107 (Client.SonetSdh) gives these values.
		CONNECTIVITY_DEFECT = ErdiVcd,
		PAYLOAD_DEFECT = ErdiVpd,
		SERVER_DEFECT = ErdiVsd
	}

	public enum SdhLowPathErrorType
	{
		Bip2 = 0,       
        Rei,
		// Names 107 (Client.SonetSdh) gives these values.
		Bip8 = Bip2
	}

	public enum PathOverheadByteId
	{
		J1 = 0,
        B3,
        C2,
        G1,
        F2,
        H4,
        F3,
        K3,
        N1,
		// Names 107 (Client.SonetSdh) gives these values.
		BipV5 = B3
	}

	/// <summary>
	/// Selects which overhead bytes carry the REI count at STM-64.
	/// </summary>
	public enum Stm64ReiComputationMethod
	{
		M1Only = 0,       
        M0M1
	}

	public enum LowPathOverheadByteId
	{
		V5 = 0,
        J2,
        N2,
        K4
	}

	public enum PointerId
	{
        Increment = 0,
		Decrement,       
        NewPtrNdf,
        NewPtrNoNdf,
        // Names 107 (Client.SonetSdh) gives these values.
        Ndf = NewPtrNdf
	}

	/// <summary>
	/// Names carry the byte value itself, so the numeric value and the name must stay equal.
	/// </summary>
	public enum PathSignalLabel
	{
		_0x00 = 0x00,
		_0x01 = 0x01,
		_0x02 = 0x02,
		_0x03 = 0x03,
		_0x04 = 0x04,
		_0x05 = 0x05,
		_0x06 = 0x06,
		_0x12 = 0x12,
		_0x13 = 0x13,
		_0x14 = 0x14,
		_0x15 = 0x15,
		_0x16 = 0x16,
		_0x17 = 0x17,
		_0x18 = 0x18,
		_0x19 = 0x19,
		_0x1A = 0x1A,
		_0x1B = 0x1B,
		_0x1C = 0x1C,
		_0x20 = 0x20,
		_0xCF = 0xCF,
		_0xE1 = 0xE1,
		_0xE2 = 0xE2,
		_0xE3 = 0xE3,
		_0xE4 = 0xE4,
		_0xE5 = 0xE5,
		_0xE6 = 0xE6,
		_0xE7 = 0xE7,
		_0xE8 = 0xE8,
		_0xE9 = 0xE9,
		_0xEA = 0xEA,
		_0xEB = 0xEB,
		_0xEC = 0xEC,
		_0xED = 0xED,
		_0xEE = 0xEE,
		_0xEF = 0xEF,
		_0xF0 = 0xF0,
		_0xF1 = 0xF1,
		_0xF2 = 0xF2,
		_0xF3 = 0xF3,
		_0xF4 = 0xF4,
		_0xF5 = 0xF5,
		_0xF6 = 0xF6,
		_0xF7 = 0xF7,
		_0xF8 = 0xF8,
		_0xF9 = 0xF9,
		_0xFA = 0xFA,
		_0xFB = 0xFB,
		_0xFC = 0xFC,
		_0xFE = 0xFE,
		_0xFF = 0xFF,
		// Names 107 (Client.SonetSdh) gives these values.
		Eq_1 = _0x01,
		Eq_2 = _0x02,
		Eq_3 = _0x03,
		Eq_4 = _0x04,
		Eq_5 = _0x05,
		Eq_6 = _0x06,
		Eq_18 = _0x12,
		Eq_19 = _0x13,
		Eq_20 = _0x14,
		Eq_21 = _0x15,
		Eq_22 = _0x16,
		Eq_23 = _0x17,
		Eq_24 = _0x18,
		Eq_25 = _0x19,
		Eq_26 = _0x1A,
		Eq_27 = _0x1B,
		Eq_28 = _0x1C,
		Eq_32 = _0x20,
		Eq_207 = _0xCF,
		Eq_254 = _0xFE,
		Unequipped = _0xFF,
		Equipped = _0x01,
		NonSpecific = _0x04,
		Tug = _0x03,
		BulkVtStructure = _0x02,
		LockedModePdi = _0xCF,
		ATM = _0x12,
		DqDbPuJ1Payload = _0x13,
		Hdlc = _0x20,
		Gfp = _0x1B,
		ProprietaryUseNokiaC2F9 = _0xF9,
		ProprietaryUsePortTbV5WaveEdgeC2E5 = _0xE5,
		ProprietaryUsePortTbV5WaveEdgeC2E7 = _0xE7,
		ProprietaryUsePortTbV5WaveEdgeC2Ef = _0xEF,
		ProprietaryUseRedBackRn483C2F0 = _0xF0,
		ProprietaryUseRedBackRn483C2F1 = _0xF1,
		// Names 107 (Client.SonetSdh) gives these values.
		SonetReserved1 = _0x00,
		SdhReserved1 = _0x00,
		SonetReserved5 = _0x05,
		SonetReserved6 = _0x06,
		SdhReserved5 = _0x05,
		SdhReserved6 = _0x06,
		Only8BitsTransport = _0x14,
		ScrambledDriLc = _0x15,
		CemMac = _0x16,
		Smt = _0x17,
		MultiService = _0x18,
		ImplementationIdentifier = _0x19,
		GfpExtensionHeader = _0x1A,
		DxiDsuEtfPlcp = _0x1C,
		ProprietaryUseFeZc = _0xE1,
		ProprietaryUseHolTransport = _0xE2,
		ProprietaryUsePortGbe = _0xE3,
		ProprietaryUseHolTransportAndPortGbe = _0xE4,
		ProprietaryUsePhxMonarch = _0xE6,
		ProprietaryUseCanada = _0xE8,
		Shunt = _0xE9,
		ProprietaryUserHolTransportFeVideoOarcAndDragon = _0xEA,
		ProprietaryUserHolTransportINetenseAndPortGbe = _0xEB,
		ProprietaryUsePortGbeE2 = _0xEC,
		ProprietaryUseBreezcomm = _0xED,
		ProprietaryUsePortGbeEe = _0xEE,
		ProprietaryUsePmc = _0xF2,
		ProprietaryUseAdvaMetNetwork = _0xF3,
		ProprietaryUseGridConnect = _0xF4,
		ProprietaryUseSiemensLamina = _0xF5,
		ProprietaryUseAtLink = _0xF6,
		ProprietaryUseCostWatchProCesaProCorioProTransourcesStar = _0xF7,
		ProprietaryUseGdm = _0xF8,
		ProprietaryUseAcss = _0xFA,
		ProprietaryUseCima = _0xFB,
		ProprietaryUseSiemensMarlin = _0xFC,
		ProprietaryUseDsp = _0xFE
	}

	public enum VtSignalLabel
	{
		_0x00 = 0x00,
		_0x01 = 0x01,
		_0x02 = 0x02,
		_0x03 = 0x03,
		_0x04 = 0x04,
		_0x05 = 0x05,
		_0x06 = 0x06,
		_0x07 = 0x07,
		// Names 107 (Client.SonetSdh) gives these values.
		Eq_1 = _0x01,
		Eq_2 = _0x02,
		Eq_3 = _0x03,
		Eq_4 = _0x04,
		Eq_5 = _0x05,
		Eq_6 = _0x06,
		Unequipped = _0x07,
		Equipped = _0x01,
		Asynchronous = _0x02,
		BitSynchronous = _0x03,
		ByteSynchronous = _0x04,
		SonetReserved1 = _0x00,
		SdhReserved1 = _0x00,
		SonetReserved5 = _0x05,
		SonetReserved6 = _0x06,
		SdhReserved5 = _0x05,
		SdhReserved6 = _0x06
	}

	public enum VtExtendedSignalLabel
	{
		_0x00 = 0x00,
		_0x01 = 0x01,
		_0x02 = 0x02,
		_0x03 = 0x03,
		_0x04 = 0x04,
		_0x05 = 0x05,
		_0x06 = 0x06,
		_0x07 = 0x07,
		_0x08 = 0x08,
		_0x09 = 0x09,
		_0x0A = 0x0A,
		_0x0B = 0x0B,
		_0x0C = 0x0C,
		_0x0D = 0x0D
	}

	public enum PointerAction
	{
		Increment = 0,
		Decrement,
		// Names 107 (Client.SonetSdh) gives these values.
		Minus = Decrement,
		Plus = Increment
	}

	/// <summary>
	/// Four-bit message value; names give the decimal value of the bits.
	/// </summary>
	public enum SyncStatusMessage
	{
		_0 = 0b0000,
		_1 = 0b0001,
		_2 = 0b0010,
		_3 = 0b0011,
		_4 = 0b0100,
		_5 = 0b0101,
		_6 = 0b0110,
		_7 = 0b0111,
		_8 = 0b1000,
		_9 = 0b1001,
		_10 = 0b1010,
		_11 = 0b1011,
		_12 = 0b1100,
		_13 = 0b1101,
		_14 = 0b1110,
		_15 = 0b1111,
		// Names 107 (Client.SonetSdh) gives these values.
		SdhS1DecodedMessage0 = _0,
		SdhS1DecodedMessage1 = _1,
		SdhS1DecodedMessage2 = _2,
		SdhS1DecodedMessage3 = _3,
		SdhS1DecodedMessage4 = _4,
		SdhS1DecodedMessage5 = _5,
		SdhS1DecodedMessage6 = _6,
		SdhS1DecodedMessage7 = _7,
		SdhS1DecodedMessage8 = _8,
		SdhS1DecodedMessage9 = _9,
		SdhS1DecodedMessage10 = _10,
		SdhS1DecodedMessage11 = _11,
		SdhS1DecodedMessage12 = _12,
		SdhS1DecodedMessage13 = _13,
		SdhS1DecodedMessage14 = _14,
		SdhS1DecodedMessage15 = _15,
		SonetS1DecodedMessage0 = _0,
		SonetS1DecodedMessage1 = _1,
		SonetS1DecodedMessage2 = _2,
		SonetS1DecodedMessage3 = _3,
		SonetS1DecodedMessage4 = _4,
		SonetS1DecodedMessage5 = _5,
		SonetS1DecodedMessage6 = _6,
		SonetS1DecodedMessage7 = _7,
		SonetS1DecodedMessage8 = _8,
		SonetS1DecodedMessage9 = _9,
		SonetS1DecodedMessage10 = _10,
		SonetS1DecodedMessage11 = _11,
		SonetS1DecodedMessage12 = _12,
		SonetS1DecodedMessage13 = _13,
		SonetS1DecodedMessage14 = _14,
		SonetS1DecodedMessage15 = _15
	}

	/// <summary>
	/// Two-bit field, names spell the binary value.
	/// </summary>
	public enum SsBits
	{
		_00 = 0b00,
		_01 = 0b01,
		_10 = 0b10,
		_11 = 0b11,
		// Names 107 (Client.SonetSdh) gives these values.
		Ssb1 = _00,
		Ssb2 = _01,
		Ssb3 = _10,
		Ssb4 = _11,
		One = _01,
		Two = _10,
		Three = _11,
		None = _00,
		Unspecified = _00,
		Reserved = _01,
		ReservedAnsi = _10,
		NotSynchronized = _11
	}

	public enum MsOverheadByteId
	{
		H1 = 0,
		H2,
		H3,
		B2,
		K1,
		K2,
		D4,
		D5,
		D6,
		D7,
		D8,
		D9,
		D10,
		D11,
		D12,
		S1Z1,
		M0M1Z2,
		E2
	}

	public enum RsOverheadByteId
	{
		A1 = 0,
		A2,
		J0Z0,
		B1,
		E1,
		F1,
		D1,
		D2,
		D3,
	}

	/// <summary>
	/// Explicit hex values, apparently shared with an external encoding, so keep them fixed.
	/// </summary>
	public enum PointerSequenceId
	{
		None = 00,
		SinglePointerOppositePolarity = 0x01,
		RegularPointerPlusDouble = 0x02,
		RegularPointerPlusMissing = 0x03,
		DoublePointerOppositePolarity = 0x04,
		SinglePointerAdjustment = 0x05,
		BurstPointerAdjustment = 0x06,
		PhaseTransient= 0x07,
		Periodic873 = 0x08,
		Periodic873WithAdd = 0x09,
		Periodic873WithCancel = 0x0a,
		PeriodicContinuous = 0x0B,
		PeriodicContinuousWithAdd = 0x0C,
		PeriodicContinuousWithCancel = 0x0D,
		Periodic261 = 0x0E,
		Periodic261WithAdd = 0x0F,
		Periodic261WithCancel = 0x10,
		// Names 107 (Client.SonetSdh) gives these values.
		PtrSeqSeqNoPointerAdjustment = None,
		PtrSeqSingleAdjustment = SinglePointerAdjustment,
		PtrSeqOppositePolaritySinglePointerAdjustment = SinglePointerOppositePolarity,
		PtrSeqDoublePointerAdjustmentSetOppositePolarity = DoublePointerOppositePolarity,
		PtrSeqNpointerPlusDoublePointerAdjustmentGroup = RegularPointerPlusDouble,
		PtrSeqNpointerPlusMissingPointerAdjustmentGroup = RegularPointerPlusMissing,
		PtrSeqBurstAdjustment = BurstPointerAdjustment,
		PtrSeqTransientModePhase = PhaseTransient,
		PtrSeqPeriodic87Dot3Add0Cancel0 = Periodic873,
		PtrSeqPeriodic87Dot3Add1Cancel0 = Periodic873WithAdd,
		PtrSeqPeriodic87Dot3Add0Cancel2 = Periodic873WithCancel,
		PtrSeqPeriodic26Dot1Add0Cancel0 = Periodic261,
		PtrSeqPeriodic26Dot1Add1Cancel0 = Periodic261WithAdd,
		PtrSeqPeriodic26Dot1Add0Cancel2 = Periodic261WithCancel,
		PtrSeqPeriodicContinous0Add0Cancel0 = PeriodicContinuous,
		PtrSeqPeriodicContinous0Add1Cancel0 = PeriodicContinuousWithAdd,
		PtrSeqPeriodicContinous0Add0Cancel2 = PeriodicContinuousWithCancel,
		PointerAdjustTxSequenceRegIncrementPointerAdjust = SinglePointerAdjustment,
		PointerAdjustTxSequenceRegIncrement1ByteOppositePolarity = SinglePointerOppositePolarity,
		PointerAdjustTxSequenceRegIncrement2ByteOppositePolarity = DoublePointerOppositePolarity,
		PointerAdjustTxSequenceRegIncrementPlusOneDouble = RegularPointerPlusDouble,
		PointerAdjustTxSequenceRegIncrementPlusOneMissing = RegularPointerPlusMissing,
		PointerAdjustTxSequenceRegIncrementTriggerableBurstOf8 = BurstPointerAdjustment,
		PointerAdjustTxSequenceRegIncrementPhaseTransient650ppm = PhaseTransient,
		PointerAdjustTxSequenceRegIncrement873Pattern = Periodic873,
		PointerAdjustTxSequenceRegIncrement873PatternWithAdd = Periodic873WithAdd,
		PointerAdjustTxSequenceRegIncrement873PatternWithCancel = Periodic873WithCancel,
		PointerAdjustTxSequenceRegIncrement261Pattern = Periodic261,
		PointerAdjustTxSequenceRegIncrement261PatternWithAdd = Periodic261WithAdd,
		PointerAdjustTxSequenceRegIncrement261PatternWithCancel = Periodic261WithCancel,
		PointerAdjustTxSequenceRegIncrement53SliceCycleContinuous142ppm = PeriodicContinuous,
		PointerAdjustTxSequenceRegIncrement53SliceCycleContinuous142ppmWithAdd = PeriodicContinuousWithAdd,
		PointerAdjustTxSequenceRegIncrement53SliceCycleContinuous142ppmWithCancel = PeriodicContinuousWithCancel
	}

	/// <summary>
	/// Phases a pointer sequence reports while running.
	/// </summary>
	public enum PointerSequenceStatus
	{
		StaticPointer = 0x00,
		Initialization = 0x01,
		CoolDown = 0x02,
		Sequence = 0x03
	}

	/// <summary>
	/// Values are codes, not in size order: 1 byte is 0x02.
	/// </summary>
	public enum TraceFormat
	{
		_16Bytes = 0x00,
		_64Bytes = 0x01,
		_1Byte = 0x02,
		// Names 107 (Client.SonetSdh) gives these values.
		CRC7 = _16Bytes,
		CarriageReturnLinefeed = _64Bytes,
		StringWithoutCR = _1Byte
	}

	/// <summary>
	/// Tandem connection error kinds, numbered by member order.
	/// </summary>
	public enum TcmErrorType
	{
		Iec = 0,
		Bip,
		Rei,
		Oei,
		Viol,
		// Names 107 (Client.SonetSdh) gives these values.
		Re = Rei,
		ViolFailure = Viol
	}

	public enum TcmAlarmType
	{
		Ltc = 0,
		Uneq,
		IAis,
		Rdi,
		Odi,
		Tim,
		// Names 107 (Client.SonetSdh) gives these values.
		TcmAis = IAis
	}

	public enum Tu3AlarmType
	{
		Ais = 0,       
		Rdi,
		ErdiPsd,
		ErdiPcd,
		ErdiPpd,
		Lom,
		Lop,
		Tim,
		Plm,
		Pdi,
		Uneq
	}

	public enum Tu3ErrorType
	{
		B3 = 0,       
		Rei
	}
}
