/*
 * Defines the event args raised for statistic updates. They carry no data and GetAlarm throws
 * NotImplementedException, so alarm values have to be read from the
 * BackplaneSynchronizationStatisticTx that raised the event.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

#region BackplaneSynchronizationStatisticTx
namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    #region BackplaneSynchronizationStatisticTxEventArgs
    [Serializable]
    public class BackplaneSynchronizationStatisticTxEventArgs : BaseObjectEventArgs, IBackplaneSynchronizationStatisticTx {
		#region IBackplaneSynchronizationStatisticTx-Members
        public BackplaneSynchronizationStatisticTxEventArgs() {}
		
        public ComAlarm GetAlarm(EBackplaneSynchronizationAlarmTypeTx alarmType) {
			throw new NotImplementedException();
		}
		#endregion
	}
    #endregion
}
#endregion
