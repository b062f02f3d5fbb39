/*
 * Direction argument for the test tree calls, selecting the Rx (0) side, the Tx (1) side or Both
 * (2) sides of a node.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("68d48604-587c-43c9-bc95-99cf8197392e")]
	public enum ETestTreeNodeDirection
	{
		
		TestTreeNodeTypeRx = 0,
		
		TestTreeNodeTypeTx = 1,
		
		TestTreeNodeTypeBoth = 2,
	}
}
