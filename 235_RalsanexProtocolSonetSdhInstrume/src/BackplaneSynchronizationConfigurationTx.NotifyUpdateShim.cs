/*
 * Holds two helpers for the update event of the backplane synchronization transmit configuration.
 * The shim wraps a subscriber in a MarshalByRefObject, and CreateEventHandler returns a delegate
 * that points at the shim. When the subscriber's target requires it, the shim posts each call to
 * that target's thread. The event args only signal that an update happened, and every one of their
 * members throws NotImplementedException.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

#region BackplaneSynchronizationConfigurationTx
namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    #region BackplaneSynchronizationConfigurationTxNotifyUpdateShim
    public sealed class BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject {
        BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// The constructor is private; CreateEventHandler is the only way to build a shim.
        /// </summary>
        BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandlerShim(BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandler target) {
            notifyUpdate += target;
        }

        #region Event Methods
        /// <summary>
        /// If the target is an ISynchronizeInvoke that needs marshalling, BeginInvoke queues the
        /// call and returns at once. Otherwise the handler runs on the calling thread before this
        /// method returns.
        /// </summary>
        public void OnNotifyUpdate(object sender, BackplaneSynchronizationConfigurationTxEventArgs e) {
            ISynchronizeInvoke invokedObject = notifyUpdate.Target as ISynchronizeInvoke;
            if ((invokedObject != null) && invokedObject.InvokeRequired) {
                invokedObject.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else {
                notifyUpdate(sender, e);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The returned delegate keeps the shim alive, and the shim keeps the target delegate
        /// alive.
        /// </summary>
        static public BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandler CreateEventHandler(BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandler target) {
            BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandlerShim targetShim = new BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandlerShim(target);
            return new BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandler(targetShim.OnNotifyUpdate);
        }
        #endregion
    }
    #endregion

    #region BackplaneSynchronizationConfigurationTxEventArgs
    /// <summary>
    /// Marked Serializable, so instances can be passed by value across remoting boundaries.
    /// </summary>
    [Serializable]
    public class BackplaneSynchronizationConfigurationTxEventArgs : BaseConfigurationEventArgs, IBackplaneSynchronizationConfigurationTx {
	#region IBackplaneSynchronizationConfigurationTx-Members
        public BackplaneSynchronizationConfigurationTxEventArgs() {}

		/// <summary>
		/// Reading or writing either property throws.
		/// </summary>
		public EBackplaneSynchronizationClockMode ClockMode {
			get { throw new NotImplementedException(); } 
			set { throw new NotImplementedException(); }
		}

        public bool BackplaneDropStatus {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        [Recordable(false)]
        public ComBackplaneSynchronizationClockModeList GetAvailableClockModes() {
            throw new NotImplementedException();
        }
		#endregion
	}
    #endregion
}
#endregion
