/*
 * Port identifiers are zero-based: PortId1 is 0 and PortId2 is 1.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("e28b503c-2f16-44fd-baf5-eba9146caef8")]
	public enum EPortId
	{
		
		PortId1 = 0,
		
		PortId2 = 1,
	}
}
