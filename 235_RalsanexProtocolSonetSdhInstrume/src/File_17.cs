/*
 * Exposes the receive-side GFP channel configuration of a COM object as managed properties whose
 * getters and setters go straight to the COM object, with no local caching. Update notifications
 * from the base class become an empty GfpChannelConfigurationRxEventArgs passed to
 * OnBaseNotifyUpdate. That args class implements the same interface, but every getter and setter
 * throws NotSupportedException. The handler shim lets a subscriber's handler run on its own thread
 * when its target is an ISynchronizeInvoke that reports InvokeRequired.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class GfpChannelConfigurationRx : BaseConfiguration, IGfpChannelConfigurationRx
    {
        /// <summary>
        /// Typed reference kept beside the base's copy so each property can reach the Rx
        /// configuration members.
        /// </summary>
        readonly IGfpChannelConfigurationRx comObject;

        internal GfpChannelConfigurationRx(IGfpChannelConfigurationRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new GfpChannelConfigurationRxEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }


        public bool ClientMgtPfiGenerationStatus
        {
            get { return comObject.ClientMgtPfiGenerationStatus; }
            set { comObject.ClientMgtPfiGenerationStatus = value; }
        }

        public bool ClientDataPfiGenerationStatus
        {
            get { return comObject.ClientDataPfiGenerationStatus; }
            set { comObject.ClientDataPfiGenerationStatus = value; }
        }

        /// <summary>
        /// No range check is done here, and the value goes to the COM object as given.
        /// </summary>
        public int Cid
        {
            get { return comObject.Cid; }
            set { comObject.Cid = value; }
        }


    }

    [Serializable]
    public class GfpChannelConfigurationRxEventArgs : BaseConfigurationEventArgs, IGfpChannelConfigurationRx
    {
        public GfpChannelConfigurationRxEventArgs()
        {
        }
        public bool ClientMgtPfiGenerationStatus
        {
            get
            {
                // Reading or writing any property on the event args fails, so handlers must read
                // current values from a GfpChannelConfigurationRx instead.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        public bool ClientDataPfiGenerationStatus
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
        public int Cid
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
    }

    public sealed class GfpChannelConfigurationRxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        GfpChannelConfigurationRxNotifyUpdateEventHandler notifyUpdate;

        private GfpChannelConfigurationRxNotifyUpdateEventHandlerShim(GfpChannelConfigurationRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, GfpChannelConfigurationRxEventArgs e)
        {
            var control = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if ((control != null) && control.InvokeRequired)
            {
                control.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// The returned delegate points at the shim, which keeps the original handler alive for as
        /// long as the delegate is referenced.
        /// </summary>
        public static GfpChannelConfigurationRxNotifyUpdateEventHandler CreateEventHandler(GfpChannelConfigurationRxNotifyUpdateEventHandler target)
        {
            var handler = new GfpChannelConfigurationRxNotifyUpdateEventHandlerShim(target);
            return new GfpChannelConfigurationRxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
        }
    }
}
