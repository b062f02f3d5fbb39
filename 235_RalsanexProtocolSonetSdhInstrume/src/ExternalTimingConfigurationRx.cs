/*
 * Wraps a COM receive-side external timing configuration: framing, termination mode, line coding
 * and interface type, each with a method listing its available values. Properties forward directly
 * to the COM object. Each list query returns a managed copy made by the matching list class and is
 * marked Recordable(false), while the properties are not. The base class calls OnNotifyUpdate,
 * which raises empty args. The shim then delivers the call to the subscriber, using BeginInvoke
 * when the subscriber is an ISynchronizeInvoke that reports InvokeRequired.
 */
using System;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Instrument;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class ExternalTimingConfigurationRx : BaseConfiguration, Interop.IExternalTimingConfigurationRx
    {
        /// <summary>
        /// This is the same COM object handed to the base, held with its specific type for the
        /// timing members.
        /// </summary>
        private readonly Interop.IExternalTimingConfigurationRx comObject;
    
        internal ExternalTimingConfigurationRx(Interop.IExternalTimingConfigurationRx comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// The args created here hold no timing values, so handlers learn only that an update
        /// occurred and must query the configuration object for the current settings.
        /// </summary>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var args = new ExternalTimingConfigurationRxEventArgs();
            base.OnBaseNotifyUpdate(args);
        }

        /// <summary>
        /// A value outside the set returned by GetAvailableFramings is passed to the COM object
        /// as-is. Any rejection comes from the COM call, not from this wrapper.
        /// </summary>
        public Interop.EExternalTimingFraming Framing
        {
            get { return comObject.Framing; }
            set { comObject.Framing = value; }
        }

        [Recordable(false)]
        public Interop.ComFramingList GetAvailableFramings()
        {
            // The FramingList constructor copies and then releases the COM list, so the result
            // stays usable after the COM list is gone.
            return new FramingList(comObject.GetAvailableFramings());
        }

        [Recordable(false)]
        public Interop.ComTerminationModeList GetAvailableTerminationModes()
        {
            return new TerminationModeList(comObject.GetAvailableTerminationModes());
        }

        /// <summary>
        /// There is no local state, so reading right after a set returns whatever the COM object
        /// now reports.
        /// </summary>
        public Interop.ETerminationMode TerminationMode
        {
            get { return comObject.TerminationMode; }
            set { comObject.TerminationMode = value; }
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

        [Recordable(false)]
        public Interop.ComLineCodingList GetAvailableLineCodings()
        {
            return new LineCodingList(comObject.GetAvailableLineCodings());
        }

        [Recordable(false)]
        public Interop.ComExternalTimingInterfaceTypeList GetAvailableInterfaceTypes()
        {
            // Each call builds a new snapshot, so keep the result rather than calling repeatedly
            // if the list is read in a loop.
            return new ExternalTimingInterfaceTypeList(comObject.GetAvailableInterfaceTypes());
        }
    }

    #region ExternalTimingConfigurationRxEventHandlerShim

    /// <summary>
    /// The class implements the full configuration interface, but each of its members throws
    /// NotImplementedException. It is serializable, so it crosses boundaries by copy.
    /// </summary>
    [Serializable]
    public class ExternalTimingConfigurationRxEventArgs : BaseConfigurationEventArgs, Interop.IExternalTimingConfigurationRx
    {
        public ExternalTimingConfigurationRxEventArgs()
        {}

        public Interop.EExternalTimingFraming Framing
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Interop.ComFramingList GetAvailableFramings()
        {
            throw new NotImplementedException();
        }

        public Interop.ComTerminationModeList GetAvailableTerminationModes()
        {
            throw new NotImplementedException();
        }

        public Interop.ETerminationMode TerminationMode
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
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
    }

    public sealed class ExternalTimingConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private ExternalTimingConfigurationRxNotifyUpdateEventHandler notifyUpdate;

        private ExternalTimingConfigurationRxNotifyUpdateEventHandlerShim(ExternalTimingConfigurationRxNotifyUpdateEventHandler target)
        {
            notifyUpdate += target;
        }

        public void OnNotifyUpdate(object sender, ExternalTimingConfigurationRxEventArgs e)
        {
            // The thread check uses Target, the object behind the delegate. For example, a handler
            // that is an instance method of an ISynchronizeInvoke object whose InvokeRequired is
            // true is queued with BeginInvoke; any other handler runs immediately.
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
        /// This is the only way to build a shim, because its constructor is private. The returned
        /// delegate keeps the shim alive.
        /// </summary>
        public static ExternalTimingConfigurationRxNotifyUpdateEventHandler CreateEventHandler(ExternalTimingConfigurationRxNotifyUpdateEventHandler target)
        {
            var shim = new ExternalTimingConfigurationRxNotifyUpdateEventHandlerShim(target);
            return shim.OnNotifyUpdate;
        }
    }

    #endregion
}
