/*
 * Lists the background fills for PDH layers as COM-visible values 0 to 2, numbered in declaration
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'EPdhBackgrounds'
	//=====================
	[Guid("E6F112DB-6AA5-4D63-8B06-7DB42DC97C22")]
	public enum EPdhBackgrounds
	{
		PdhBackgroundUnframedOnes,
		PdhBackgroundUnframedZeros,
		PdhBackgroundPrbs
	}
	//=====================
	#endregion
}
