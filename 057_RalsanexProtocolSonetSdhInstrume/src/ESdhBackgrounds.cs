/*
 * SDH background fills SdhBackgroundAis, SdhBackgroundUnequipped and SdhBackgroundEquipped map to
 * 0, 1 and 2 in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ESdhBackgrounds'
	//=====================
	[Guid("AFECA2D9-D6BA-421C-9093-8C51717BF34D")]
	public enum ESdhBackgrounds
	{
		SdhBackgroundAis,
		SdhBackgroundUnequipped,
		SdhBackgroundEquipped
	}
	//=====================
	#endregion
}
