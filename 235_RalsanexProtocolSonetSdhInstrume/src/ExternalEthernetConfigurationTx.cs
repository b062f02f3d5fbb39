/*
 * Wraps a COM transmit-side Ethernet configuration object for managed callers, forwarding the
 * signal interface, signal rate and their available-value lists. Update notifications pass from
 * the base class through OnNotifyUpdate, which supplies empty args. The shim turns a subscriber's
 * handler into a delegate that the notifier can call.
 */
using System;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class ExternalEthernetConfigurationTx : BaseConfiguration, Interop.IExternalEthernetConfigurationTx
    {
        /// <summary>
        /// This is the same COM object passed to the base constructor, kept with its specific
        /// interface type so the members below can use it without a cast.
        /// </summary>
        private readonly Interop.IExternalEthernetConfigurationTx comObject;

        internal ExternalEthernetConfigurationTx(Interop.IExternalEthernetConfigurationTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var args = new ExternalEthernetConfigurationTxEventArgs();
            base.OnBaseNotifyUpdate(args);
        }

        public Interop.ComExternalEthernetSignalInterfaceList GetAvailableSignalInterfaces()
        {
            return new ExternalEthernetSignalInterfaceList(comObject.GetAvailableSignalInterfaces());
        }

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

    #region ExternalEthernetConfigurationTxEventHandlerShim

    /// <summary>
    /// The class is serializable, so the args are copied by value if the call crosses an AppDomain
    /// or remoting boundary. Because it implements the same interface as the wrapper, it has the
    /// wrapper's members, but each of them throws.
    /// </summary>
    [Serializable]
    public class ExternalEthernetConfigurationTxEventArgs : BaseConfigurationEventArgs, Interop.IExternalEthernetConfigurationTx
    {
        public ExternalEthernetConfigurationTxEventArgs()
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

    /// <summary>
    /// Deriving from MarshalByRefObject means the shim is passed by reference rather than copied
    /// across an AppDomain or remoting boundary. The delegate returned by CreateEventHandler then
    /// calls back into this one instance.
    /// </summary>
    public sealed class ExternalEthernetConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private ExternalEthernetConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// The constructor is private, so instances come only from CreateEventHandler. Each shim
        /// holds exactly one target handler.
        /// </summary>
        private ExternalEthernetConfigurationTxNotifyUpdateEventHandlerShim(ExternalEthernetConfigurationTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalEthernetConfigurationTxEventArgs e)
        {
            var syncTarget = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if (syncTarget != null && syncTarget.InvokeRequired)
            {
                syncTarget.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// Returns the shim's method as the handler delegate. The shim is reachable only through
        /// that delegate, so it stays alive as long as the delegate does, for example while it is
        /// subscribed to an event.
        /// </summary>
        public static ExternalEthernetConfigurationTxNotifyUpdateEventHandler CreateEventHandler(ExternalEthernetConfigurationTxNotifyUpdateEventHandler target)
        {
            var shim = new ExternalEthernetConfigurationTxNotifyUpdateEventHandlerShim(target);
            return shim.OnNotifyUpdate;
        }
    }

    #endregion
}
