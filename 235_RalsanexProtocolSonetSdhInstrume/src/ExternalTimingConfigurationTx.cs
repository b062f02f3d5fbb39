/*
 * Wraps a COM transmit-side external timing configuration: clock mode, framing, line coding,
 * interface type and LBO, each paired with a method that lists its available values. Property
 * accessors pass straight to the COM object. Each list method copies the COM list into a managed
 * list class that releases the COM list, and each is marked Recordable(false), unlike the
 * properties. Updates reach subscribers through the base class, OnNotifyUpdate's empty args, and
 * the shim's thread-aware dispatch.
 */
using System;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class ExternalTimingConfigurationTx : BaseConfiguration, Interop.IExternalTimingConfigurationTx
    {
        private readonly Interop.IExternalTimingConfigurationTx comObject;
    
        internal ExternalTimingConfigurationTx(Interop.IExternalTimingConfigurationTx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var args = new ExternalTimingConfigurationTxEventArgs();
            base.OnBaseNotifyUpdate(args);
        }

        /// <summary>
        /// Clock mode appears only on this transmit side; the receive-side wrapper has termination
        /// mode instead. Its allowed values come from GetAvailableClockModes.
        /// </summary>
        public Interop.EExternalTimingClockMode ClockMode
        {
            get { return comObject.ClockMode; }
            set { comObject.ClockMode = value; }
        }

        public Interop.EExternalTimingFraming Framing
        {
            get { return comObject.Framing; }
            set { comObject.Framing = value; }
        }

        [Recordable(false)]
        public Interop.ComFramingList GetAvailableFramings()
        {
            return new FramingList(comObject.GetAvailableFramings());
        }

        /// <summary>
        /// The ExternalTimingClockModeList constructor reads entries 1 to Count from the COM list
        /// and then releases the COM list fully, so the COM list must not be reused.
        /// </summary>
        [Recordable(false)]
        public Interop.ComExternalTimingClockModeList GetAvailableClockModes()
        {
            return new ExternalTimingClockModeList(comObject.GetAvailableClockModes());
        }

        public Interop.ELineCoding LineCoding
        {
            get { return comObject.LineCoding; }
            set { comObject.LineCoding = value; }
        }

        public Interop.EExternalTimingInterfaceType InterfaceType
        {
            get { return comObject.InterfaceType; }
            set { comObject.InterfaceType = value; }
        }

        /// <summary>
        /// A new managed copy is built on every call. Changes to the result do not reach the COM
        /// object.
        /// </summary>
        [Recordable(false)]
        public Interop.ComLineCodingList GetAvailableLineCodings()
        {
            return new LineCodingList(comObject.GetAvailableLineCodings());
        }

        [Recordable(false)]
        public Interop.ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes()
        {
            return new ExternalTimingInterfaceTypeList(comObject.GetAvailableInterfaceTypes());
        }

        /// <summary>
        /// The LboList wrapper copies the COM list and leaves the returned object independent of
        /// it.
        /// </summary>
        [Recordable(false)]
        public Interop.ComLboList GetAvailableLbos()
        {
            return new LboList(comObject.GetAvailableLbos());
        }

        /// <summary>
        /// The value is forwarded without any check against GetAvailableLbos, so any limit is
        /// enforced by the COM object.
        /// </summary>
        public Interop.ELbo Lbo
        {
            get { return comObject.Lbo; }
            set { comObject.Lbo = value; }
        }
    }

    #region ExternalTimingConfigurationTxEventHandlerShim

    /// <summary>
    /// Like the other configuration args, this class derives from BaseConfigurationEventArgs, so
    /// handlers that expect the configuration args base type will match it.
    /// </summary>
    [Serializable]
    public class ExternalTimingConfigurationTxEventArgs : BaseConfigurationEventArgs, Interop.IExternalTimingConfigurationTx
    {
        /// <summary>
        /// The parameterless constructor leaves no state to set. Every member below throws
        /// NotImplementedException, so the args only mark that an update happened.
        /// </summary>
        public ExternalTimingConfigurationTxEventArgs()
        {}

        public Interop.EExternalTimingClockMode ClockMode
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.EExternalTimingFraming Framing
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.ComFramingList GetAvailableFramings()
        {
            throw new NotImplementedException();
        }

        public Interop.ComExternalTimingClockModeList GetAvailableClockModes()
        {
            throw new NotImplementedException();
        }

        public Interop.ELineCoding LineCoding
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.EExternalTimingInterfaceType InterfaceType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.ComLineCodingList GetAvailableLineCodings()
        {
            throw new NotImplementedException();
        }

        public Interop.ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes()
        {
            throw new NotImplementedException();
        }

        public Interop.ComLboList GetAvailableLbos()
        {
            throw new NotImplementedException();
        }

        public Interop.ELbo Lbo
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }

    /// <summary>
    /// The shim holds one subscriber handler and is passed by reference across boundaries because
    /// it derives from MarshalByRefObject.
    /// </summary>
    public sealed class ExternalTimingConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private ExternalTimingConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        private ExternalTimingConfigurationTxNotifyUpdateEventHandlerShim(ExternalTimingConfigurationTxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalTimingConfigurationTxEventArgs e)
        {
            // If the handler's Target is not an ISynchronizeInvoke, or does not report
            // InvokeRequired, the call runs synchronously on the notifier's thread and any
            // exception propagates to the notifier.
            var syncTarget = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if (syncTarget != null && syncTarget.InvokeRequired)
            {
                // The sender and args are packed into an object array because BeginInvoke takes
                // untyped arguments for the delegate.
                syncTarget.BeginInvoke(notifyUpdate, new object[] { sender, e });
            }
            else
            {
                notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// Subscribe the returned delegate, not the original target, so every call goes through the
        /// thread check in OnNotifyUpdate.
        /// </summary>
        public static ExternalTimingConfigurationTxNotifyUpdateEventHandler CreateEventHandler(ExternalTimingConfigurationTxNotifyUpdateEventHandler target)
        {
            var shim = new ExternalTimingConfigurationTxNotifyUpdateEventHandlerShim(target);
            return shim.OnNotifyUpdate;
        }
    }

    #endregion
}
