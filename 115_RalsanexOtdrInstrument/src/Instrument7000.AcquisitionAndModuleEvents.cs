using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsanex.Otdr.Instrument.Interop;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Instrument {
    /// <summary>
    /// The OTDR acquisition and the module's events that the rest of the class hands on: what the
    /// controller reports through WeakComEvents, and the simulator's acquisition and
    /// initialization.
    /// </summary>
    public partial class Instrument7000 {
        /// <summary>
        /// Starts an OTDR acquisition with the current configuration. OtdrAcquisitionStarted,
        /// OtdrAcquisitionReady and OtdrAcquisitionCompleted follow; the trace is then read from
        /// <see cref="Trace"/>.
        /// </summary>
        public void StartOtdrAcquisition() {
            if (simulatorInternal != null) {
                simulatorInternal.StartOtdrAcquisition();
                return;
            }

            try {
                lock (SyncRoot) {
                    ValidateStateBusy();
                    lastAsyncError = null;
                    ((IAcquisitionControl)module).StartAcquisition();
                }
            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Applies the source configuration (wavelength and modulations) and turns the source on.
        /// </summary>
        public void StartSourceMode(Configuration7000 configuration) {
            CurrentConfiguration = configuration;
            SourceModeEnabled = true;
        }

        /// <summary>
        /// Starts the auto settings: AutoSettingsStarted, then AutoSettingsCompleted with the range,
        /// pulse and time found.
        /// </summary>
        public void StartAutoSettings() {
            if (simulatorInternal != null) {
                simulatorInternal.StartAutoSettings();
                return;
            }

            try {
                lock (SyncRoot) {
                    ValidateStateBusy();
                    lastAsyncError = null;
                    ((IAcquisitionControl)module).StartAutoSettings();
                }
            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Starts the check of the first connector: FirstConnectorCheckStarted, then
        /// FirstConnectorCheckCompleted with its result.
        /// </summary>
        public void StartFirstConnectorCheck() {
            if (simulatorInternal != null) {
                simulatorInternal.StartFirstConnectorCheck();
                return;
            }

            try {
                lock (SyncRoot) {
                    ValidateStateBusy();
                    lastAsyncError = null;
                    ((IAcquisitionControl)module).StartFirstConnectorCheck();
                }
            } catch (COMException e) {
                throw ConvertCOMException(e);
            }
        }

        /// <summary>
        /// Gets or sets the name of the link the simulated module measures (empty when none is set).
        /// </summary>
        public string SimulatedLink {
            get { lock (SyncRoot) return simulatedLink ?? string.Empty; }
            set { lock (SyncRoot) simulatedLink = value; }
        }
        private string simulatedLink;

        /// <summary>
        /// The module is initialized: its configuration, the calibration's default one, becomes
        /// the default and current configuration, and the instrument is ready.
        /// </summary>
        internal void Controller_InitDone() {
            lock (SyncRoot) {
                var config = eepromCalibration != null
                    ? FillConfiguration7000FromCalibration(eepromCalibration)
                    : new Configuration7000();
                ApplyConfiguration(config, false);
                defaultConfig = config;
                currentConfig = (Configuration7000)config.Clone();
                initializationInProgress = false;
                asyncEvents.Add(OnInitializationCompleted, EventArgs.Empty);
                asyncEvents.Add(OnStateChanged, new StateChangedEventArgs(State.Ready));
            }
        }

        internal void Controller_AcquisitionCompleted() {
            lock (SyncRoot) {
                asyncEvents.Add(OnOtdrAcquisitionCompleted, EventArgs.Empty);
            }
        }

        internal void Controller_AutoSettingsCompleted(double range, double pulse, int time) {
            lock (SyncRoot) {
                asyncEvents.Add(OnAutoSettingsCompleted,
                    new AutoSettingsEventArgs(false, range, pulse, TimeSpan.FromSeconds(time)));
            }
        }

        internal void Controller_AutoSettingsAborted() {
            lock (SyncRoot) {
                asyncEvents.Add(OnAutoSettingsCompleted, new AutoSettingsEventArgs(true, 0, 0, TimeSpan.Zero));
            }
        }

        internal void Controller_FirstConnectorCheckPass() {
            lock (SyncRoot) {
                asyncEvents.Add(OnFirstConnectorCheckCompleted, new FirstConnectorCheckEventArgs(true));
            }
        }

        internal void Controller_FirstConnectorCheckFailed() {
            lock (SyncRoot) {
                asyncEvents.Add(OnFirstConnectorCheckCompleted, new FirstConnectorCheckEventArgs(false));
            }
        }

        /// <summary>
        /// An error the module raised outside any call: kept as the last asynchronous error and
        /// raised by AsyncError.
        /// </summary>
        internal void Controller_Error(COMException error) {
            lock (SyncRoot) {
                lastAsyncError = ConvertCOMException(error);
                asyncEvents.Add(OnAsyncError, new AsyncErrorEventArgs(lastAsyncError));
            }
        }

        internal void Controller_LiveFiberDetected() {
            lock (SyncRoot) {
                lastAsyncError = new LiveFiberDetectedException();
                asyncEvents.Add(OnLiveFiberDetected, EventArgs.Empty);
            }
        }

        internal void Controller_SourceModeStopped() {
            lock (SyncRoot) {
                asyncEvents.Add(OnSourceModeChanged, new SourceModeChangedEventArgs(false));
            }
        }

        internal partial class Instrument7000SimulatorInternal {
            /// <summary>
            /// The simulated module's initialization, when it has no power meter: it reports
            /// Initializing for a moment, then takes the calibration's default configuration.
            /// </summary>
            private void SimulInitInProgress() {
                Thread.Sleep(1000);
                lock (parent.SyncRoot) {
                    parent.defaultConfig = defaultConfig;
                    parent.currentConfig = (Configuration7000)defaultConfig.Clone();
                    initInProgress = false;
                    parent.asyncEvents.Add(parent.OnInitializationCompleted, EventArgs.Empty);
                    parent.asyncEvents.Add(parent.OnStateChanged, new StateChangedEventArgs(State.Ready));
                }
            }

            /// <summary>
            /// Acquires a trace of the configured simulated fiber (the current configuration's
            /// physical events and fiber characteristics) on a thread, with the current settings.
            /// </summary>
            public void StartOtdrAcquisition() {
                lock (parent.SyncRoot) {
                    ValidateStateBusy();
                    var config = parent.currentConfig;
                    var traceToAcquire = new SinglePulseTrace();
                    traceToAcquire.Wavelength = config.Wavelength;
                    traceToAcquire.Pulse = config.Pulse;
                    traceToAcquire.Range = config.Range;
                    traceToAcquire.AcquisitionOffset = config.AcquisitionOffset;
                    traceToAcquire.HighResolution = config.HighResolution;
                    traceToAcquire.RealTime = config.AcquisitionMode == AcquisitionMode.RealTime;
                    traceToAcquire.Duration = config.AcquisitionTime;
                    traceToAcquire.DateTime = DateTime.UtcNow;
                    traceToAcquire.UnitA = ((SinglePulseTrace)trace).UnitA;
                    var characteristics = config.FindPhysicalFiberCharacteristicsForWavelength(config.Wavelength);
                    if (characteristics.Count == 0)
                        traceToAcquire.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(config.Wavelength, config.FiberCode));
                    else
                        traceToAcquire.PhysicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)characteristics.Clone();
                    traceConfig = traceToAcquire;
                    parent.lastAsyncError = null;
                    acqThread = new Thread(Acquire) { IsBackground = true, Name = "Instrument7000 simulator acquisition" };
                    acqThread.Start();
                }
            }

            private void Acquire() {
                SinglePulseTrace traceToAcquire;
                lock (parent.SyncRoot) {
                    traceToAcquire = traceConfig;
                    parent.asyncEvents.Add(parent.OnOtdrAcquisitionStarted, EventArgs.Empty);
                }

                try {
                    var acquired = GenerateSimulTrace(traceToAcquire);
                    lock (parent.SyncRoot) {
                        // A Stop during the acquisition drops its trace.
                        if (acqThread != Thread.CurrentThread)
                            return;
                        trace = acquired;
                        acqThread = null;
                        parent.asyncEvents.Add(parent.OnOtdrAcquisitionReady, EventArgs.Empty);
                        parent.asyncEvents.Add(parent.OnOtdrAcquisitionCompleted, EventArgs.Empty);
                    }
                } catch (Exception e) {
                    lock (parent.SyncRoot) {
                        if (acqThread == Thread.CurrentThread)
                            acqThread = null;
                        parent.lastAsyncError = e;
                        parent.asyncEvents.Add(parent.OnAsyncError, new AsyncErrorEventArgs(e));
                    }
                }
            }

            /// <summary>
            /// Auto settings on the simulated link: the smallest default range that covers twice the link (its last
            /// event), else the largest, and the current pulse when it is valid at that range, else the smallest valid
            /// one; the acquisition time is kept.
            /// </summary>
            public void StartAutoSettings() {
                lock (parent.SyncRoot) {
                    ValidateStateBusy();
                    var config = parent.currentConfig;
                    var validator = parent.settingsValidator;
                    double linkLength = config.PhysicalEvents.Count > 0 ? config.PhysicalEvents[config.PhysicalEvents.Count - 1].Position : 0;
                    var ranges = new List<double>(validator.DefaultRanges);
                    ranges.Sort();
                    double range = config.Range;
                    if (ranges.Count > 0) {
                        double covering = ranges.Find(r => r >= 2 * linkLength);
                        range = covering > 0 ? covering : ranges[ranges.Count - 1];
                    }
                    var pulses = validator.GetValidPulses(config.Wavelength, config.FiberCode, range);
                    double pulse = pulses.Count == 0 || pulses.Contains(config.Pulse) ? config.Pulse : pulses[0];
                    parent.lastAsyncError = null;
                    parent.asyncEvents.Add(parent.OnAutoSettingsStarted, EventArgs.Empty);
                    parent.asyncEvents.Add(parent.OnAutoSettingsCompleted,
                        new AutoSettingsEventArgs(false, range, pulse, config.AcquisitionTime));
                }
            }

            /// <summary>
            /// The first connector check of the simulated link: it passes when a fiber is connected (the link has
            /// events) and the first event is not the fiber's end (an open connector).
            /// </summary>
            public void StartFirstConnectorCheck() {
                lock (parent.SyncRoot) {
                    ValidateStateBusy();
                    var events = parent.currentConfig.PhysicalEvents;
                    bool pass = events.Count > 0 && (events[0].Status & EventStatus.EndOfFiber) != EventStatus.EndOfFiber;
                    parent.lastAsyncError = null;
                    parent.asyncEvents.Add(parent.OnFirstConnectorCheckStarted, EventArgs.Empty);
                    parent.asyncEvents.Add(parent.OnFirstConnectorCheckCompleted, new FirstConnectorCheckEventArgs(pass));
                }
            }

            public void StartPipelineAcquisition(FiberCode fiberCode) {
                lock (parent.SyncRoot) {
                    ValidateStateBusy();
                    pipelineAcquisitionResults = new AcquisitionDataCollection();
                    parent.numberOfRemainingPipelineResults = 0;
                    parent.pipelineAcquisitionFiberCode = fiberCode;
                    parent.lastAsyncError = null;
                    pipelineAcquisitionInProgress = true;
                    parent.asyncEvents.Add(parent.OnPipelineAcquisitionStarted, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Ends the running acquisition, pipeline or source mode; the simulated module is then
            /// ready.
            /// </summary>
            public void Stop() {
                lock (parent.SyncRoot) {
                    acqThread = null;
                    if (pipelineAcquisitionInProgress) {
                        pipelineAcquisitionInProgress = false;
                        parent.asyncEvents.Add(parent.OnPipelineAcquisitionStopped, new PipelineAcquisitionStoppedEventArgs(true));
                    }
                    if (sourceModeEnabled) {
                        sourceModeEnabled = false;
                        parent.asyncEvents.Add(parent.OnSourceModeChanged, new SourceModeChangedEventArgs(false));
                    }
                }
            }
        }
    }
}
