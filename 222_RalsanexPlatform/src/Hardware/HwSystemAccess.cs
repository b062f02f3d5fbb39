namespace Ralsanex.Platform.Hardware
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Timers;
    using Ralsanex.Platform;
    using Ralsanex.Platform.Client;
    using Ralsanex.Platform.Hardware.Wcf;
    using Ralsanex.Platform.Wcf;

    /// <summary>
    /// Hardware system access class.
    /// </summary>
    internal class HwSystemAccess : ClientBase, 
                            IBatteryAccessInfo, IBatteryCalibration, IPowerManagement, 
                            IHardwareInformation, IObservable, IDisposable
    {
        /// <summary>
        /// The list is static, so every instance shares one set of observers and a subscription
        /// made through one instance is notified by power events raised in any other.
        /// </summary>
        private static List<Client.IObserver> observers = new List<Ralsanex.Platform.Client.IObserver>();

        /// <summary>
        /// Polls the reported battery percentage every 10 seconds, because the operating system
        /// raises no event when only the charge level moves.
        /// </summary>
        private Timer timerBatteryLifeTimeCheck;
        /// <summary>
        /// Last polled battery percentage scaled by 100, so a reading of 0.57 is stored as 57;
        /// notifications fire only when this changes.
        /// </summary>
        private int batterylifeLastReading;

        // Timeout for the binding operations.
        private readonly TimeSpan bindingTimeout = new TimeSpan(0, 5, 0);
        /// <summary>
        /// One binding is built here and reused for every call, so the timeouts set in the
        /// constructor apply to all channels this instance opens.
        /// </summary>
        NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
        EndpointAddress endpointAddress;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public HwSystemAccess ()
        {
            // The timer is created disabled; it starts only in Initialize, after a first reading
            // has been taken.
            timerBatteryLifeTimeCheck = new Timer(10 * 1000); // 10 second
            timerBatteryLifeTimeCheck.Elapsed += OnTimerBatteryLifeTimeCheckEvent;

            // All four timeouts are five minutes, so a call to an unresponsive service can block
            // the caller that long before failing.
            binding.SendTimeout = bindingTimeout;
            binding.ReceiveTimeout = bindingTimeout;
            binding.OpenTimeout = bindingTimeout;
            binding.CloseTimeout = bindingTimeout;

            // The address comes from the contract's full type name, so renaming or moving
            // IHardwareWcf changes the pipe the client connects to.
            endpointAddress = new EndpointAddress(
                WcfPluginAttribute.GetIpcUri(typeof(IHardwareWcf).FullName)
                );

            // This subscription to a static system event is removed in Dispose, so the instance
            // stops notifying observers after Dispose.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler (SystemEventsPowerModeChanged);
        }

        /// <summary>
        /// Gets or sets a value indicating if the module is to start automatically when ac is connected.
        /// </summary>
        public bool AutoStartOnAC
        {
            get
            {
                bool result = false;
                
                try
                {
                    // Each call opens and disposes its own channel, so no connection state is
                    // carried between calls and a faulted channel never affects the next one.
                    using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                    {
                        result = channel.Proxy.GetAutoStartOnAC();
                    }
                }
                catch (FaultException<GenericFault> ex)
                {
                    // Only typed service faults are translated; timeouts and communication
                    // failures leave the method as their original exceptions.
                    throw ExceptionManager<GenericFault>.GetException(ex);
                }
                return result;
            }
            set
            {
                try
                {
                    using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                    {
                        channel.Proxy.SetAutoStartOnAC(value);
                    }
                }
                catch (FaultException<GenericFault> ex)
                {
                    throw ExceptionManager<GenericFault>.GetException(ex);
                }
            }
        }

        /// <summary>
        /// Gets a collection of battery on the module.
        /// </summary>
        public IEnumerable<IBattery> GetBatteryCollection
        {
            get
            {
                IEnumerable<IBattery> result = null;

                try
                {
                    using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                    {
                        // Call to the method requested.
                        IEnumerable<BatteryWcf> listWcf = channel.Proxy.GetBatteryCollection();

                        // The service objects are wrapped in client models inside the using block,
                        // while the channel is still open; an empty service list yields an empty
                        // list, never null.
                        List<IBattery> listClient = new List<IBattery>();
                        foreach (BatteryWcf battery in listWcf)
                        {
                            listClient.Add(new BatteryClientModel(battery));
                        }

                        result = listClient;
                    }
                }
                catch (FaultException<GenericFault> ex)
                {
                    throw ExceptionManager<GenericFault>.GetException(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the system battery information object.
        /// </summary>
        public ISystemBatteryInfo GetSystemBatteryInformation
        {
            get
            {
                ISystemBatteryInfo result = null;

                try
                {
                    using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                    {
                        result = new SystemBatteryInfoClientModel(channel.Proxy.GetSystemBatteryInformation());
                    }
                }
                catch (FaultException<GenericFault> ex)
                {
                    throw ExceptionManager<GenericFault>.GetException(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the Battery life meter calibration's maximal error.
        /// </summary>
        public int CalibrationMaxError
        {
            get
            {
                // int.MinValue is returned only if no value was assigned, which cannot happen
                // without an exception, since every fault path throws.
                int result = int.MinValue;
                try
                {
                    using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                    {
                        result = channel.Proxy.CalibrationMaxError();
                    }
                }
                catch (FaultException<GenericFault> ex)
                {
                    throw ExceptionManager<GenericFault>.GetException(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// Checks if a batteries' calibration is in progress.
        /// </summary>
        /// <returns>True if a calibration is in progress.</returns>
        public bool IsCalibrationInProgress()
        {
            bool result = false; ;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.IsCalibrationInProgress();
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating if calibration can be requested in the current power state.
        /// </summary>
        /// <returns>True if it can be requested.</returns>
        public bool IsCalibrationRequestSupported()
        {
            bool result = false; ;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.IsCalibrationRequestSupported();
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        /// <summary>
        /// Checks if a calibration is requested.
        /// </summary>
        /// <returns>True if one is requested.</returns>
        public bool IsCalibrationRequested()
        {
            bool result = false; ;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.IsCalibrationRequested();
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        /// <summary>
        /// Starts the calibration process if it requested and can be executed.
        /// </summary>
        public void StartCalibration()
        {
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    channel.Proxy.StartCalibration();
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        /// <summary>
        /// Stops the batteries' calibration process.
        /// </summary>
        public void StopCalibration()
        {
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    channel.Proxy.StopCalibration();
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        /// <summary>
        /// Registers a module in the engine and adds its power constraints.
        /// </summary>
        /// <param name="card">Number of the card of the module, base 0.</param>
        /// <param name="link">Number of the link of the module, base 0.</param>
        /// <param name="unit">Number of the unit of the card, base 0.</param>
        /// <param name="slot">Number of the slot of the card, base 0.</param>
        /// <param name="slotQty">Number of slot occupied, minimum 1.</param>
        /// <returns>Unique identifier of the module in the system.</returns>
        public int RegisterModule(int card, int link, int unit, int slot, int slotQty)
        {
            // int.MinValue is never returned on failure; a fault is rethrown instead.
            int result = int.MinValue;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.RegisterModule(card, link, unit, slot, slotQty);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        /// <summary>
        /// Unregisters a module and takes away it power constraints.
        /// </summary>
        /// <param name="moduleId">Unique identifier of the module to unregister.</param>
        public void UnregisterModule(int moduleId)
        {
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    channel.Proxy.UnregisterModule(moduleId);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        /// <summary>
        /// Releases power factors allocated to a module.
        /// </summary>
        /// <param name="moduleId">Unique identifier of the module requesting the power release.</param>
        /// <param name="vcc3">Value of the portion of power allocation since a minimum on the Vcc3 rail.</param>
        /// <param name="vcc5">Value of the portion of power allocation since a minimum on the Vcc5 rail.</param>
        /// <param name="vcc12N">Value of the portion of power allocation since a minimum on the Vcc12N rail.</param>
        /// <param name="vcc12P">Value of the portion of power allocation since a minimum on the Vcc12P rail.</param>
        /// <returns>True if power release succeeded.</returns>
        public bool ReleasePower(int moduleId, int vcc3, int vcc5, int vcc12N, int vcc12P)
        {
            bool result = false;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.ReleasePower(moduleId, vcc3, vcc5, vcc12N, vcc12P);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        /// <summary>
        /// Reserves power factors to a module.
        /// </summary>
        /// <param name="moduleId">Module requesting the power reservation.</param>
        /// <param name="vcc3">Value of the power to reserve on the Vcc3 rail.</param>
        /// <param name="vcc5">Value of the power to reserve on the Vcc5 rail.</param>
        /// <param name="vcc12N">Value of the power to reserve on the Vcc12N rail.</param>
        /// <param name="vcc12P">Value of the power to reserve on the Vcc12P rail.</param>
        /// <returns>True if power reservation succeeded.</returns>
        public bool ReservePower(int moduleId, int vcc3, int vcc5, int vcc12N, int vcc12P)
        {
            bool result = false;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.ReservePower(moduleId, vcc3, vcc5, vcc12N, vcc12P);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        /// <summary>
        /// Sets the threshold used to determine the amount of power
        /// that can be allocated to a module.
        /// </summary>
        /// <param name="moduleId">Identifier of the module, returned by registration.</param>
        /// <param name="value">Percentage in hundredth (10000 is 100%) of the power that should not be allocated.</param>
        public void SetPowerThreshold(int moduleId, int value)
        {
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    channel.Proxy.SetPowerThreshold(moduleId, value);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        public void Subscribe(Ralsanex.Platform.Client.IObserver observer)
        {
            // Observers are compared by reference, so the same instance is added at most once.
            lock (observers)
            {
                if (observers.Find(test => test == observer) == null)
                {
                    observers.Add(observer);
                }
            }
        }

        public void Unsubscribe(Ralsanex.Platform.Client.IObserver observer)
        {
            // Removing an observer that was never subscribed does nothing.
            lock (observers)
            {
                if (observers.Find(test => test == observer) != null)
                {
                    observers.Remove(observer);
                }
            }
        }

        /// <summary>
        /// Called from the timer thread and the system events thread; observers are notified from
        /// a copy of the list taken under the lock, so concurrent subscriptions do not disturb the loop.
        /// </summary>
        public void Notify()
        {
            List<Client.IObserver> snapshot;
            lock (observers)
            {
                snapshot = new List<Client.IObserver>(observers);
            }
            foreach (Client.IObserver observer in snapshot)
            {
                observer.Update(this);
            }
        }
              
        Version IHardwareInformation.GetVersion (Type type)
        {
            Version result;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.GetVersion (type);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        bool IHardwareInformation.GetEnabledState (Type type)
        {
            bool result;
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    result = channel.Proxy.GetEnabledState (type);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        void IHardwareInformation.SetEnabledState (Type type, bool newState)
        {
            try
            {
                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    channel.Proxy.SetEnabledState (type, newState);
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Stops the polling, releases the timer and removes the power mode subscription; the
        /// shared observer list is left as it is.
        /// </summary>
        public void Dispose ()
        {
            timerBatteryLifeTimeCheck.Enabled = false;
            Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler (SystemEventsPowerModeChanged);
            timerBatteryLifeTimeCheck.Dispose();
        }
        #endregion
       
        public override void Initialize ()
        {
            try
            {
                // The first reading is taken before the timer starts so the first tick compares
                // against a real value instead of zero and does not send a spurious notification.
                batterylifeLastReading = (int) (System.Windows.Forms.SystemInformation.PowerStatus.BatteryLifePercent * 100);
                timerBatteryLifeTimeCheck.Enabled = true;

                using (WcfChannel<IHardwareWcf> channel = new WcfChannel<IHardwareWcf>(binding, endpointAddress))
                {
                    // Call to the method requested.
                    channel.Proxy.Initialize();
                }
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        internal void SystemEventsPowerModeChanged (object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            // Only status changes notify observers; suspend and resume are ignored.
            if (e.Mode == Microsoft.Win32.PowerModes.StatusChange)
            {
                Notify ();
            }
        }

        private void OnTimerBatteryLifeTimeCheckEvent (Object source, ElapsedEventArgs e)
        {
            // The percentage is read twice; if it changes between the two reads the stored value
            // may differ from the one compared.
            if (batterylifeLastReading != (int) (System.Windows.Forms.SystemInformation.PowerStatus.BatteryLifePercent * 100))
            {
                batterylifeLastReading = (int) (System.Windows.Forms.SystemInformation.PowerStatus.BatteryLifePercent * 100);
                Notify ();
            }
        }
    }
}
