/*
 * Wraps a COM alarm summary. Each query is forwarded to the held COM object, and layer and list
 * results are wrapped in managed classes. Update notifications from BaseObject arrive through
 * OnNotifyUpdate, which raises BaseNotifyUpdate.
 */
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 { 
    [Recordable(false)]
    public class AlarmSummary : BaseObject, IAlarmSummary {

		readonly IAlarmSummary comObject;

		internal AlarmSummary(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IAlarmSummary comObject) : base(comObject) {

			this.comObject = comObject;
		}

		/// <summary>
		/// The XML text is ignored. Subscribers get an empty AlarmSummaryEventArgs whose query
		/// methods all throw, so current values come only from this object.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml) {
			
			AlarmSummaryEventArgs e = new AlarmSummaryEventArgs();
			base.OnBaseNotifyUpdate(e);
		}

        #region IAlarmSummary-Members
        public ComAlarmSummaryLayer GetAlarmSummaryLayer(EAlarmSummaryLayer layer) {
			return new AlarmSummaryLayer((IAlarmSummaryLayer)comObject.GetAlarmSummaryLayer(layer));
        }

        public ComAlarmSummaryLayerList GetAlarmSummaryLayerList() {
			return new AlarmSummaryLayerList((IAlarmSummaryLayerList)comObject.GetAlarmSummaryLayerList());
        }

        public ComAlarmSummaryLayerIdList GetAvailableAlarmSummaryLayers() {
			return new AlarmSummaryLayerIdList(comObject.GetAvailableAlarmSummaryLayers());
        }

        /// <summary>
        /// The alarm is returned exactly as the COM object gives it. It is not copied into an Alarm
        /// the way BackplaneSynchronizationStatisticTx.GetAlarm copies its result.
        /// </summary>
        public ComAlarm GetGlobalAlarm() {
			return comObject.GetGlobalAlarm();
        }

        public ComAlarm GetLogFullAlarm() {
			return comObject.GetLogFullAlarm();
        }

        public ComAlarm GetSdtAlarm() {
			return comObject.GetSdtAlarm();
        }

        public ComAlarm GetLocAlarm() {
			return comObject.GetLocAlarm();
        }
        #endregion
    }
}
