/*
 * Alarm kinds per VCG member, valued 0 to 4. PathAlarmSummary is 4 here but 1 in EVcgAlarmType, so
 * the two enums cannot be converted into each other by number.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'EVcgMemberAlarmType'
	//======================
	[Guid("F03F3824-2B66-4428-AAA0-C7BA29D6AFEC")]
	public enum EVcgMemberAlarmType
	{
		VcgMemberAlarmTypeLom,
		VcgMemberAlarmTypeOom1,
		VcgMemberAlarmTypeOom2,
		VcgMemberAlarmTypeSqm,
		VcgMemberAlarmTypePathAlarmSummary
	}
	//======================
	#endregion
}
