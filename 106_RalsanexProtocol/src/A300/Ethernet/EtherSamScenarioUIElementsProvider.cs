/*
 * Extends the scenario UI elements provider with the effective speed of the second Ethernet port.
 * When the base class connects models it calls the override here, which takes port 2's
 * configuration from the EtherSAM model provider, subscribes to its change notifications and
 * computes the initial remote speed. Disconnecting unsubscribes and drops the reference. Each real
 * speed change is pushed to RemoteSpeedElementChanged subscribers, through the shared invokable
 * when required.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.InterfaceSetup.Instrument;
using EthernetPortConfiguration = Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration;
using IEthernetPortConfiguration = Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class EtherSamScenarioUIElementsProvider : ScenarioUIElementsProvider, IEtherSamScenarioUIElementsProvider
    {
        /// <summary>
        /// Effective speed of port 2; SpeedAuto is replaced by the port's AutoSpeed before it is
        /// stored here.
        /// </summary>
        public ESpeed CurrentRemoteSpeed { get; private set; }
        public event EventHandler RemoteSpeedElementChanged;

        public EtherSamScenarioUIElementsProvider(string rateUnitSuiSettingName, string rateUnitChangedSuiSettingName, ICommonServicesProvider servicesProvider)
            : base(rateUnitSuiSettingName, rateUnitChangedSuiSettingName, servicesProvider)
        {
            // The base constructor has just set CurrentSpeed to Speed1Gbps, so the remote speed
            // also starts at Speed1Gbps until models are connected.
            CurrentRemoteSpeed = CurrentSpeed;
        }

        protected override sealed void OnScenarioUIConnectModels(IProtocolModelProviderProvider pageModelProvider)
        {
            EthernetPort2ConfigInstance = pageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>().EthernetPort2ConfigInstance;
            ((BaseObject)EthernetPort2ConfigInstance).BaseObjectChanged += EthernetPort2ConfigObjectChanged;
            // Applied once at connect time, so a port 2 speed other than the starting Speed1Gbps
            // is reported without waiting for a change notification.
            UpdateRemoteSpeed(EthernetPort2ConfigInstance);
        }

        protected override sealed void OnScenarioUIDisconnectModels()
        {
            // Null when the connect override never assigned the configuration, in which case there
            // is nothing to unsubscribe.
            if (EthernetPort2ConfigInstance != null)
            {
                ((BaseObject)EthernetPort2ConfigInstance).BaseObjectChanged -= EthernetPort2ConfigObjectChanged;
                EthernetPort2ConfigInstance = null;
            }
        }

        private void UpdateRemoteSpeed(IEthernetPortConfiguration ethernetPortConfiguration)
        {
            var newSpeed = ethernetPortConfiguration.Speed;
            // Example: Speed at SpeedAuto with AutoSpeed at Speed10Gbps stores Speed10Gbps.
            if (newSpeed == ESpeed.SpeedAuto)
            {
                newSpeed = ethernetPortConfiguration.AutoSpeed;
            }
            // Only a real change updates the property and raises the event, so repeated
            // notifications carrying the same speed stay silent.
            if (CurrentRemoteSpeed != newSpeed)
            {
                lock (m_lock)
                {
                    CurrentRemoteSpeed = newSpeed;
                }

                OnRemoteSpeedElementChanged();
            }
        }

        private void OnRemoteSpeedElementChanged()
        {
            if (RemoteSpeedElementChanged != null)
            {
                // Off the invokable's thread the handlers run through the shared invokable; on it
                // they are called directly.
                if (GetInvokable().InvokeRequired)
                {
                    GetInvokable().Invoke(new EventHandler(RemoteSpeedElementChanged), new object[] { this, EventArgs.Empty });
                    return;
                }
                RemoteSpeedElementChanged(this, EventArgs.Empty);
            }
        }


        private void EthernetPort2ConfigObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // Check if this is the object which we are observing
            var opticsConfig = e.BaseObject as EthernetPortConfiguration;
            // Notifications whose object is not the concrete EthernetPortConfiguration type are
            // ignored.
            if (opticsConfig == null)
            {
                return;
            }

            UpdateRemoteSpeed(opticsConfig);
        }

        /// <summary>
        /// Guards only the write of CurrentRemoteSpeed; the comparison before it and the event
        /// raising happen outside the lock.
        /// </summary>
        private readonly object m_lock = new object();

        private IEthernetPortConfiguration EthernetPort2ConfigInstance { get; set; }
    }
}
