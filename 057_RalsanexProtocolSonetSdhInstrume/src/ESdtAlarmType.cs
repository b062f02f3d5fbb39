/*
 * Holds the sole SDT alarm kind, SdtAlarmTypeSd, pinned explicitly to 0 rather than left to
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ESdtAlarmType'
	//=====================
	[Guid("B13285CF-1832-4278-8DD4-75075539549E")]
	public enum ESdtAlarmType
	{
		SdtAlarmTypeSd = 0
	}
	//=====================
	#endregion
}
