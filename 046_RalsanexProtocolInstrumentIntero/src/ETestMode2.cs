/*
 * A second test-mode set. DualRx2 is 1 where ETestMode.TestModeDualRx is 2, so a numeric cast
 * between them maps to the wrong mode.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("79bdaf43-67d4-4349-98d7-f36347861d7c")]
	public enum ETestMode2
	{
		
		TestModeNormal = 0,
		
		TestModeDualRx2 = 1,
		
		TestModeNiCsuEmulation2 = 2,
	}
}
