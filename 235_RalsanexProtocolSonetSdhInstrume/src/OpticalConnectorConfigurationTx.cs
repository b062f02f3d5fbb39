/*
 * Exposes a transmit-side optical connector's laser wavelength and laser on/off status by
 * forwarding each property read and write to the COM configuration object it wraps, with no
 * caching in between. GetAvailableLaserWavelengths fetches the selectable wavelengths from the COM
 * object and wraps them in a managed LaserWavelengthList. When the base class reports an update,
 * OnNotifyUpdate raises an event-args object whose interface members all throw. The shim lets a
 * subscriber receive that event on its own thread.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region OpticalConnectorConfigurationTx

    public class OpticalConnectorConfigurationTx : BaseConfiguration, IOpticalConnectorConfigurationTx
    {
        /// <summary>
        /// The same reference is given to BaseConfiguration; this field holds it typed as the
        /// optical interface so members need no cast.
        /// </summary>
        private readonly IOpticalConnectorConfigurationTx comObject;      // The underlying COM object

        #region Constructors

        internal OpticalConnectorConfigurationTx(IOpticalConnectorConfigurationTx comObject)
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
            OpticalConnectorConfigurationTxEventArgs e = new OpticalConnectorConfigurationTxEventArgs();

            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IOpticalConnectorConfigurationTx Members

        /// <summary>
        /// Reads and writes go straight to the COM object each time, so a value read back is
        /// whatever the COM object returns, not a local copy.
        /// </summary>
        public ELaserWavelength LaserWavelength
        {
            get
            {
                return comObject.LaserWavelength;
            }
            set
            {
                comObject.LaserWavelength = value;
            }
        }

        public bool LaserStatus
        {
            get
            {
                return comObject.LaserStatus;
            }
            set
            {
                comObject.LaserStatus = value;
            }
        }

        #endregion

        #region IOpticalConnectorConfigurationTxMethod

        [Recordable(false)]
        public ComLaserWavelengthList GetAvailableLaserWavelengths()
        {
            // Each call fetches the list from the COM object again and wraps it in a new
            // LaserWavelengthList.
            return new LaserWavelengthList(comObject.GetAvailableLaserWavelengths());
        }
        #endregion
    }

    #endregion

    /// <summary>
    /// Serves as the typed notification payload. Being serializable, it can be copied across a
    /// remoting boundary, but every interface member throws NotSupportedException, so handlers must
    /// not read settings from it.
    /// </summary>
    [Serializable]
    public class OpticalConnectorConfigurationTxEventArgs : BaseConfigurationEventArgs, IOpticalConnectorConfigurationTx
    {
        #region Constructors

        public OpticalConnectorConfigurationTxEventArgs() { }

        #endregion

        #region IOpticalConnectorConfigurationTx Members

        public ELaserWavelength LaserWavelength
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public bool LaserStatus
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region IOpticalConnectorConfigurationTx Methods

        public ComLaserWavelengthList GetAvailableLaserWavelengths()
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    #region OpticalConnectorConfigurationTxNotifyUpdateEventHandlerShim

    /// <summary>
    /// Because the shim derives from MarshalByRefObject, remote callers reach it through a proxy
    /// instead of receiving a serialized copy.
    /// </summary>
    public sealed class OpticalConnectorConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private OpticalConnectorConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        private OpticalConnectorConfigurationTxNotifyUpdateEventHandlerShim(OpticalConnectorConfigurationTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, OpticalConnectorConfigurationTxEventArgs e)
        {
            // If the handler's owner reports InvokeRequired, as a control created on another
            // thread does, BeginInvoke queues the call to that thread and returns at once;
            // otherwise the handler runs inline. Target is null for a static handler, which also
            // takes the inline path.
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

        public static OpticalConnectorConfigurationTxNotifyUpdateEventHandler
            CreateEventHandler(OpticalConnectorConfigurationTxNotifyUpdateEventHandler target)
        {
            OpticalConnectorConfigurationTxNotifyUpdateEventHandlerShim source
                = new OpticalConnectorConfigurationTxNotifyUpdateEventHandlerShim(target);

            return new OpticalConnectorConfigurationTxNotifyUpdateEventHandler(source.OnNotifyUpdate);
        }
    }
    #endregion
}
