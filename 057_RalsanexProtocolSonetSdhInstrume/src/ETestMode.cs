/*
 * TestModeCoupled, TestModeThroughMode and TestModeDualRx take 0, 1 and 2 from declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETestMode'
	//============
	[Guid("ABA73973-EF93-434D-8C6E-40AF6613A1A1")]
	public enum ETestMode
	{
		TestModeCoupled,
		TestModeThroughMode,
		TestModeDualRx
	}
	//============
	#endregion
}
