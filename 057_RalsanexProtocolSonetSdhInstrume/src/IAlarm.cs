/*
 * Imports a COM alarm object with three read-only properties: current and history states as
 * EAlarmState, and an int count of alarmed seconds. The getters have no managed body; the runtime
 * forwards each call to the COM object, and late-bound callers reach them through DispIds 1 to 3.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IAlarm'
	//============
	[ComImport]
	[Guid("E6E75624-4756-4E07-9540-36A4DDCC2361")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IAlarm
	{
		[DispId(1)]
		EAlarmState CurrentState {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get;}
		[DispId(2)]
		EAlarmState HistoryState {[MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get;}
		[DispId(3)]
		int AlarmedSeconds {[MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get;}
	}
	//============
	#endregion
}
