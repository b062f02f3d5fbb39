/*
 * Client side of identification. Queries for manifests, identified equipment, applications and UI
 * resources go straight to a proxy. Hardware change notifications from the proxy's event
 * subscriber are filtered and raised again as HardwareChanged. Initialize attaches the
 * notification handler after the proxy starts, and Dispose detaches it and disposes the proxy. A
 * notification is forwarded only when its configuration index is higher than any seen before. Each
 * forwarded notification is raised on a new thread, so the notification handler returns without
 * waiting on client handlers.
 */
namespace Ralsanex.Platform.Detection
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using Ralsanex.Platform;
    using Ralsanex.Platform.Client;
    using Ralsanex.Platform.Definitions.Detection;
    using Ralsanex.Platform.Wcf.Detection;

    /// <summary>
    /// Class implementing the client side of the Identification component.
    /// </summary>
    internal class Identification : ClientBase, IIdentification, IIdentificationNotification, IDisposable
    {
        private IdentificationProxy Proxy;
        /// <summary>
        /// Highest configuration index forwarded so far. It starts at 0, so an event with index 0
        /// or below is never forwarded. Example: events with indexes 3, 3, 2, 5 forward only 3 and
        /// 5.
        /// </summary>
        private int lastConfigurationIndexFromEvent;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Identification()
        {
            this.Proxy = new IdentificationProxy();
            this.lastConfigurationIndexFromEvent = 0;
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IDisposable
        /// reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            ((WcfEventSubscriber)Proxy.Evnt).HardwareChanged -= this.OnHardwareChangedNotification;
            this.Proxy.Dispose();
        }

        /// <summary>
        /// Initialize this class.
        /// </summary>
        public override void Initialize()
        {
            try
            {
                // If this throws, the handler below is never attached and no HardwareChanged
                // events will be raised; the error is only logged.
                this.Proxy.Initialize();
                ((WcfEventSubscriber)Proxy.Evnt).HardwareChanged += this.OnHardwareChangedNotification;
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Ralsanex.Platform.Client", " --- " + Process.GetCurrentProcess().ProcessName + " ---\n\n" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        EquipmentManifest[] IIdentification.GetEquipmentManifests()
        {
            return this.Proxy.GetEquipmentManifests();
        }

        DeviceManifest[] IIdentification.GetDeviceManifests()
        {
            return this.Proxy.GetDeviceManifests();
        }

        PlatformManifest IIdentification.GetPlatformManifest()
        {
            return this.Proxy.GetPlatformManifest();
        }

        IdentifiedEquipment[] IIdentification.GetIdentifiedEquipment()
        {
            return this.Proxy.GetIdentifiedEquipment();
        }

        IdentifiedEquipment[] IIdentification.GetIdentifiedEquipment(string serialNumber)
        {
            return this.Proxy.GetIdentifiedEquipment(serialNumber);
        }

        IdentifiedEquipment[] IIdentification.GetIdentifiedEquipment(Address address)
        {
            return this.Proxy.GetIdentifiedEquipment(address);
        }

        IdentifiedApplication[] IIdentification.GetIdentifiedApplications()
        {
            return this.Proxy.GetIdentifiedApplications();
        }

        UIEquipmentResources IIdentification.GetEquipmentResources(string shortModel)
        {
            return this.Proxy.GetEquipmentResources(shortModel);
        }

        UIInstrumentResources IIdentification.GetInstrumentResources(string instrumentIdentifier)
        {
            return this.Proxy.GetInstrumentResources(instrumentIdentifier);
        }

        UIApplicationResources IIdentification.GetApplicationResources(string applicationIdentifier)
        {
            return this.Proxy.GetApplicationResources(applicationIdentifier);
        }

        public int ConfigurationIndex
        {
            get 
            {
                // Each read asks the proxy again, so it can be ahead of the last index seen in
                // events.
                return this.Proxy.GetConfigurationIndex();
            }
        }

        public event HardwareChangedEventHandler HardwareChanged;

        private void OnHardwareChangedNotification(object sender, HardwareChangedEventArgs e)
        {
            // The strict comparison drops duplicate and older indexes, keeping the stored value
            // rising.
            if (this.lastConfigurationIndexFromEvent < e.ConfigurationIndex)
            {
                lastConfigurationIndexFromEvent = e.ConfigurationIndex;

                // One thread per forwarded event, and nothing orders these threads, so handlers
                // may run in a different order than the indexes.
                Thread checkResponseThread = new Thread(new ParameterizedThreadStart(this.NotifyClientThread));
                checkResponseThread.Start(e);
            }
        }

        private void NotifyClientThread(object eventArg)
        {
            try
            {
                // Never null here, since the thread is only started with a
                // HardwareChangedEventArgs.
                HardwareChangedEventArgs e = eventArg as HardwareChangedEventArgs;

                if (this.HardwareChanged != null)
                {
                    this.HardwareChanged(this, e);
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by client handlers end here and are logged with the process
                // name as source, so they do not escape the thread.
                System.Diagnostics.EventLog.WriteEntry(System.Diagnostics.Process.GetCurrentProcess().ProcessName, ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
}
