/*
 * Wraps the COM backplane synchronization transmit configuration. The clock mode and drop status
 * properties read and write straight through to the COM object, and updates are passed on to
 * BaseNotifyUpdate subscribers.
 */
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.Instrument8100 { 
    public class BackplaneSynchronizationConfigurationTx : BaseConfiguration, IBackplaneSynchronizationConfigurationTx {

		readonly IBackplaneSynchronizationConfigurationTx comObject;

		internal BackplaneSynchronizationConfigurationTx(IBackplaneSynchronizationConfigurationTx comObject) : base(comObject) {

			this.comObject = comObject;	
		}

		/// <summary>
		/// Raises the event with empty args; the XML is not parsed.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml) {

			BackplaneSynchronizationConfigurationTxEventArgs e = new BackplaneSynchronizationConfigurationTxEventArgs();
			base.OnBaseNotifyUpdate(e);
		}

        #region IBackplaneSynchronizationConfigurationTx-Members

        /// <summary>
        /// No value is cached here. Every get and set is a call on the COM object.
        /// </summary>
        public EBackplaneSynchronizationClockMode ClockMode {
			get { return comObject.ClockMode; }
			set { comObject.ClockMode = value; }
		}

        public bool BackplaneDropStatus {
            get { return comObject.BackplaneDropStatus; }
            set { comObject.BackplaneDropStatus = value; }
        }

        /// <summary>
        /// Returns a detached list. The COM list it came from is released inside the list
        /// constructor.
        /// </summary>
        [Recordable(false)]
        public ComBackplaneSynchronizationClockModeList GetAvailableClockModes() {
            return new BackplaneSynchronizationClockModeList(comObject.GetAvailableClockModes());
        }
        #endregion


    }
}
