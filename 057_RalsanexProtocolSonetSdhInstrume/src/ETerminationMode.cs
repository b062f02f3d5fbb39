/*
 * TerminationModeTerm, TerminationModeMon and TerminationModeBridge travel over COM as 0, 1 and 2,
 * by declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETerminationMode'
	//===================
	[Guid("B7FD1305-CD41-4237-B2DD-B8D24F943A12")]
	public enum ETerminationMode
	{
		TerminationModeTerm,
		TerminationModeMon,
		TerminationModeBridge
	}
	//===================
	#endregion
}
