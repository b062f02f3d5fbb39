/*
 * Regenerator-section alarm kinds Lof, Sef and Tim take 0 to 2; the same three exist as
 * ESdtTriggerRsLof to ESdtTriggerRsTim, 0x00031000 to 0x00031002.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ERegeneratorSectionAlarmType'
	//=================================
	[Guid("BBDE777B-B3EF-47C9-AB78-E661E5BE6EBD")]
	public enum ERegeneratorSectionAlarmType
	{
		RegSectionAlarmTypeLof,
		RegSectionAlarmTypeSef,
		RegSectionAlarmTypeTim
	}
	//=================================
	#endregion
}
