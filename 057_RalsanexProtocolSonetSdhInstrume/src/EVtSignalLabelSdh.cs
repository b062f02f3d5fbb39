/*
 * Eight signal label codes whose values equal their suffix, 0 to 7, so each fits in three bits;
 * that numbering relies on declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'EVtSignalLabelSdh'
	//=====================
	[Guid("52AC125B-7472-4D1E-A102-DD61A3832019")]
	public enum EVtSignalLabelSdh
	{
		VtSignalLabelSdh_0,
		VtSignalLabelSdh_1,
		VtSignalLabelSdh_2,
		VtSignalLabelSdh_3,
		VtSignalLabelSdh_4,
		VtSignalLabelSdh_5,
		VtSignalLabelSdh_6,
		VtSignalLabelSdh_7
	}
	//=====================
	#endregion
}
