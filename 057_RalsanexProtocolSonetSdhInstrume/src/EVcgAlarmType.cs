/*
 * Alarm kinds for a VCG as a whole, valued 0 to 5. The Summary entries gather the per-member
 * kinds, but their numbers differ from EVcgMemberAlarmType, for example LomSummary is 2 while
 * VcgMemberAlarmTypeLom is 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'EVcgAlarmType'
	//===================
	[Guid("73906776-4AF4-4BCF-A4BC-D62F137BED4C")]
	public enum EVcgAlarmType
	{
		VcgAlarmTypeLoa,
		VcgAlarmTypePathAlarmSummary,
		VcgAlarmTypeLomSummary,
		VcgAlarmTypeOom1Summary,
		VcgAlarmTypeOom2Summary,
		VcgAlarmTypeSqmSummary
	}
	//===================
	#endregion
}
