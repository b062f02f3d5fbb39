/*
 * Test-level alarm list holding only TestAlarmLoc, which takes the implicit value 0.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETestAlarms'
	//=================
	[Guid("560E5CF5-CCAA-4411-9CDE-E08889DFCF80")]
	public enum ETestAlarms
	{
		TestAlarmLoc
	}
	//=================
	#endregion
}
