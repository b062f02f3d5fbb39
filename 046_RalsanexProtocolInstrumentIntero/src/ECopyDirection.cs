/*
 * Direction argument for SetCoupledStatus: receive to transmit (0) or the reverse (1).
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("984d24b0-1a04-40b1-b141-7454aa591eeb")]
	public enum ECopyDirection
	{
		
		CopyRxToTx = 0,
		
		CopyTxToRx = 1,
	}
}
