/*
 * Gives managed code the transmit-side GFP channel configuration of a COM object, where the two
 * PFI generation flags and Cid read and write through to the COM object on every access.
 * Base-class update notifications produce a fresh GfpChannelConfigurationTxEventArgs, which
 * carries no values, for OnBaseNotifyUpdate. That args class satisfies IGfpChannelConfigurationTx
 * only by throwing NotSupportedException from each accessor. Subscribers can wrap their handler
 * through CreateEventHandler, so that calls to a handler whose target is an ISynchronizeInvoke
 * needing it are posted to that target.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class GfpChannelConfigurationTx : BaseConfiguration, IGfpChannelConfigurationTx
    {
        /// <summary>
        /// Kept alongside the base so the Tx-specific members can be called without casts.
        /// </summary>
        readonly IGfpChannelConfigurationTx comObject;

        internal GfpChannelConfigurationTx(IGfpChannelConfigurationTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new GfpChannelConfigurationTxEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }


        public bool ClientMgtPfiGenerationStatus
        {
            // No value is cached, so each read is a fresh call into the COM object.
            get { return comObject.ClientMgtPfiGenerationStatus; }
            set { comObject.ClientMgtPfiGenerationStatus = value; }
        }

        public bool ClientDataPfiGenerationStatus
        {
            get { return comObject.ClientDataPfiGenerationStatus; }
            set { comObject.ClientDataPfiGenerationStatus = value; }
        }

        public int Cid
        {
            get { return comObject.Cid; }
            set { comObject.Cid = value; }
        }


    }

    [Serializable]
    public class GfpChannelConfigurationTxEventArgs : BaseConfigurationEventArgs, IGfpChannelConfigurationTx
    {
        public GfpChannelConfigurationTxEventArgs()
        {
        }
        public bool ClientMgtPfiGenerationStatus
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
                // Every accessor here throws, setters included, so code that copies values into
                // the args fails as well.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }

    public sealed class GfpChannelConfigurationTxNotifyUpdateEventHandlerShim
        : MarshalByRefObject
    {
        GfpChannelConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        private GfpChannelConfigurationTxNotifyUpdateEventHandlerShim(GfpChannelConfigurationTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, GfpChannelConfigurationTxEventArgs e)
        {
            // Only the target of the single wrapped delegate is checked, because the shim is built
            // around exactly one handler.
            var control = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if ((control != null) && control.InvokeRequired)
            {
                // The delegate and its two arguments are passed as an object array, which
                // BeginInvoke unpacks to call notifyUpdate(sender, e) later on the owner's thread.
                control.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        public static GfpChannelConfigurationTxNotifyUpdateEventHandler CreateEventHandler(GfpChannelConfigurationTxNotifyUpdateEventHandler target)
        {
            var handler = new GfpChannelConfigurationTxNotifyUpdateEventHandlerShim(target);
            return new GfpChannelConfigurationTxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
        }
    }
}
