/*
 * Chooses the trace message length, TraceFormat16Byte or TraceFormat64Byte, encoded as 0 and 1 in
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETraceFormat'
	//====================
	[Guid("0DE49BB7-5DFA-419D-B943-59E9A0A156EB")]
	public enum ETraceFormat
	{
		TraceFormat16Byte,
		TraceFormat64Byte
	}
	//====================
	#endregion
}
