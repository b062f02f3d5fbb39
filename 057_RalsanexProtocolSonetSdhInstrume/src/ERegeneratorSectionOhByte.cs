/*
 * Picks a regenerator-section overhead byte by declaration order, RegSectionOhByteA1 as 0 through
 * RegSectionOhByteD3 as 8. RegSectionOhByteJ0Z0 is a single member with value 2, and B1 follows it
 * at 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ERegeneratorSectionOhByte'
	//==============================
	[Guid("A1283502-9997-4438-A69C-57E3C2A1605B")]
	public enum ERegeneratorSectionOhByte
	{
		RegSectionOhByteA1,
		RegSectionOhByteA2,
		RegSectionOhByteJ0Z0,
		RegSectionOhByteB1,
		RegSectionOhByteE1,
		RegSectionOhByteF1,
		RegSectionOhByteD1,
		RegSectionOhByteD2,
		RegSectionOhByteD3
	}
	//==============================
	#endregion
}
