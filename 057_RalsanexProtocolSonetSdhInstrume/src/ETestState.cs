/*
 * Sixteen test states numbered by declaration order, from TestStateNotMounted at 0 to
 * TestStateStopping at 15. The entries with the SM prefix occupy 10 to 13, and TestStateStarting
 * is 14, so inserting a member shifts every value after it.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETestState'
	//===========
	[Guid("889531DE-FC85-42B3-8FC5-249AF7FF0009")]
	public enum ETestState
	{
		TestStateNotMounted,
		TestStateTestTree,
		TestStateMounting,
		TestStateMonitoringStopped,
		TestStateMonitoringStarted,
		TestStateGeneratingReport,
		TestStateSavingTestcaseWhileMonitoring,
		TestStateSavingTestcaseWhileNotMonitoring,
		TestStateLoadingFromFile,
		TestStateClearing,
		TestStateSMStructureScanInProgress,
		TestStateSMStructureScanStopped,
		TestStateSMAlarmScan,
		TestStateSMChangingActivePath,
		TestStateStarting,
		TestStateStopping
	}
	//===========
	#endregion
}
