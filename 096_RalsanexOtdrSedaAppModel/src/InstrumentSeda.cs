namespace Ralsanex.Otdr.Seda.AppModel
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Lifetime;
    using System.Text;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Kernos.Platform.Detection;
    using Ralsanex.Otdr.CD;
    using Ralsanex.Otdr.Instrument;
    using Ralsanex.Otdr.Pmd;

    /// <summary>
    /// Wraps an Instrument5700 obtained from a Factory, either in-process or through .NET Remoting.
    /// StartInstrument must run before the members that use the instrument, which otherwise throw a
    /// NullReferenceException. Only InstrumentState and Dispose handle a missing instrument.
    /// </summary>
    public class InstrumentSeda : InstrumentBase
    {
        /// <summary>Creates and binds with instrument objects.</summary>
        private Factory instrumentFactory;

        /// <summary>Provides instrument services.</summary>
        private Instrument5700 instrument5700;

        private EventHandlerRemover instrumentEventHandlerRemover;

        /// <summary>Lease sponsor keeping the remote objects alive.</summary>
        private readonly ClientSponsor instrumentSponsor = new ClientSponsor();


        /// <summary>
        /// Gets the instrument, an object which provides instrument services.
        /// </summary>
        public Instrument5700 Instrument
        {
            get
            {
                return this.instrument5700;
            }
        }

        /// <summary>
        /// Start the instrument.
        /// </summary>
        /// <param name="address">Instrument address (hostname:port).</param>
        /// <param name="noHosted">True if domain is no hosted.</param>
        public override void StartInstrument(string address, bool noHosted)
        {
            // Uses the IPC channel URL of the hosting process as the default factory location.
            this.StartInstrument(address, noHosted, "ipc://KernosHostIPC");
        }

        /// <summary>
        /// Start the instrument.
        /// </summary>
        /// <param name="address">Instrument address (hostname:port).</param>
        /// <param name="noHosted">True if domain is no hosted.</param>
        /// <param name="instrumentFactoryUrl">Instrument factory url.</param>
        public override void StartInstrument(string address, bool noHosted, string instrumentFactoryUrl)
        {
            if (this.instrumentEventHandlerRemover != null)
            {
                this.instrumentEventHandlerRemover.Dispose();
                this.instrumentSponsor.Unregister(this.instrumentEventHandlerRemover);
                this.instrumentSponsor.Unregister(this.instrument5700);
                this.instrument5700 = null;
                this.instrumentEventHandlerRemover = null;
            }

            // A factory from an earlier start is disposed and its lease released before a new one
            // is made.
            if (this.instrumentFactory != null)
            {
                this.instrumentFactory.Dispose();
                this.instrumentSponsor.Unregister(this.instrumentFactory);
                this.instrumentFactory = null;
            }

            System.Runtime.Remoting.Activation.UrlAttribute urlAttribute;
            object[] activationAttributes;
            // noHosted builds the factory in this process. Otherwise UrlAttribute makes Activator
            // create it as a remote object at the given URL.
            if (noHosted)
            {
                this.instrumentFactory = new Factory();
            }
            else
            {
                urlAttribute = new System.Runtime.Remoting.Activation.UrlAttribute(instrumentFactoryUrl);
                activationAttributes = new object[] { urlAttribute };
                this.instrumentFactory = (Factory)Activator.CreateInstance(
                                                      typeof(Factory),
                                                      null,
                                                      activationAttributes);
            }

            // Register the lease sponsor for the instrument factory.
            instrumentSponsor.Register(instrumentFactory);

            // Create an event handler for each event to listen to.
            this.instrument5700 = (Instrument5700)this.instrumentFactory.GetInstrument(address, typeof(Instrument5700));
            // Events are looked up by name on the instrument's runtime type. A name with no
            // matching event makes GetEvent return null, and Dictionary.Add then throws. A name
            // listed twice also throws, so each name must exist on that type and appear once.
            Dictionary<EventInfo, Delegate> eventHandlerMap = new Dictionary<EventInfo, Delegate>();
            Type type = this.instrument5700.GetType();
            eventHandlerMap.Add(type.GetEvent("Disposed"), EventHandlerShim.Create(instrument_Disposed));
            eventHandlerMap.Add(type.GetEvent("AsyncError"), EventHandlerShim<AsyncErrorEventArgs>.Create(instrument_AsyncError));
            eventHandlerMap.Add(type.GetEvent("StateChanged"), EventHandlerShim<StateChangedEventArgs>.Create(instrument_StateChanged));
            eventHandlerMap.Add(type.GetEvent("InitializationCompleted"), EventHandlerShim.Create(instrument_InitializationCompleted));
            eventHandlerMap.Add(type.GetEvent("OtdrAcquisitionStarted"), EventHandlerShim.Create(instrument_OtdrAcquisitionStarted));
            eventHandlerMap.Add(type.GetEvent("OtdrAcquisitionReady"), EventHandlerShim.Create(instrument_OtdrAcquisitionReady));
            eventHandlerMap.Add(type.GetEvent("OtdrAcquisitionCompleted"), EventHandlerShim.Create(instrument_OtdrAcquisitionCompleted));
            eventHandlerMap.Add(type.GetEvent("Disconnected"), EventHandlerShim.Create(instrument_Disconnected));
            eventHandlerMap.Add(type.GetEvent("Connecting"), EventHandlerShim.Create(instrument_Connecting));
            eventHandlerMap.Add(type.GetEvent("Connected"), EventHandlerShim.Create(instrument_Connected));
            eventHandlerMap.Add(type.GetEvent("ModuleChanged"), EventHandlerShim.Create(instrument_ModuleChanged));
            eventHandlerMap.Add(type.GetEvent("ModuleNotPresent"), EventHandlerShim.Create(instrument_ModuleNotPresent));
            eventHandlerMap.Add(type.GetEvent("CDMeasureStarted"), EventHandlerShim.Create(instrument_CDMeasureStarted));
            eventHandlerMap.Add(type.GetEvent("CDMeasureCompleted"), EventHandlerShim<CDMeasureCompletedEventArgs>.Create(instrument_CDMeasureCompleted));
            eventHandlerMap.Add(type.GetEvent("CDMeasureStepCompleted"), EventHandlerShim.Create(instrument_CDMeasureStepCompleted));
            eventHandlerMap.Add(type.GetEvent("PmdMeasureStarted"), EventHandlerShim.Create(instrument_PmdMeasureStarted));
            eventHandlerMap.Add(type.GetEvent("PmdMeasureCompleted"), EventHandlerShim<PmdMeasureCompletedEventArgs>.Create(instrument_PmdMeasureCompleted));
            eventHandlerMap.Add(type.GetEvent("PmdMeasureStepCompleted"), EventHandlerShim.Create(instrument_PmdMeasureStepCompleted));
            eventHandlerMap.Add(type.GetEvent("PmdMeasurePrescanCompleted"), EventHandlerShim.Create(instrument_PmdMeasurePrescanCompleted));
            eventHandlerMap.Add(type.GetEvent("LiveFiberDetected"), EventHandlerShim.Create(instrument_LiveFiberDetected));
            eventHandlerMap.Add(type.GetEvent("FiberLengthFound"), EventHandlerShim<FiberLengthFoundEventArgs>.Create(instrument_FiberLengthFound));
            eventHandlerMap.Add(type.GetEvent("FiberLengthEstimated"), EventHandlerShim.Create(instrument_FiberLengthEstimated));
            eventHandlerMap.Add(type.GetEvent("FiberCheckStarted"), EventHandlerShim.Create(instrument_FiberCheckStarted));
            eventHandlerMap.Add(type.GetEvent("FiberCheckCompleted"), EventHandlerShim.Create(instrument_FiberCheckCompleted));

            // Create an event handler remover.
            this.instrumentEventHandlerRemover = this.instrument5700.CreateEventHandlerRemover(eventHandlerMap);
            this.instrumentEventHandlerRemover.DecrementReferenceDispose = true;
            // The sponsor renews the remoting leases of registered objects until Dispose
            // unregisters them.
            this.instrumentSponsor.Register(this.instrumentEventHandlerRemover);

            // Register for lease management: this MarshalByRefObject instance
            // may need to provide to Kernos, for example on asynchronous call,
            // its remoting identity. Kernos then uses this identity to subscribe
            // to the corresponding object's lifetime lease
            this.instrumentSponsor.Register(this.instrument5700);
        }

        /// <summary>Gets the value of time remaining before a measure is completed.</summary>
        public override TimeSpan AcquisitionTimeRemaining
        {
            get { return this.instrument5700.AcquisitionTimeRemaining; }
        }

        /// <summary>Gets the value of time elapsed to the beginning of a measure.</summary>
        public override TimeSpan AcquisitionTimeElapsed
        {
            get { return this.instrument5700.AcquisitionTimeElapsed; }
        }

        /// <summary>Gets CD measure results, i.e. an object containing
        /// technical parameters as well as measure data points.</summary>
        public override SingleEndedCD CDMeasureResults
        {
            get { return this.instrument5700.CDMeasureResults; }
        }

        /// <summary>Gets PMD measure results, i.e. an object containing
        /// technical parameters as well as measure data points.</summary>
        public override SingleEndedPmd PmdMeasureResults
        {
            get { return this.instrument5700.PmdMeasureResults; }
        }

        /// <summary>Stop instrument.</summary>
        public override void Stop()
        {
            this.instrument5700.Stop();
        }

        /// <summary>Dispose the instrument.</summary>
        public override void Dispose()
        {
            // With a remover, the instrument is not disposed here. The remover is disposed, both
            // leases are released, and the references are dropped. Only without a remover is the
            // instrument disposed directly. The factory is released after the instrument, and
            // base.Dispose runs last.
            if (this.instrumentEventHandlerRemover != null)
            {
                this.instrumentEventHandlerRemover.Dispose();
                this.instrumentSponsor.Unregister(this.instrumentEventHandlerRemover);
                this.instrumentSponsor.Unregister(this.instrument5700);
                this.instrument5700 = null;
                this.instrumentEventHandlerRemover = null;
            }
            else if (this.instrument5700 != null)
            {
                this.instrument5700.Dispose();
                this.instrument5700 = null;
            }

            if (this.instrumentFactory != null)
            {
                this.instrumentFactory.Dispose();
                this.instrumentSponsor.Unregister(this.instrumentFactory);
                this.instrumentFactory = null;
            }

            base.Dispose();
        }

        /// <summary>Gets the minimum wavelength supported by the module.
        /// </summary>
        public override double GetMinWavelengthRange
        {
            get
            {
                return this.Instrument.MinimumWavelengthSuitableForMeasurement;
            }
        }

        /// <summary>Gets the maximum wavelength supported by the module.
        /// </summary>
        public override double GetMaxWavelengthRange
        {
            get
            {
                return this.Instrument.MaximumWavelengthSuitableForMeasurement;
            }
        }

        /// <summary>Start a CD measure.</summary>
        public override void StartMeasureCd()
        {
            // The current configuration is changed and assigned back before the measure starts, so
            // the start uses these settings. SelectedIndex must point into SetupFibers, which
            // supplies both the fit type and the fiber type.
            Configuration5700 configuration = (Configuration5700)this.instrument5700.CurrentConfiguration;
            configuration.CDMeasure.Mode = CDMeasureMode.Manual;
            configuration.CDMeasure.FitType = AppModel.Setup.SetupFiberType.SetupFibers[AppModel.Setup.SetupFiberType.SelectedIndex].Fit;
            configuration.CDMeasure.AnalysisRangeFirstWavelength = AppModel.Setup.SetupAcquisition.MinimumAnalysisRange;
            configuration.CDMeasure.AnalysisRangeLastWavelength = AppModel.Setup.SetupAcquisition.MaximumAnalysisRange;
            configuration.FiberType = AppModel.Setup.SetupFiberType.SetupFibers[AppModel.Setup.SetupFiberType.SelectedIndex].Fiber;
            // The measurement range comes from the setup rather than being chosen automatically.
            // The analysis range above is set separately.
            configuration.AutomaticWavelengthRange = false;
            configuration.SetWavelengthRange(AppModel.Setup.SetupAcquisition.MinimumMeasurementRange, AppModel.Setup.SetupAcquisition.MaximumMeasurementRange);
            configuration.AdjustWavelengthRange = true;
            this.instrument5700.CurrentConfiguration = configuration;
            this.instrument5700.StartCDMeasure();
        }

        /// <summary>Start a PMD measure.</summary>
        /// <param name="aerialFiber">If set to true measure will be done in fiber polarization variation.</param>
        public override void StartMeasurePmd(bool aerialFiber)
        {
            Configuration5700 configuration = (Configuration5700)this.instrument5700.CurrentConfiguration;
            configuration.PmdMeasure.Mode = PmdMeasureMode.Manual;
            configuration.PmdMeasure.NumberOfTest = AppModel.Setup.SetupAcquisition.NumberOfTests;
            configuration.FiberCouplingType = AppModel.Setup.SetupAcquisition.FiberUsage;
            configuration.AutomaticWavelengthRange = false;
            configuration.SetWavelengthRange(AppModel.Setup.SetupAcquisition.MinimumMeasurementRange, AppModel.Setup.SetupAcquisition.MaximumMeasurementRange);
            configuration.AdjustWavelengthRange = true;
            // A true argument forces the polarization time variation check on. False leaves it to
            // the aerial fiber setup value, so false never turns it off when the setup enables it.
            if (aerialFiber)
            {
                configuration.PmdMeasure.PolarizationTimeVariationAcquisitionCheck = true;
            }
            else
            {
                configuration.PmdMeasure.PolarizationTimeVariationAcquisitionCheck = AppModel.Setup.SetupAcquisition.AerialFiber;
            }

            this.instrument5700.CurrentConfiguration = configuration;
            this.instrument5700.StartPmdMeasure();
        }

        /// <summary>Start a PMD measure.</summary>
        /// <param name="cdMeasure">The last CD measure.</param>
        public override void StartMeasurePmd(SingleEndedCD cdMeasure)
        {
            // Unlike the other overload, AdjustWavelengthRange is not set here and keeps its
            // current value, and the check follows only the setup. The CD measure is passed to the
            // instrument with the start.
            Configuration5700 configuration = (Configuration5700)this.instrument5700.CurrentConfiguration;
            configuration.PmdMeasure.PolarizationTimeVariationAcquisitionCheck = AppModel.Setup.SetupAcquisition.AerialFiber;
            configuration.PmdMeasure.Mode = PmdMeasureMode.Manual;
            configuration.PmdMeasure.NumberOfTest = AppModel.Setup.SetupAcquisition.NumberOfTests;
            configuration.FiberCouplingType = AppModel.Setup.SetupAcquisition.FiberUsage;
            configuration.AutomaticWavelengthRange = false;
            configuration.SetWavelengthRange(AppModel.Setup.SetupAcquisition.MinimumMeasurementRange, AppModel.Setup.SetupAcquisition.MaximumMeasurementRange);
            this.instrument5700.CurrentConfiguration = configuration;
            this.instrument5700.StartPmdMeasure(cdMeasure);
        }

        /// <summary>Blocks the current thread until the instrument is in the ready state.
        /// </summary>
        /// <param name="delay">Number of seconds since now for "timeout". NaN, which is
        /// the default value and also the value used for timeout in SynchronizationCallback methods,
        /// means infinite timeout.</param>
        /// <exception cref="Ralsanex.Kernos.Instrument.InstrumentException">
        /// Not connected.
        /// Invalid state.
        /// </exception>
        /// <exception cref="Ralsanex.Kernos.RemoteException">.NET remoting exception,
        /// must be rethrown as a RemoteException.</exception>
        public override void WaitForReady(double delay)
        {
            this.instrument5700.WaitForReady(delay);
        }

        /// <summary>Gets the instrument state.</summary>
        public override State InstrumentState
        {
            get
            {
                // Reports Disconnected before StartInstrument and after Dispose, when no
                // instrument is held.
                if (this.instrument5700 == null)
                {
                    return State.Disconnected;
                }
                else
                {
                    return this.instrument5700.State;
                }
            }
        }

        /// <summary>Gets the firmware versions of the instrument.</summary>
        public override string FirmwareVersion
        {
            get
            {
                // Joins the versions with ", ": {"A", "B"} gives "A, B". An empty array gives an
                // empty string.
                StringBuilder str = new StringBuilder();
                string[] strings = this.instrument5700.FirmwareVersions;
                foreach (string tmpStr in strings)
                {
                    if (str.Length > 0)
                    {
                        str.Append(", ");
                    }

                    str.Append(tmpStr);
                }

                return str.ToString();
            }
        }

        /// <summary>Gets the serial number of instrument.</summary>
        public override string SerialNumber
        {
            get
            {
                // The cast throws InvalidCastException if the instrument returns another manifest
                // type. The same holds for HasCD, HasPmd and ModuleName.
                Ralsanex.Kernos.Platform.Detection.ModuleManifest moduleManifest = (Ralsanex.Kernos.Platform.Detection.ModuleManifest)this.instrument5700.ModuleManifest;
                return moduleManifest.SerialNumber;
            }
        }

        /// <summary>Gets a value indicating whether CD measure is possible.</summary>
        public override bool HasCD
        {
            get
            {
                Ralsanex.Otdr.Seda.ModuleManifest moduleManifest = (Ralsanex.Otdr.Seda.ModuleManifest)this.instrument5700.ModuleManifest;
                return moduleManifest.CDMeasure;
            }
        }

        /// <summary>Gets a value indicating whether PMD measure is possible.</summary>
        public override bool HasPmd
        {
            get
            {
                Ralsanex.Otdr.Seda.ModuleManifest moduleManifest = (Ralsanex.Otdr.Seda.ModuleManifest)this.instrument5700.ModuleManifest;
                return moduleManifest.PmdMeasure;
            }
        }

        /// <summary>Gets a value indicating the value of current pmd in pico second.</summary>
        public override double CurrentPmdValue
        {
            get
            {
                return this.instrument5700.CurrentPmdValue;
            }
        }

        /// <summary>
        /// Gets the name of the module (e.g SFM9500)
        /// </summary>
        public override string ModuleName
        {
            get
            {
                Ralsanex.Kernos.Platform.Detection.ModuleManifest moduleManifest = (Ralsanex.Kernos.Platform.Detection.ModuleManifest)this.instrument5700.ModuleManifest;

                return moduleManifest.ModelName;
            }
        }
    }
}
