/*
 * Wraps a COM receive-side Ethernet configuration object in a managed class whose members forward
 * every get, set and query straight to it, and passes its update notifications on to subscribers.
 * When the base class calls OnNotifyUpdate, an empty args object is handed back to the base to
 * raise. The shim class then delivers that call to the subscriber's handler, on the subscriber's
 * own thread when needed.
 */
using System;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class ExternalEthernetConfigurationRx : BaseConfiguration, Interop.IExternalEthernetConfigurationRx
    {
        private readonly Interop.IExternalEthernetConfigurationRx comObject;
    
        internal ExternalEthernetConfigurationRx(Interop.IExternalEthernetConfigurationRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// The args are newly built and carry no configuration values; each of their Ethernet
        /// members throws NotImplementedException. A handler that needs the current settings must
        /// read them from the configuration object, not from the args.
        /// </summary>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var args = new ExternalEthernetConfigurationRxEventArgs();
            base.OnBaseNotifyUpdate(args);
        }

        /// <summary>
        /// The returned list is a managed copy. The list constructor reads every entry and then
        /// releases the COM list, so the copy does not follow later changes to the available
        /// interfaces.
        /// </summary>
        public Interop.ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces()
        {
            return new ExternalEthernetSignalInterfaceList(comObject.GetAvailableSignalInterfaces());
        }

        /// <summary>
        /// Nothing is cached or checked here. Each access is a COM call, and any error the COM
        /// object raises reaches the caller unchanged.
        /// </summary>
        public Interop.EExternalEthernetSignalInterface SignalInterface
        {
            get { return comObject.SignalInterface; }
            set { comObject.SignalInterface = value; }
        }

        public Interop.EExternalEthernetSignalRate SignalRate
        {
            get { return comObject.SignalRate; }
            set { comObject.SignalRate = value; }
        }

        public Interop.ComExternalEthernetSignalRateList GetAvailableSignalRates()
        {
            return new ExternalEthernetSignalRateList(comObject.GetAvailableSignalRates());
        }
    }

    #region ExternalEthernetConfigurationRxEventHandlerShim

    [Serializable]
    public class ExternalEthernetConfigurationRxEventArgs : BaseConfigurationEventArgs, Interop.IExternalEthernetConfigurationRx
    {
        public ExternalEthernetConfigurationRxEventArgs()
        {}

        public Interop.ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces()
        {
            throw new NotImplementedException();
        }

        public Interop.EExternalEthernetSignalInterface SignalInterface
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.EExternalEthernetSignalRate SignalRate
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.ComExternalEthernetSignalRateList GetAvailableSignalRates()
        {
            throw new NotImplementedException();
        }
    }

    public sealed class ExternalEthernetConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private ExternalEthernetConfigurationRxNotifyUpdateEventHandler notifyUpdate;

        private ExternalEthernetConfigurationRxNotifyUpdateEventHandlerShim(ExternalEthernetConfigurationRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalEthernetConfigurationRxEventArgs e)
        {
            var syncTarget = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if (syncTarget != null && syncTarget.InvokeRequired)
            {
                // BeginInvoke posts the call to the thread that owns the target and returns at
                // once. The notifier does not wait for the handler, and an exception thrown by the
                // handler does not come back through this call.
                syncTarget.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        public static ExternalEthernetConfigurationRxNotifyUpdateEventHandler CreateEventHandler(ExternalEthernetConfigurationRxNotifyUpdateEventHandler target)
        {
            var shim = new ExternalEthernetConfigurationRxNotifyUpdateEventHandlerShim(target);
            return shim.OnNotifyUpdate;
        }
    }

    #endregion
}
