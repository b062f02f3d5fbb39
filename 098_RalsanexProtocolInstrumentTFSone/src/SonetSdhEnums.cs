/*
 * Enumerations naming SONET/SDH mappings, rates, low-order types, alarm and error kinds, overhead
 * bytes, pointer actions, and signal-label and status codes. Many members carry explicit integers,
 * so each name's number is fixed here rather than by member order, and changing one changes the
 * integer behind that name.
 */
using Ralsanex.Kernos.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Values step by 10, and Sonet_Max (95) splits the list: every Sts mapping lies below it and
    /// every Au mapping above. For example, Sts3c is 50, below 95, and Au4 is 140, above it.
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
	}	

	/// <summary>
	/// Same layout, with Sonet_Max at 75. Sts and Oc rates fall below it and Stm rates above, for
	/// example Oc48 = 50 and Stm16 = 120.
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
	}

	/// <summary>
	/// Sonet_Max (35) sits between the Vt types (10 to 30) and the Tu types (40 to 70).
	/// </summary>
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
	}

	/// <summary>
	/// Members count from 0, so Max ends up as 3, the number of members before it.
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
	}

	public enum SdhRsLayerErrorType
	{
		B1 = 0,       
        Fas,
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
	}

	/// <summary>
	/// Implicit values run from 0 to 10 in declaration order. Tu3AlarmType lists the same names in
	/// the same order, so equal names share the same integer.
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
	}

	public enum SdhPathErrorType
	{
		B3 = 0,       
        Rei,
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
	}

	public enum SdhLowPathErrorType
	{
		Bip2 = 0,       
        Rei,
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
	}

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

	/// <summary>
	/// Increment and Decrement have the same values, 0 and 1, as in PointerAction, which has only
	/// those two members.
	/// </summary>
	public enum PointerId
	{
        Increment = 0,
		Decrement,       
        NewPtrNdf,
        NewPtrNoNdf,
	}

	/// <summary>
	/// Each member's name spells its own hex value behind an underscore, because an identifier
	/// cannot start with a digit. The values are not contiguous.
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
	}

	/// <summary>
	/// Covers 0 to 7, the values of three bits. VtExtendedSignalLabel continues the same naming up
	/// to 0x0D.
	/// </summary>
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
	}

	/// <summary>
	/// Each name is the decimal form of its binary literal; for example, _10 is 0b1010. Every
	/// four-bit value from 0 to 15 appears once.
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
	}

	/// <summary>
	/// Lists all four two-bit combinations, each named by its bit pattern.
	/// </summary>
	public enum SsBits
	{
		_00 = 0b00,
		_01 = 0b01,
		_10 = 0b10,
		_11 = 0b11,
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
	/// The 00 literal is plain zero, because C# has no octal literals. Values then run contiguously
	/// from 0x01 to 0x10.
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
	}

	public enum PointerSequenceStatus
	{
		StaticPointer = 0x00,
		Initialization = 0x01,
		CoolDown = 0x02,
		Sequence = 0x03
	}

	/// <summary>
	/// Values are not in size order: the 1-byte format is 2, coming after the 16- and 64-byte
	/// formats.
	/// </summary>
	public enum TraceFormat
	{
		_16Bytes = 0x00,
		_64Bytes = 0x01,
		_1Byte = 0x02,
	}

	public enum TcmErrorType
	{
		Iec = 0,
		Bip,
		Rei,
		Oei,
		Viol,
	}

	public enum TcmAlarmType
	{
		Ltc = 0,
		Uneq,
		IAis,
		Rdi,
		Odi,
		Tim,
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

	/// <summary>
	/// Has the same names and values as SdhPathErrorType.
	/// </summary>
	public enum Tu3ErrorType
	{
		B3 = 0,       
		Rei
	}
}
