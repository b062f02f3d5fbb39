/*
 * Simulates an OTDR instrument for the application model by producing timed events and synthetic
 * CD and PMD results instead of talking to hardware. StartInstrument sets the state to
 * Initializing and launches a worker thread. That thread polls every half second, switches to
 * Ready and raises InitializationCompleted, then waits for the startCd and startPmd flags that the
 * StartMeasure methods set. For each flag it raises started, fiber-length and completed events
 * with timed pauses, building results from the current AppModel setup. Results, timers and state
 * are written by the worker and read through the overridden properties from other threads, and
 * Dispose ends the loop.
 */
using System;
using System.Threading;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Pmd;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Seda.AppModel;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// The base queries are overridden so they report the fields that the worker thread updates.
    /// </summary>
    class InstrumentSimulator : InstrumentBase
    {
        private ThreadStart startThreadDelegate;
        private Thread startThread;
        /// <summary>
        /// The worker reads this on each loop pass; once it is true, the loop exits after finishing
        /// the pass in progress.
        /// </summary>
        private bool endThread = false;
        private State instrumentState;

        /// <summary>
        /// The fiber length is shared by the CD and PMD results, so both measurements of one run
        /// report the same value.
        /// </summary>
        double length;

        PmdMeasure acqPmd;
        private CDMeasure acqCd;

        private TimeSpan acquisitionTimeRemaining;
        private TimeSpan acquisitionTimeElapsed;

        /// <summary>
        /// These request flags are set by the StartMeasure methods on the caller's thread and
        /// cleared by the worker when its simulated run completes.
        /// </summary>
        private bool startCd = false;
        private bool startPmd = false;
        
        public InstrumentSimulator()
        {
            // The starting values, 20 s remaining and 90 s elapsed, are reported until the first
            // SleepRemaining call overwrites them.
            acquisitionTimeRemaining = new TimeSpan(0, 0, 20);
            acquisitionTimeElapsed = new TimeSpan(0, 0, 90);
        }
        private void CreateMeasure()
        {
            Random rnd = new Random();
            // rnd.Next(1000) gives n from 0 to 999, so n/3000 adds less than 0.333 to 1000 and the
            // length falls between 27540 and about 27549.2; for n = 300, 27.54 × 1000.1 =
            // 27542.754.
            length = 27.54*(1000+((double)rnd.Next(1000))/3000);
            // CD is built before PMD, and linking comes last because it needs both objects of this
            // run already created.
            CreateCD();
            CreatePmd();
            LinkMeasure();
        }

        private void CreatePmd()
        {
            // This is skipped when PMD is not selected, which leaves acqPmd as it was from any
            // earlier run.
            if (AppModel.ApplicationState.Pmd)
            {
                acqPmd = new SingleEndedPmd();
                acqPmd.DateTime = DateTime.UtcNow;
                // With no fiber to redo, fields come from the setup; otherwise they are copied
                // from that fiber.
                if (AppModel.RedoFiber == null)
                {
                    AppModel.FillAcquisitionWithSetup(acqPmd);
                }
                else
                {
                    AppModel.FillAcquisitionWithFiber(acqPmd);
                }

                Random rnd = new Random();

                acqPmd.FiberLength.Value = length;
                // n from 0 to 999 scales 9e-12 by 1 up to 1.1998; for example, n = 500 gives 9e-12
                // × 1.1 = 9.9e-12.
                acqPmd.Pmd.Value = 9 * (1+((double)rnd.Next(1000))/5000) * 1e-12;
                // Coefficient = Pmd / sqrt(length) for a telecom fiber, e.g. 9e-12 / sqrt(27540) ≈ 9e-12 /
                // 165.95 ≈ 5.42e-14; Pmd / length for any other (as the module gives it).
                acqPmd.Coefficient.Value = AppModel.Setup.SetupAcquisition.FiberUsage == FiberCouplingType.Telecom ? acqPmd.Pmd.Value / (Math.Sqrt(acqPmd.FiberLength.Value)) : acqPmd.Pmd.Value / acqPmd.FiberLength.Value;
                // The same random scaling is applied to 10.5e-12 and the result is then multiplied
                // by 1e9, so n = 0 gives 10.5e-3.
                acqPmd.PmdSecondOrder.Value = 10.5 * (1 + ((double)rnd.Next(1000)) / 5000) * 1e-12 * 1e9;
                acqPmd.FiberCouplingType = AppModel.Setup.SetupAcquisition.FiberUsage;
                acqPmd.Thresholds = new PmdThresholds();
                // The threshold fields are copied from the currently selected threshold set, so
                // SelectedIndex must be a valid index into SetupListOfThresholds or the copy
                // throws.
                acqPmd.Thresholds.Name = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Name;
                acqPmd.Thresholds.Pmd = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Pmd;
                acqPmd.Thresholds.PmdCoefficient = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].PmdCoefficient;
                acqPmd.Thresholds.PmdEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].PmdActive;
                acqPmd.Thresholds.PmdCoefficientEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].PmdCoefficientActive;
                // The maximum measurement range is converted to the start frequency and the
                // minimum to the stop frequency, each from metres to hertz.
                acqPmd.FrequencyStart = Kernos.Convert.ToUnit(AppModel.Setup.SetupAcquisition.MaximumMeasurementRange,Unit.m,Unit.Hz);
                acqPmd.FrequencyStop = Kernos.Convert.ToUnit(AppModel.Setup.SetupAcquisition.MinimumMeasurementRange,Unit.m, Unit.Hz); 
                
                acqPmd.FiberInformation.Type = AppModel.Setup.SetupFiberType.SetupFibers[AppModel.Setup.SetupFiberType.SelectedIndex].Name;
            }
        }

        public override void StartMeasureCd()
        {
            // This only raises the request; the worker notices it on its next pass, up to about
            // half a second later, and runs the simulated CD measurement there. ApplicationState
            // becomes Acquiring now, before the simulator's own state changes.
            startCd = true;
            AppModel.ApplicationState.IsLengthStarted = true;
            AppModel.ApplicationState.InstrumentState = State.Acquiring;
        }

        public override void StartMeasurePmd(bool aerialFiber)
        {

            // aerialFiber is not used. If CD is already complete, the PMD phase is marked started;
            // otherwise the length phase is.
            startPmd = true;
            if (AppModel.ApplicationState.IsCdCompleted)
            {
                AppModel.ApplicationState.IsPmdStarted = true;
            }
            else 
            {
                AppModel.ApplicationState.IsLengthStarted = true;            
            }
            AppModel.ApplicationState.InstrumentState = State.Acquiring;

        }

        /// <summary>
        /// Behaves exactly like the other overload; the supplied CD measurement is never read.
        /// </summary>
        public override void StartMeasurePmd(SingleEndedCD cdMeasure)
        {

            startPmd = true;
            if (AppModel.ApplicationState.IsCdCompleted)
            {
                AppModel.ApplicationState.IsPmdStarted = true;
            }
            else
            {
                AppModel.ApplicationState.IsLengthStarted = true;
            }
            AppModel.ApplicationState.InstrumentState = State.Acquiring;

        }

        /// <summary>
        /// Appends one wavelength and dispersion point to the given measurement's RGD list.
        /// </summary>
        private void AddRgd(double wavelength, double dispersion, CDMeasure acqCd)
        {
            RgdData rgd = new RgdData();
            rgd.Wavelength = wavelength;
            rgd.Dispersion.Value = dispersion;
            acqCd.RgdDatas.Add(rgd);
        }

        private void CreateCD()
        {
            // This is skipped when CD is not selected, which leaves acqCd as it was from any
            // earlier run.
            if (AppModel.ApplicationState.Cd)
            {
                acqCd = new SingleEndedCD();
                acqCd.DateTime = DateTime.UtcNow;
                if (AppModel.RedoFiber == null)
                {
                    AppModel.FillAcquisitionWithSetup(acqCd);
                }
                else
                {
                    AppModel.FillAcquisitionWithFiber(acqCd);
                }
                Random rnd = new Random();

                acqCd.FiberLength.Value = length;
                // Dispersion scales with length: 27540 gives 27540 / 1000 × 16.5 = 454.41 before
                // conversion to the base unit, and the coefficient then divides it back by the
                // length.
                acqCd.Dispersion.Value = UnitConverterTools.ConvertToDispersionBaseUnit(length / 1000 * 16.5);
                acqCd.Coefficient.Value = acqCd.Dispersion.Value / acqCd.FiberLength.Value;
                acqCd.MaximumDispersion.Value = acqCd.Dispersion.Value * 1.02;
                acqCd.DispersionSlope.Value = UnitConverterTools.ConvertToSlopeBaseUnit(0.06);

                acqCd.FiberInformation.Type = AppModel.Setup.SetupFiberType.SetupFibers[AppModel.Setup.SetupFiberType.SelectedIndex].Name;
                acqCd.Fit = new CDFit();
                acqCd.Fit.Type = AppModel.Setup.SetupFiberType.SetupFibers[AppModel.Setup.SetupFiberType.SelectedIndex].Fit;
                acqCd.Thresholds = new CDThresholds();
                acqCd.Thresholds.Coefficient = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].CdCoefficient1550;
                acqCd.Thresholds.Dispersion = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Dispersion1550;
                acqCd.Thresholds.MaximumDispersion = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].DispersionMax;
                acqCd.Thresholds.CoefficientEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].CdCoefficient1550Active;
                acqCd.Thresholds.DispersionEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Dispersion1550Active;
                acqCd.Thresholds.MaximumDispersionEnabled = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].DispersionMaxActive;
                acqCd.Thresholds.Name = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex].Name;
                acqCd.AnalysisRangeFirstWavelength = AppModel.Setup.SetupAcquisition.MinimumAnalysisRange;
                acqCd.AnalysisRangeLastWavelength = AppModel.Setup.SetupAcquisition.MaximumAnalysisRange;
                acqCd.AcquisitionRangeFirstWavelength = AppModel.Setup.SetupAcquisition.MinimumMeasurementRange;
                acqCd.AcquisitionRangeLastWavelength = AppModel.Setup.SetupAcquisition.MaximumMeasurementRange;
                RgdData rgd = new RgdData();
                // Eight points from 1475 to 1650 in steps of 25 are each an offset added to
                // Dispersion, so the 1550 point, with offset 0, equals Dispersion itself.
                AddRgd(UnitConverterTools.ConvertToM(1475), UnitConverterTools.ConvertToDispersionBaseUnit(-42.924) + acqCd.Dispersion.Value, acqCd);
                AddRgd(UnitConverterTools.ConvertToM(1500), UnitConverterTools.ConvertToDispersionBaseUnit(-30.55532017) + acqCd.Dispersion.Value, acqCd);
                AddRgd(UnitConverterTools.ConvertToM(1525), UnitConverterTools.ConvertToDispersionBaseUnit(-16.23956872) + acqCd.Dispersion.Value, acqCd);
                AddRgd(UnitConverterTools.ConvertToM(1550), UnitConverterTools.ConvertToDispersionBaseUnit(0) + acqCd.Dispersion.Value, acqCd);
                AddRgd(UnitConverterTools.ConvertToM(1575), UnitConverterTools.ConvertToDispersionBaseUnit(18.13740613) + acqCd.Dispersion.Value, acqCd);
                AddRgd(UnitConverterTools.ConvertToM(1600), UnitConverterTools.ConvertToDispersionBaseUnit(38.1436337) + acqCd.Dispersion.Value, acqCd);
                AddRgd(UnitConverterTools.ConvertToM(1625), UnitConverterTools.ConvertToDispersionBaseUnit(59.98667701) + acqCd.Dispersion.Value, acqCd);
                // This replaces the 1.02 × Dispersion value set earlier, and the same value is
                // stored as the 1650 point.
                acqCd.MaximumDispersion.Value = UnitConverterTools.ConvertToDispersionBaseUnit(83.63159185) + acqCd.Dispersion.Value;
                AddRgd(UnitConverterTools.ConvertToM(1650), acqCd.MaximumDispersion.Value, acqCd);
            }
        }

        private void LinkMeasure()
        {
            // A shared new Guid ties the CD and PMD results of one run together, and it is
            // assigned only when both were created.
            if (AppModel.ApplicationState.Cd && AppModel.ApplicationState.Pmd)
            {
                acqCd.Link = Guid.NewGuid();
                acqPmd.Link = acqCd.Link;
            }
        }

        public override void StartInstrument(string address, bool noHosted)
        {
            // The state becomes Initializing before the thread starts, so the worker's first pass
            // sees it and completes initialization. Each call starts another thread that runs the
            // same loop over the same fields.
            SetInstrumentState(State.Initializing);
            startThreadDelegate = new ThreadStart(ThreadFunction);
            startThread = new Thread(startThreadDelegate);
            startThread.Start();
        }

        /// <summary>
        /// Same as the two-argument overload; the address, hosting flag and URL are all unused.
        /// </summary>
        public override void StartInstrument(string address, bool noHosted, string instrumentFactoryUrl)
        {
            SetInstrumentState(State.Initializing);
            startThreadDelegate = new ThreadStart(ThreadFunction);
            startThread = new Thread(startThreadDelegate);
            startThread.Start();
        }


        /// <summary>
        /// Runs on the worker thread, so every handler attached to the forwarded events is invoked
        /// on this thread, not on the caller's.
        /// </summary>
        public void ThreadFunction()
        {
            while (!endThread)
            {
                Thread.Sleep(500);
                if (instrumentState == State.Initializing)
                {
                    // Together with the loop's own 500 ms pause, Ready and InitializationCompleted
                    // arrive about one second after start.
                    Thread.Sleep(500);

                    SetInstrumentState(State.Ready);
                    instrument_InitializationCompleted(this, EventArgs.Empty);
                }
                // One CD run takes SleepRemaining(2) = 3 s plus SleepRemaining(6) = 7 s, about 10
                // s, with FiberLengthFound raised in between. The flag is cleared only at the end,
                // so a repeated StartMeasureCd during the run is absorbed into it.
                if (startCd)
                {


                    SetInstrumentState(State.Acquiring);
                    instrument_CDMeasureStarted(this, System.EventArgs.Empty);
                    CreateMeasure();

                    SleepRemaining(2);

                    instrument_FiberLengthFound(this, new FiberLengthFoundEventArgs(4000, true));

                    SleepRemaining(6);

                    SetInstrumentState(State.Ready);
                    instrument_CDMeasureCompleted(this, new CDMeasureCompletedEventArgs(true));
                    startCd = false;

                }
                if (startPmd)
                {
                    SetInstrumentState(State.Acquiring);
                    instrument_PmdMeasureStarted(this, System.EventArgs.Empty);
                    // When CD is selected, the PMD run reuses the measurement that CreateMeasure
                    // built for the CD run instead of generating a new one. If both flags are set,
                    // CD runs first in the same pass.
                    if (!AppModel.ApplicationState.Cd)
                    {
                        CreateMeasure();
                    }
                    SleepRemaining(2);

                    // This uses the same length argument as the CD run but passes false as the
                    // second argument.
                    instrument_FiberLengthFound(this, new FiberLengthFoundEventArgs(4000, false));

                    SleepRemaining(6);

                    SetInstrumentState(State.Ready);
                    instrument_PmdMeasureCompleted(this, new PmdMeasureCompletedEventArgs(true));
                    startPmd = false;
                }

            }


        }


        private void SleepRemaining(int val)
        {
            // The bound is inclusive, so val = 2 runs three one-second steps: remaining 2, 1, 0
            // and elapsed 0, 1, 2. Elapsed restarts from 0 on each call.
            for (int i = 0; i <= val; i++)
            {
                acquisitionTimeRemaining = new TimeSpan(0, 0, (val - i));
                acquisitionTimeElapsed = new TimeSpan(0, 0, (i));
                Thread.Sleep(1000);
            }
        }        

        private void SetInstrumentState(State state)
        {
            // The state is stored before StateChanged is raised, so handlers that read
            // InstrumentState see the new value.
            instrumentState = state;
            instrument_StateChanged(this, new StateChangedEventArgs(state));
        }

        public override State InstrumentState
        {
            get
            {
                return instrumentState;
            }
        }

        public override SingleEndedCD CDMeasureResults
        {
            get
            {
                // Null until CreateCD has run with CD selected; the cast holds because CreateCD
                // only ever assigns a SingleEndedCD.
                return (SingleEndedCD)acqCd;
            }
        }

        public override SingleEndedPmd PmdMeasureResults
        {
            get
            {
                // Null until CreatePmd has run with PMD selected; the cast holds because CreatePmd
                // only ever assigns a SingleEndedPmd.
                return (SingleEndedPmd)acqPmd;
            }
        }

        public override TimeSpan AcquisitionTimeRemaining
        {
            get
            {
                return acquisitionTimeRemaining;
            }
        }
        public override TimeSpan AcquisitionTimeElapsed
        {
            get
            {
                return acquisitionTimeElapsed;
            }
        }

        public override void Dispose()
        {
            // The worker checks this flag only between passes, so it may keep sleeping and raising
            // events for up to a full simulated run before it exits. Dispose does not wait for it
            // and does not raise Disposed.
            endThread = true;
        }

    }
}
