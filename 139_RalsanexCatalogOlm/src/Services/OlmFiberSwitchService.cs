/*
 * Wraps a fiber-switch detector and notifier pair, either simulated or USB-backed, and relays
 * device notifications as FiberSwitchNotification. The IsSimulated setter swaps the pair, and the
 * constructor starts in simulated mode. In simulated mode, AddFiberSwitchInformation and
 * RemoveFiberSwitchInformation edit the simulated detector and fire a notification. Leaving
 * simulation creates the USB pair first, then empties the simulator and fires a last notification
 * through the still-subscribed simulator notifier, and only then releases it. Dispose closes
 * whichever notifier is current.
 */
using Ralsanex.Otdr.Instrument.FiberSwitch;
using System;

namespace Ralsanex.Catalog.Olm.Services
{
    public class OlmFiberSwitchService : Interfaces.IOlmFiberSwitchService, IDisposable
    {
        private bool isSimulated;
        private FswNotifier fswNotifier;
        private FswDetector fswDetector;
        /// <summary>
        /// These keep referring to the simulator while in USB mode; only the simulated code paths
        /// use them.
        /// </summary>
        private FswNotifierSimulator fswNotifierImplementation;
        private FswDetectorSimulator fswDetectorImplementation;

        private bool disposed;

        public OlmFiberSwitchService()
        {
            // The field starts false, so this assignment passes the equality guard and builds the
            // simulator.
            this.IsSimulated = true;
        }

        public event EventHandler FiberSwitchNotification;

        public bool IsSimulated
        {
            get
            {
                return isSimulated;
            }
            set
            {
                if (isSimulated == value)
                {
                    return;
                }

                isSimulated = value;
                if (isSimulated)
                {
                    ReleaseNotifier(this.fswNotifier);
                    CreateSimulator();
                    return;
                }

                // The simulator notifier is set aside so it stays subscribed while DeleteSimulator
                // fires its final notification; releasing it earlier would drop that event.
                var simulatorNotifier = this.fswNotifier;
                CreateReal();
                // CreateReal writes only local variables, so the simulator fields still point at
                // the old simulator here.
                DeleteSimulator();
                ReleaseNotifier(simulatorNotifier);
            }
        }
        public void AddFiberSwitchInformation(FiberSwitchInformation fiberSwitchInformation)
        {
            // In USB mode these calls do nothing.
            if (IsSimulated)
            {
                this.fswDetectorImplementation.Add(fiberSwitchInformation);
                this.fswNotifierImplementation.FireNotification();
            }
        }

        public void RemoveFiberSwitchInformation(FiberSwitchInformation fiberSwitchInformation)
        {
            if (IsSimulated)
            {
                this.fswDetectorImplementation.Remove(fiberSwitchInformation);
                this.fswNotifierImplementation.FireNotification();
            }
        }

        public FiberSwitchInformation FirstFiberSwitchInformation
        {
            get
            {
                return this.fswDetector.FirstFsw;
            }

        }

        public FiberSwitchInformation[] FiberSwitchInformations
        {
            get
            {
                return this.fswDetector.FswInformation;
            }

        }
        public bool FiberSwitchDetected
        {
            get
            {
                // True unless the first switch's serial number is exactly "disconnected".
                return fswDetector.FirstFsw.SerialNumber != "disconnected";
            }
        }
        private void CreateSimulator()
        {
            this.fswNotifierImplementation = new FswNotifierSimulator();
            this.fswDetectorImplementation = new FswDetectorSimulator();

            this.fswNotifier = new FswNotifier(fswNotifierImplementation);
            this.fswDetector = new FswDetector(fswDetectorImplementation);
            fswNotifier.CreateDeviceNotification();

            // Unsubscribing first keeps the handler attached at most once.
            this.fswNotifier.DeviceNotification -= FswNotifier_DeviceNotification;
            this.fswNotifier.DeviceNotification += FswNotifier_DeviceNotification;
        }

        private void CreateReal()
        {
            var fswNotifierImplementation = new FswNotifierUsb();
            var fswDetectorImplementation = new FswDetectorUsb();

            this.fswNotifier = new FswNotifier(fswNotifierImplementation);
            this.fswDetector = new FswDetector(fswDetectorImplementation);

            fswNotifier.CreateDeviceNotification();
            this.fswNotifier.DeviceNotification -= FswNotifier_DeviceNotification;
            this.fswNotifier.DeviceNotification += FswNotifier_DeviceNotification;
        }

        private void DeleteSimulator()
        {
            fswDetectorImplementation.RemoveAll();
            fswNotifierImplementation.FireNotification();
        }

        private void ReleaseNotifier(FswNotifier notifier)
        {
            if (notifier == null)
            {
                return;
            }

            notifier.DeviceNotification -= FswNotifier_DeviceNotification;
            // After this, events from the released notifier no longer reach
            // FiberSwitchNotification.
            notifier.CloseDeviceNotification();
        }

        private void FswNotifier_DeviceNotification(object sender, EventArgs e)
        {
            if (FiberSwitchNotification != null)
            {
                // Listeners receive this service as sender and null event args.
                FiberSwitchNotification(this, null);
            }
        }

        #region Disposable Method

        public void Dispose()
        {
            if (!this.disposed)
            {
                this.Dispose(true);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops. Only the current notifier is closed here;
            // replaced notifiers were closed when they were released.
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (this.fswNotifier != null)
            {
                this.fswNotifier.CloseDeviceNotification();
            }
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        #endregion
    }
}
