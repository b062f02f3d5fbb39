/*
 * Sixteen synchronisation status message codes whose values equal their suffix, 0 to 15, so every
 * value fits in four bits. Because the numbering comes from declaration order, reordering the
 * members would break that match.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ESynchStatusMessage'
	//========================
	[Guid("D72749D8-43CF-4484-A339-25448FD53879")]
	public enum ESynchStatusMessage
	{
		SynchStatusMessage_0,
		SynchStatusMessage_1,
		SynchStatusMessage_2,
		SynchStatusMessage_3,
		SynchStatusMessage_4,
		SynchStatusMessage_5,
		SynchStatusMessage_6,
		SynchStatusMessage_7,
		SynchStatusMessage_8,
		SynchStatusMessage_9,
		SynchStatusMessage_10,
		SynchStatusMessage_11,
		SynchStatusMessage_12,
		SynchStatusMessage_13,
		SynchStatusMessage_14,
		SynchStatusMessage_15
	}
	//========================
	#endregion
}
