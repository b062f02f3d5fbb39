/*
 * Protocol kinds exchanged with the COM layer as the fixed integers 0 to 2.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("d755c26a-960a-40e7-9824-982df30bee1b")]
	public enum EProtocolType
	{
		
		ProtocolEthernet = 0,
		
		ProtocolEthernet10G = 1,
		
		ProtocolFibreChannel = 2,
	}
}
