/*
 * Trigger codes for SDT, each packing a layer and an event into one 32-bit value. The upper 16
 * bits equal the ESdtLayer number. The next hex digit separates alarm events (1) from error events
 * (2), matching the split between ERegeneratorSectionAlarmType and ERegeneratorSectionErrorType.
 * The low 12 bits number the event within its group. For example, ESdtTriggerHopB3 = 0x00052000
 * reads as layer 5 (ESdtLayerHop), group 2, index 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ESdtTrigger'
	//===============
	[Guid("B1DCE861-8819-40C6-A465-A72619C00F2B")]
	public enum ESdtTrigger
	{
		/// <summary>
		/// ESdtTriggerNone takes the implicit value 0, which no layer-coded trigger can equal,
		/// since every other member has a nonzero layer half.
		/// </summary>
		ESdtTriggerNone,

		/// <summary>
		/// The two LOS triggers share group 1, index 0, and differ only in the layer half: 0x0002
		/// is ESdtLayerOptical and 0x0001 is ESdtLayerElectrical.
		/// </summary>
		ESdtTriggerLosO			= 0x00021000,
		ESdtTriggerLosE			= 0x00011000,
		/// <summary>
		/// Cv and Exz sit on the electrical layer 0x0001 but in group 2, so they rank with the
		/// error events rather than with the LOS alarm.
		/// </summary>
		ESdtTriggerCv			= 0x00012000,
		ESdtTriggerExz			= 0x00012001,
		ESdtTriggerRsLof		= 0x00031000,
		ESdtTriggerRsSef		= 0x00031001,
		ESdtTriggerRsTim		= 0x00031002,
		ESdtTriggerRsB1			= 0x00032000,

		ESdtTriggerMsAis		= 0x00041000,
		ESdtTriggerMsRdi		= 0x00041001,
		ESdtTriggerMsB2			= 0x00042000,
		ESdtTriggerMsRei		= 0x00042001,
		
		ESdtTriggerHopAis		= 0x00051000,
		ESdtTriggerHopRdi		= 0x00051001,
		ESdtTriggerHopErdiPsd	= 0x00051002,
		ESdtTriggerHopErdiPcd	= 0x00051003,
		ESdtTriggerHopErdiPpd	= 0x00051004,
		ESdtTriggerHopLom		= 0x00051005,
		ESdtTriggerHopLop		= 0x00051006,
		ESdtTriggerHopTim		= 0x00051007,
		ESdtTriggerHopPlm		= 0x00051008,
		ESdtTriggerHopPdi		= 0x00051009,
		ESdtTriggerHopUneq		= 0x0005100A,
		ESdtTriggerHopB3		= 0x00052000,
		ESdtTriggerHopRei		= 0x00052001,
		
		ESdtTriggerLopAis		= 0x00061000,
		ESdtTriggerLopRdi		= 0x00061001,
		ESdtTriggerLopErdiVsd	= 0x00061002,
		ESdtTriggerLopErdiVcd	= 0x00061003,
		ESdtTriggerLopErdiVpd	= 0x00061004,
		ESdtTriggerLopRfi		= 0x00061005,
		ESdtTriggerLopLop		= 0x00061006,
		ESdtTriggerLopTim		= 0x00061007,
		ESdtTriggerLopPlm		= 0x00061008,
		ESdtTriggerLopUneq		= 0x00061009,
		ESdtTriggerLopBip2		= 0x00062000,
		ESdtTriggerLopRei		= 0x00062001,

		ESdtTriggerTu3Ais		= 0x00071000,
		ESdtTriggerTu3Rdi		= 0x00071001,
		ESdtTriggerTu3ErdiPsd	= 0x00071002,
		ESdtTriggerTu3ErdiPcd	= 0x00071003,
		ESdtTriggerTu3ErdiPpd	= 0x00071004,
		ESdtTriggerTu3Lom		= 0x00071005,
		ESdtTriggerTu3Lop		= 0x00071006,
		ESdtTriggerTu3Tim		= 0x00071007,
		ESdtTriggerTu3Plm		= 0x00071008,
		ESdtTriggerTu3Pdi		= 0x00071009,
		ESdtTriggerTu3Uneq		= 0x0007100A,
		ESdtTriggerTu3B3		= 0x00072000,
		ESdtTriggerTu3Rei		= 0x00072001,

		/// <summary>
		/// The E-hierarchy blocks are listed from E4 down to E1 but carry the layer numbers 0x10,
		/// 0x0F, 0x0E and 0x0D, so their order in the source does not change any value.
		/// </summary>
		ESdtTriggerE4Ais		= 0x00101000,
		ESdtTriggerE4Rai		= 0x00101001,
		ESdtTriggerE4Lof		= 0x00101002,
		ESdtTriggerE4Fas		= 0x00102000,

		ESdtTriggerE3Ais		= 0x000F1000,
		ESdtTriggerE3Rai		= 0x000F1001,
		ESdtTriggerE3Lof		= 0x000F1002,
		ESdtTriggerE3Fas		= 0x000F2000,
		
		ESdtTriggerE2Ais		= 0x000E1000,
		ESdtTriggerE2Rai		= 0x000E1001,
		ESdtTriggerE2Lof		= 0x000E1002,
		ESdtTriggerE2Fas		= 0x000E2000,

		ESdtTriggerE1Ais		= 0x000D1000,
		ESdtTriggerE1Rai		= 0x000D1001,
		ESdtTriggerE1Lof		= 0x000D1002,
		ESdtTriggerE1RaiMF		= 0x000D1003,
		ESdtTriggerE1LosMF		= 0x000D1004,
		ESdtTriggerE1LosCrcMF	= 0x000D1005,
		ESdtTriggerE1Ts16Ais	= 0x000D1006,
		ESdtTriggerE1EBit		= 0x000D2000,
		ESdtTriggerE1Crc4		= 0x000D2001,
		ESdtTriggerE1Fas		= 0x000D2002,
		
		ESdtTriggerDs3Ais		= 0x000B1000,
		ESdtTriggerDs3Rai		= 0x000B1001,
		ESdtTriggerDs3Oof		= 0x000B1002,
		ESdtTriggerDs3Idle		= 0x000B1003,
		ESdtTriggerDs3CBit		= 0x000B2000,
		ESdtTriggerDs3FBit		= 0x000B2001,
		ESdtTriggerDs3PBit		= 0x000B2002,
		ESdtTriggerDs3Febe		= 0x000B2003,

		ESdtTriggerDs1Ais		= 0x00091000,
		ESdtTriggerDs1Rai		= 0x00091001,
		ESdtTriggerDs1Oof		= 0x00091002,
		ESdtTriggerDs1FBit		= 0x00092000,
		ESdtTriggerDs1Crc6		= 0x00092001,

		ESdtTriggerPatternLss		= 0x00131000,
		ESdtTriggerPatternBitError	= 0x00132000
	}
	//===============
	#endregion
}
