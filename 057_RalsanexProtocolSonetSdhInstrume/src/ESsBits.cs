/*
 * Each member's value equals its binary suffix read as a number: SsBits_10 is 2 and SsBits_11 is
 * 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ESsBits'
	//==========
	[Guid("A86C7DB9-562D-47BE-84D8-0D5BAD9EF722")]
	public enum ESsBits
	{
		SsBits_00,
		SsBits_01,
		SsBits_10,
		SsBits_11
	}
	//==========
	#endregion
}
