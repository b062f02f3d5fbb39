/*
 * Wraps the COM backplane synchronization transmit statistic. It offers alarm lookup by type and
 * passes update notifications on as BaseNotifyUpdate events.
 */
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Recordable(false)]
    public class BackplaneSynchronizationStatisticTx : BaseObject, IBackplaneSynchronizationStatisticTx
    {

		readonly IBackplaneSynchronizationStatisticTx comObject;
		
		internal BackplaneSynchronizationStatisticTx(IBackplaneSynchronizationStatisticTx comObject) : base(comObject) {

			this.comObject = comObject;	
		}

		protected override void OnNotifyUpdate(string updatedObjectXml) {

			BackplaneSynchronizationStatisticTxEventArgs e = new BackplaneSynchronizationStatisticTxEventArgs();
			base.OnBaseNotifyUpdate(e);
		}

		/// <summary>
		/// The COM alarm is copied into an Alarm, which then releases it. The caller gets a value
		/// that no longer depends on the COM object.
		/// </summary>
		public ComAlarm GetAlarm(EBackplaneSynchronizationAlarmTypeTx alarmType) {
            return new Alarm(comObject.GetAlarm(alarmType));
        }
      
    }
}
