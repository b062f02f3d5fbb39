/*
 * Reports a transmit-side optical connector's output status and detected laser wavelength, each
 * read straight from the wrapped COM object on every access; the class only reads. OnNotifyUpdate
 * turns a base-class update into an event-args object whose members all throw, and the shim passes
 * that event to the subscriber, switching threads when the subscriber requires it.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region OpticalConnectorStatisticTx

    [Recordable(false)]
    public class OpticalConnectorStatisticTx : BaseObject, IOpticalConnectorStatisticTx
    {
        /// <summary>
        /// The same reference is passed to BaseObject; it is kept here typed for the two getters.
        /// </summary>
        private readonly IOpticalConnectorStatisticTx comObject;      // The underlying COM object

        #region Constructors

        internal OpticalConnectorStatisticTx(IOpticalConnectorStatisticTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion

        //
        // Notification
        //
        #region Notification

        [Recordable(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            OpticalConnectorStatisticTxEventArgs e = new OpticalConnectorStatisticTxEventArgs();

            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IOpticalConnectorStatisticTx Members

        public bool OutputStatus
        {
            get { return comObject.OutputStatus; }
        }

        /// <summary>
        /// This is what the COM object reports as detected, which is separate from the wavelength
        /// set through OpticalConnectorConfigurationTx.
        /// </summary>
        public ELaserWavelength LaserWavelengthDetected
        {
            get
            {
                return comObject.LaserWavelengthDetected;
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Exists only as the typed notification payload; both interface properties throw
    /// NotSupportedException, so handlers cannot read status from it.
    /// </summary>
    [Serializable]
    public class OpticalConnectorStatisticTxEventArgs : BaseObjectEventArgs, IOpticalConnectorStatisticTx
    {
        #region Constructors

        public OpticalConnectorStatisticTxEventArgs() { }

        #endregion

        #region IOpticalConnectorStatisticTx Members

        public bool OutputStatus
        {
            get { throw new NotSupportedException(); }
        }

        public ELaserWavelength LaserWavelengthDetected
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }

    #region OpticalConnectorStatisticTxNotifyUpdateEventHandlerShim

    public sealed class OpticalConnectorStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private OpticalConnectorStatisticTxNotifyUpdateEventHandler notifyUpdate;

        private OpticalConnectorStatisticTxNotifyUpdateEventHandlerShim(OpticalConnectorStatisticTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, OpticalConnectorStatisticTxEventArgs e)
        {
            // If the owner of the handler method needs calls on its own thread, BeginInvoke queues
            // the call there and returns at once; otherwise, or when the handler is static and
            // Target is null, it runs on the current thread.
            System.ComponentModel.ISynchronizeInvoke syncInvoker = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;

            if (syncInvoker != null && syncInvoker.InvokeRequired)
            {
                syncInvoker.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        public static OpticalConnectorStatisticTxNotifyUpdateEventHandler
            CreateEventHandler(OpticalConnectorStatisticTxNotifyUpdateEventHandler target)
        {
            OpticalConnectorStatisticTxNotifyUpdateEventHandlerShim source
                = new OpticalConnectorStatisticTxNotifyUpdateEventHandlerShim(target);

            return new OpticalConnectorStatisticTxNotifyUpdateEventHandler(source.OnNotifyUpdate);
        }
    }
    #endregion
}
