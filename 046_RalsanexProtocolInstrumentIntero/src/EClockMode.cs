/*
 * Clock sources exchanged with the COM layer as the fixed integers 0 to 3; renumbering them
 * changes their meaning on the other side.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("fe83ed94-b6f4-417c-9830-5fc9caa50ac3")]
	public enum EClockMode
	{
		
		ClockModeInternal = 0,
		
		ClockModeExternal = 1,
		
		ClockModeLoopTimed = 2,
		
		ClockModeBackplane = 3,
	}
}
