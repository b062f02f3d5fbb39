/*
 * Application type codes shared with the COM layer as fixed integers. None is 5, not 0, so a
 * default-initialised value reads as FrameAnalyzer.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("3a7acfed-2fc0-4ff1-ad3e-f2d0f25b65e3")]
	public enum EApplicationType
	{
		
		ApplicationTypeFrameAnalyzer = 0,
		
		ApplicationTypeBert = 1,
		
		ApplicationTypeRFC2544 = 2,
		
		ApplicationTypeSmartLoopback = 3,
		
		ApplicationTypeTcpThroughput = 4,
		
		ApplicationTypeNone = 5,
		
		ApplicationTypeTools = 6,
		
		ApplicationTypeSat = 7,
	}
}
