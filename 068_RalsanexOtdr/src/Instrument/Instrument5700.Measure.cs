using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.ModuleDef.Interop;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Module5700.Interop;
using Ralsanex.Otdr.Pmd;
using Ralsanex.Seda.SignalProcessing;
using SedaCDAcquisitionData = Ralsanex.Seda.CDAcquisitionData;
using SedaCDAcquisitionDataCollection = Ralsanex.Seda.CDAcquisitionDataCollection;
using SedaCDEquationFit = Ralsanex.Seda.CDEquationFit;
using CDAnalysisSetup = Ralsanex.Seda.CDAnalysisSetup;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The creation of the instrument on its module, the module's initialization and error events, and the CD and
    /// PMD measure sequences: fiber check (the fiber end found on OTDR acquisitions), the planned multi-acquisitions
    /// and the results computed from them.
    /// </summary>
    public partial class Instrument5700
    {
        /// <summary>The CD/PMD module controller's COM class.</summary>
        private static readonly Guid ModuleControllerClassId = new Guid("0B7A63D2-5E1B-4C55-9A39-57000000B001");
        private const int ClassContextInprocServer = 1;
        /// <summary>Injection below the expected one by more than this (dB) is reported as low.</summary>
        private const double LowInjectionMargin = 6;
        /// <summary>Level (dB) below the peak within which the end reflection's center is found.</summary>
        private const double PeakAnalysisLevel = 3;

        private enum FiberEndStep
        {
            FiberEnd,
            FiberEndWithAttenuator,
            PreciseFiberEnd,
            AwaitingSelection,
            Done
        }

        #region Constructor

        /// <summary>
        /// Identifies the module at the address (075's CD/PMD identification of its EEPROM), powers it, creates
        /// its module controller and starts the controller's initialization, which ends with InitDone.
        /// </summary>
        public Instrument5700(object address, Context context, object specificParameter)
            : base(address, context)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            try
            {
                string addressString = address as string;
                if (addressString != null)
                {
                    object parsedAddress = Ralsanex.Kernos.Platform.Detection.Detection.ParseAddress(addressString);
                    if (parsedAddress != null)
                    {
                        address = parsedAddress;
                    }
                }
                Address ralleLixAddress = address as Address;
                if (ralleLixAddress == null)
                {
                    throw new InvalidModuleTypeException(address);
                }

                using (Module ralleLixModule = new Module(ralleLixAddress))
                {
                    // The controller takes over a module it powered itself.
                    if (ralleLixModule.PowerState)
                    {
                        ralleLixModule.PowerState = false;
                    }
                    ralleLixModule.PowerState = true;
                    ModuleEntry moduleEntry = ralleLixModule.ModuleEntry;
                    if (moduleEntry == null)
                    {
                        throw new Ralsanex.Kernos.IO.RalleLix.ModuleNotPresentException(ralleLixAddress);
                    }
                    moduleManifest = new Ralsanex.Otdr.Seda.ModuleIdentifier().Identify(ralleLixAddress, moduleEntry) as Ralsanex.Otdr.Seda.ModuleManifest;
                }
                if (moduleManifest == null)
                {
                    throw new InvalidModuleTypeException(address);
                }

                moduleFinalizer = new ComObjectCriticalFinalizer(CreateModuleController());
                module = (IModuleController)moduleFinalizer.ComObject;
                module5700 = (IModule5700)module;

                // Events are registered before Initialize, which ends with InitDone.
                RegisterEvents(module);
                initializationInProgress = true;
                module.Initialize((short)ralleLixAddress.Card, (short)ralleLixAddress.Link, (short)ralleLixAddress.Unit,
                    (short)ralleLixAddress.Slot, true);
            }
            catch (COMException e)
            {
                if (moduleFinalizer != null)
                {
                    moduleFinalizer.Dispose();
                }
                throw ConvertCOMException(e, address);
            }
            catch
            {
                if (moduleFinalizer != null)
                {
                    moduleFinalizer.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Asks the controller's class object for a new module controller.
        /// </summary>
        private static object CreateModuleController()
        {
            Guid classId = ModuleControllerClassId;
            Guid classFactoryId = typeof(IClassFactory).GUID;
            IClassFactory classFactory;
            Marshal.ThrowExceptionForHR(CoGetClassObject(ref classId, ClassContextInprocServer, IntPtr.Zero, ref classFactoryId, out classFactory));
            try
            {
                Guid unknownId = new Guid("00000000-0000-0000-C000-000000000046");
                object controller;
                Marshal.ThrowExceptionForHR(classFactory.CreateInstance(null, ref unknownId, out controller));
                return controller;
            }
            finally
            {
                if (Marshal.IsComObject(classFactory))
                {
                    Marshal.ReleaseComObject(classFactory);
                }
            }
        }

        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IClassFactory
        {
            [PreserveSig]
            int CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object outer, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object instance);

            [PreserveSig]
            int LockServer(bool lockServer);
        }

        [DllImport("ole32.dll")]
        private static extern int CoGetClassObject(ref Guid classId, int classContext, IntPtr serverInfo, ref Guid interfaceId,
            [MarshalAs(UnmanagedType.Interface)] out IClassFactory classObject);

        #endregion

        #region Controller events

        /// <summary>
        /// The controller is initialized: the RX specifications come from its calibration and the default
        /// configuration from its settings, over the wavelengths suitable for a measure.
        /// </summary>
        private void Controller_InitDone()
        {
            lock (this.SyncRoot)
            {
                initializationInProgress = false;
                try
                {
                    FillRxSpecs();
                    Configuration5700 config = GetCurrentConfiguration(null);
                    config.SetWavelengthRange(module5700.MinimumWavelengthSuitableForMeasurement, module5700.MaximumWavelengthSuitableForMeasurement);
                    currentConfig = (Configuration5700)config.Clone();
                    defaultConfig = config;
                }
                catch (COMException ex)
                {
                    ReportAsyncError(ConvertCOMException(ex));
                    return;
                }
                catch (Exception ex)
                {
                    ReportAsyncError(ex);
                    return;
                }
                asyncEvents.Add(OnInitializationCompleted, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A module error ends any running measure, which completes with not all its steps.
        /// </summary>
        private void Controller_Error(COMException exception)
        {
            lock (this.SyncRoot)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    EndCDMeasure(false);
                }
                if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    EndPmdMeasure(false);
                }
                ReportAsyncError(ConvertCOMException(exception));
            }
        }

        private void Controller_LiveFiberDetected()
        {
            lock (this.SyncRoot)
            {
                asyncEvents.Add(OnLiveFiberDetected, EventArgs.Empty);
            }
        }

        /// <summary>
        /// An OTDR acquisition is done: a fiber check acquisition of a running measure, or an acquisition of the
        /// instrument's own.
        /// </summary>
        private void Controller_AcquisitionCompleted()
        {
            lock (this.SyncRoot)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    PerformCDMeasureSequence(false, true);
                }
                else if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    PerformPmdMeasureSequence(false, true);
                }
                else
                {
                    asyncEvents.Add(OnOtdrAcquisitionCompleted, EventArgs.Empty);
                }
            }
        }

        private void ReportAsyncError(Exception exception)
        {
            lastAsyncError = exception;
            asyncEvents.Add(OnAsyncError, new AsyncErrorEventArgs(exception));
        }

        #endregion

        #region CD measure sequence

        /// <summary>
        /// Starts a CD measure with the current configuration: the fiber check, then the CD acquisitions.
        /// </summary>
        public void StartCDMeasure()
        {
            try
            {
                lock (this.SyncRoot)
                {
                    if (!moduleManifest.CDMeasure)
                    {
                        throw new InvalidOperationException("The module has no CD measure.");
                    }

                    ValidateStateBusy();
                    ClearMultiAcqCompletedSteps();
                    singleEndedCD = CreateCDMeasure();
                    cdMeasureSequence = CDMeasureSequence.FiberEnd;
                    asyncEvents.Add(OnCDMeasureStarted, EventArgs.Empty);
                    try
                    {
                        StartFiberCheck();
                    }
                    catch
                    {
                        cdMeasureSequence = CDMeasureSequence.None;
                        RestoreOtdrAcquisition();
                        throw;
                    }
                }
            }
            catch (COMException ex)
            {
                throw ConvertCOMException(ex);
            }
        }

        private SingleEndedCD CreateCDMeasure()
        {
            SingleEndedCD measure = new SingleEndedCD();
            measure.DateTime = DateTime.UtcNow;
            measure.UnitA = GetUnitInformation();
            measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
            measure.AutomaticWavelengthRangeSelection = currentConfig.AutomaticWavelengthRange;
            if (currentConfig.AutomaticWavelengthRange)
            {
                measure.SettingAcquisitionRangeFirstWavelength = module5700.MinimumWavelengthSuitableForMeasurement;
                measure.SettingAcquisitionRangeLastWavelength = module5700.MaximumWavelengthSuitableForMeasurement;
            }
            else
            {
                measure.SettingAcquisitionRangeFirstWavelength = currentConfig.MinimumWavelength;
                measure.SettingAcquisitionRangeLastWavelength = currentConfig.MaximumWavelength;
            }
            measure.AnalysisRangeFirstWavelength = currentConfig.CDMeasure.AnalysisRangeFirstWavelength;
            measure.AnalysisRangeLastWavelength = currentConfig.CDMeasure.AnalysisRangeLastWavelength;
            measure.FiberType = currentConfig.FiberType;
            measure.Fit.Type = currentConfig.CDMeasure.FitType;
            measure.PhysicalFiberCharacteristic = new PhysicalFiberCharacteristics(1.55e-6, FiberCode.SingleModeStandardFiber);
            measure.NumberOfPhases = currentConfig.CDMeasure.NumberOfPhases;
            measure.NumberOfAddedSamplesDecimation = currentConfig.CDMeasure.NumberOfAddedSamples;
            // A manual measure takes its pulse and gain mode from the configuration; an automatic one from the
            // fiber check.
            if (currentConfig.CDMeasure.Mode == CDMeasureMode.Manual)
            {
                measure.Pulse = currentConfig.CDMeasure.Pulse;
                measure.GainMode = currentConfig.CDMeasure.GainMode;
            }
            return measure;
        }

        /// <summary>
        /// Serves the module events of a CD measure. lastStep: the last step of the multi-acquisition is done;
        /// completed: the OTDR acquisition (fiber check) or the multi-acquisition is done.
        /// </summary>
        private void PerformCDMeasureSequence(bool lastStep, bool completed)
        {
            try
            {
                switch (cdMeasureSequence)
                {
                    case CDMeasureSequence.FiberEnd:
                    case CDMeasureSequence.FiberEndWithAttenuator:
                    case CDMeasureSequence.PreciseFiberEnd:
                        if (!completed || manualFiberEndTrace != null)
                        {
                            break;
                        }
                        if (stopFiberEnd)
                        {
                            EndCDMeasure(false);
                            break;
                        }
                        FiberEndStep step = PerformFiberEnd((FiberEndStep)(cdMeasureSequence - CDMeasureSequence.FiberEnd), singleEndedCD.FiberCheckAcquisitions);
                        if (step == FiberEndStep.Done)
                        {
                            CDMeasureSequenceStart();
                        }
                        else if (step != FiberEndStep.AwaitingSelection)
                        {
                            cdMeasureSequence = CDMeasureSequence.FiberEnd + (int)step;
                        }
                        break;

                    case CDMeasureSequence.CDMeasure:
                    case CDMeasureSequence.CDMeasureLastStepDone:
                        GetMultiAcqCompletedSteps();
                        UpdateCDMeasure();
                        if (lastStep)
                        {
                            cdMeasureSequence = CDMeasureSequence.CDMeasureLastStepDone;
                        }
                        if (completed)
                        {
                            EndCDMeasure(cdMeasureSequence == CDMeasureSequence.CDMeasureLastStepDone);
                        }
                        else
                        {
                            asyncEvents.Add(OnCDMeasureStepCompleted, EventArgs.Empty);
                        }
                        break;

                    case CDMeasureSequence.Stop:
                        if (completed)
                        {
                            EndCDMeasure(false);
                        }
                        break;
                }
            }
            catch (COMException ex)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    EndCDMeasure(false);
                }
                ReportAsyncError(ConvertCOMException(ex));
            }
            catch (Exception ex)
            {
                if (cdMeasureSequence != CDMeasureSequence.None)
                {
                    EndCDMeasure(false);
                }
                ReportAsyncError(ex);
            }
        }

        /// <summary>
        /// Ends the CD measure: with all its steps, its results are computed from the acquisitions.
        /// </summary>
        private void EndCDMeasure(bool allStepsCompleted)
        {
            cdMeasureSequence = CDMeasureSequence.None;
            manualFiberEndTrace = null;
            ClearMultiAcqCompletedSteps();
            // A measure ended during its fiber check leaves the OTDR settings of the fiber check.
            if (changedOtdrAcquisitionWavelengthForFiberEnd)
            {
                RestoreOtdrAcquisition();
            }
            if (allStepsCompleted)
            {
                try
                {
                    ComputeCDResults(singleEndedCD);
                }
                catch (Exception ex)
                {
                    allStepsCompleted = false;
                    ReportAsyncError(ex);
                }
            }
            asyncEvents.Add(OnCDMeasureCompleted, new CDMeasureCompletedEventArgs(allStepsCompleted));
        }

        /// <summary>
        /// The group delay of each acquisition comes from the time of flight of its end reflection (the center of
        /// the peak, 247's peak finding); 247's CD analysis fits them and gives the dispersion, its slope, the zero
        /// dispersion wavelength and the fiber length.
        /// </summary>
        private static void ComputeCDResults(SingleEndedCD measure)
        {
            double deltaT = measure.NumberOfPhases == 0 ? 0 : measure.BaseClockPeriod * measure.NumberOfAddedSamplesDecimation / measure.NumberOfPhases;
            SedaCDAcquisitionDataCollection groupDelays = new SedaCDAcquisitionDataCollection();
            foreach (CDAcquisitionData acquisition in measure.CDAcquisitionDatas)
            {
                float[] signal = GetSignal(acquisition.SummedSamples, acquisition.SummedOffsetSamples, acquisition.NumberOfAverages);
                SedaCDAcquisitionData groupDelay = new SedaCDAcquisitionData();
                groupDelay.Wavelength = acquisition.Wavelength;
                // 247 takes the one way group delay: half the round trip time of flight of the reflection.
                groupDelay.SamplesStartTime = (measure.PulseSamplingDelay + SPTools.FindPeakCenterIndex(signal, PeakAnalysisLevel) * deltaT
                    - measure.TimeToOutputConnector) / 2;
                double noise = acquisition.RawDataRmsNoise / Math.Sqrt(Math.Max(1, acquisition.NumberOfAverages));
                groupDelay.RmsNoise = noise;
                groupDelay.SNRIsGood = SPTools.Max(signal) > 10 * noise;
                groupDelays.Add(groupDelay);
            }

            SedaCDEquationFit fit;
            if (!Enum.TryParse(measure.Fit.Type.ToString(), out fit))
            {
                fit = SedaCDEquationFit.None;
            }
            CDAnalysisSetup setup = new CDAnalysisSetup(measure.PhysicalFiberCharacteristic.Ior, false, false, 1.55e-6, false, fit, 1.625e-6);
            CDAnalysisIntermediateData analysis = Ralsanex.Seda.SignalProcessing.CDAnalysis.DoCompleteAnalysis(
                groupDelays, (SedaCDAcquisitionDataCollection)groupDelays.Clone(), setup);

            measure.Wavelength = setup.ReferenceWavelength;
            measure.FiberLength.Value = analysis.FiberLength;
            measure.Dispersion.Value = analysis.Dispersion;
            measure.DispersionSlope.Value = analysis.DispersionSlope;
            measure.Coefficient.Value = analysis.Coefficient;
            measure.MaximumDispersion.Value = analysis.MaximumDispersion;
            measure.LambdaZero.Value = analysis.LambdaZero;
            measure.DispersionSlopeAtLambdaZero.Value = analysis.DispersionSlopeAtLambdaZero;
            measure.Fit.Coefficients = analysis.CDFit.Coefficients;
            measure.Fit.RmsError = analysis.CDFit.RmsError;
            measure.RgdDatas = new RgdDataCollection();
            for (int index = 0; index < analysis.Wavelengths.Length; ++index)
            {
                if (analysis.SNRIsGood[index])
                {
                    RgdData rgdData = new RgdData();
                    rgdData.Wavelength = analysis.Wavelengths[index];
                    rgdData.Dispersion.Value = analysis.DispersionDatas[index];
                    rgdData.RelativeGroupDelay.Value = analysis.GroupDelay[index] - analysis.GroupDelayReference;
                    rgdData.FittedRelativeGroupDelay.Value = analysis.FittedGroupDelay[index] - analysis.GroupDelayReference;
                    rgdData.Snr = analysis.SNR[index];
                    measure.RgdDatas.Add(rgdData);
                }
            }

            // 089 shows the maximum dispersion beside the analysis range, and its Edit recomputes it over that range when
            // it is set (219's analysis, 0.1 nm steps): the same here, on the equation 247 fitted.
            if (analysis.CDFit.Type.HasValue && measure.AnalysisRangeFirstWavelength > 0 && measure.AnalysisRangeLastWavelength > measure.AnalysisRangeFirstWavelength)
            {
                double[] wavelengths, delays, dispersions;
                double referenceDelay, minimum, maximum;
                CDGraphTools.RecomputeFit(analysis.CDFit.Type.Value, analysis.CDFit.Coefficients, measure.AnalysisRangeFirstWavelength, measure.AnalysisRangeLastWavelength,
                    0.1e-9, out wavelengths, out delays, out dispersions, out referenceDelay, out minimum, out maximum);
                measure.MaximumDispersion.Value = Math.Abs(minimum) > Math.Abs(maximum) ? minimum : maximum;
            }
        }

        /// <summary>
        /// The averaged signal of summed samples: each sample over the averages, less the receiver's offset (the
        /// mean of the summed offset samples, which are summed the same way).
        /// </summary>
        private static float[] GetSignal(float[] summedSamples, float[] summedOffsetSamples, int numberOfAverages)
        {
            double offset = 0;
            if (summedOffsetSamples != null && summedOffsetSamples.Length > 0)
            {
                foreach (float sample in summedOffsetSamples)
                {
                    offset += sample;
                }
                offset /= summedOffsetSamples.Length;
            }
            int averages = Math.Max(1, numberOfAverages);
            float[] signal = new float[summedSamples.Length];
            for (int index = 0; index < signal.Length; ++index)
            {
                signal[index] = (float)((summedSamples[index] - offset) / averages);
            }
            return signal;
        }

        #endregion

        #region PMD measure sequence

        /// <summary>
        /// Starts a PMD measure with the current configuration. With the fiber check acquisitions of a CD measure
        /// the acquisitions are planned at once; without, a fiber check runs first.
        /// </summary>
        private void StartPmdMeasureInternal(SinglePulseTraceCollection fiberCheckAcquisitions)
        {
            ClearMultiAcqCompletedSteps();
            ClearPmdScanSteps();
            singleEndedPmd = CreatePmdMeasure();
            asyncEvents.Add(OnPmdMeasureStarted, EventArgs.Empty);
            if (fiberCheckAcquisitions != null && fiberCheckAcquisitions.Count > 0)
            {
                singleEndedPmd.FiberCheckAcquisitions = (SinglePulseTraceCollection)fiberCheckAcquisitions.Clone();
                singleEndedPmd.FiberLength.Value = FiberEnd.Find(singleEndedPmd.FiberCheckAcquisitions, singleEndedPmd.PhysicalFiberCharacteristic, null).Position;
                PmdMeasureSequenceStart();
            }
            else
            {
                pmdMeasureSequence = PmdMeasureSequence.FiberEnd;
                try
                {
                    StartFiberCheck();
                }
                catch
                {
                    pmdMeasureSequence = PmdMeasureSequence.None;
                    RestoreOtdrAcquisition();
                    throw;
                }
            }
        }

        private SingleEndedPmd CreatePmdMeasure()
        {
            SingleEndedPmd measure = new SingleEndedPmd();
            measure.DateTime = DateTime.UtcNow;
            measure.UnitA = GetUnitInformation();
            measure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
            measure.FiberCouplingType = currentConfig.FiberCouplingType;
            if (currentConfig.AutomaticWavelengthRange)
            {
                measure.SettingFrequencyStart = MinimumFrequencySuitableForMeasurement;
                measure.SettingFrequencyStop = MaximumFrequencySuitableForMeasurement;
            }
            else
            {
                measure.SettingFrequencyStart = currentConfig.MinimumFrequency;
                measure.SettingFrequencyStop = currentConfig.MaximumFrequency;
            }
            measure.NumberOfSopPerTest = currentConfig.PmdMeasure.NumberOfSop;
            measure.NumberOfTest = currentConfig.PmdMeasure.NumberOfTest;
            measure.PolarizationTimeVariationAcquisitionCheck = currentConfig.PmdMeasure.PolarizationTimeVariationAcquisitionCheck;
            measure.NumberOfPhases = currentConfig.PmdMeasure.NumberOfPhases;
            measure.NumberOfAddedSamplesDecimation = currentConfig.PmdMeasure.NumberOfAddedSamples;
            if (currentConfig.PmdMeasure.Mode == PmdMeasureMode.Manual)
            {
                measure.Pulse = currentConfig.PmdMeasure.Pulse;
                measure.GainMode = currentConfig.PmdMeasure.GainMode;
            }
            return measure;
        }

        /// <summary>
        /// Serves the module events of a PMD measure, as PerformCDMeasureSequence does. After the prescan the
        /// scan steps of the first test are added to the running multi-acquisition, and after the last step of
        /// a test those of the next one, until NumberOfTest tests are acquired.
        /// </summary>
        private void PerformPmdMeasureSequence(bool lastStep, bool completed)
        {
            try
            {
                switch (pmdMeasureSequence)
                {
                    case PmdMeasureSequence.FiberEnd:
                    case PmdMeasureSequence.FiberEndWithAttenuator:
                    case PmdMeasureSequence.PreciseFiberEnd:
                        if (!completed || manualFiberEndTrace != null)
                        {
                            break;
                        }
                        if (stopFiberEnd)
                        {
                            EndPmdMeasure(false);
                            break;
                        }
                        FiberEndStep step = PerformFiberEnd((FiberEndStep)(pmdMeasureSequence - PmdMeasureSequence.FiberEnd), singleEndedPmd.FiberCheckAcquisitions);
                        if (step == FiberEndStep.Done)
                        {
                            singleEndedPmd.FiberLength.Value = FiberEnd.Find(singleEndedPmd.FiberCheckAcquisitions, singleEndedPmd.PhysicalFiberCharacteristic, null).Position;
                            PmdMeasureSequenceStart();
                        }
                        else if (step != FiberEndStep.AwaitingSelection)
                        {
                            pmdMeasureSequence = PmdMeasureSequence.FiberEnd + (int)step;
                        }
                        break;

                    case PmdMeasureSequence.Prescan:
                        GetMultiAcqCompletedSteps();
                        UpdatePmdMeasure(numberOfLambdaPrescan, singleEndedPmd.PrescanAcquisitions);
                        if (!completed)
                        {
                            asyncEvents.Add(OnPmdMeasureStepCompleted, EventArgs.Empty);
                        }
                        if (lastStep)
                        {
                            asyncEvents.Add(OnPmdMeasurePrescanCompleted, EventArgs.Empty);
                            // pmdScanSteps was made for the scan when the measure has SOPs per test.
                            if (pmdScanSteps != null)
                            {
                                StartScanTest(GetScanFrequencyStep(singleEndedPmd.PrescanAcquisitions));
                                pmdMeasureSequence = PmdMeasureSequence.Scan;
                            }
                        }
                        if (completed)
                        {
                            EndPmdMeasure(true);
                        }
                        break;

                    case PmdMeasureSequence.Scan:
                    case PmdMeasureSequence.ScanLasStepDone:
                        GetMultiAcqCompletedSteps();
                        UpdatePmdMeasure(numberOfLambdaScan, singleEndedPmd.ScanAcquisitions);
                        if (lastStep && pmdMeasureSequence == PmdMeasureSequence.Scan)
                        {
                            ComputePmdResults(singleEndedPmd);
                            if (CurrentPmdNumberOfTest < singleEndedPmd.NumberOfTest)
                            {
                                StartScanTest(GetScanFrequencyStep(singleEndedPmd.ScanAcquisitions));
                            }
                            else
                            {
                                pmdMeasureSequence = PmdMeasureSequence.ScanLasStepDone;
                            }
                        }
                        if (completed)
                        {
                            EndPmdMeasure(pmdMeasureSequence == PmdMeasureSequence.ScanLasStepDone);
                        }
                        else
                        {
                            asyncEvents.Add(OnPmdMeasureStepCompleted, EventArgs.Empty);
                        }
                        break;

                    case PmdMeasureSequence.Stop:
                        if (completed)
                        {
                            EndPmdMeasure(false);
                        }
                        break;
                }
            }
            catch (COMException ex)
            {
                if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    EndPmdMeasure(false);
                }
                ReportAsyncError(ConvertCOMException(ex));
            }
            catch (Exception ex)
            {
                if (pmdMeasureSequence != PmdMeasureSequence.None)
                {
                    EndPmdMeasure(false);
                }
                ReportAsyncError(ex);
            }
        }

        /// <summary>
        /// Adds the steps of one test (NumberOfSopPerTest SOPs) to the module's running multi-acquisition.
        /// </summary>
        private void StartScanTest(double frequencyStep)
        {
            PmdAcquisitionSequence pmdAcquisitionSequence = new PmdAcquisitionSequence();
            pmdAcquisitionSequence.AdjustFrequencyRange = currentConfig.AdjustWavelengthRange;
            SingleEndedPmd scan = pmdAcquisitionSequence.ComputeScanSequence(singleEndedPmd, pmdRxSpecs,
                singleEndedPmd.NumberOfSopPerTest, frequencyStep);
            if (pmdScanSteps == null)
            {
                pmdScanSteps = new MultiAcquisitionStepCollectionClass();
            }
            GetStepsForPmd(pmdScanSteps, scan.ScanAcquisitions, out numberOfLambdaScan);
            module5700.MultiAcquisitionSteps = pmdScanSteps;
            ClearPmdScanSteps();
        }

        /// <summary>
        /// The frequency step that keeps the transmittance of a pair of frequencies correlated for the PMD the
        /// acquisitions show (0.2 / PMD, from 2 to 100 GHz); the default step when they show none.
        /// </summary>
        private double GetScanFrequencyStep(SopAcquisitionCollection acquisitions)
        {
            double secondOrder;
            double pmd = ComputePmd(acquisitions, GetPbsRelativeGain(), out secondOrder);
            if (double.IsNaN(pmd) || pmd <= 0)
            {
                return PmdAcquisitionSequence.DefaultFrequencyStep;
            }
            return Math.Max(2e9, Math.Min(100e9, 0.2 / pmd));
        }

        private void EndPmdMeasure(bool allStepsCompleted)
        {
            pmdMeasureSequence = PmdMeasureSequence.None;
            manualFiberEndTrace = null;
            ClearMultiAcqCompletedSteps();
            ClearPmdScanSteps();
            if (changedOtdrAcquisitionWavelengthForFiberEnd)
            {
                RestoreOtdrAcquisition();
            }
            if (singleEndedPmd.ScanAcquisitions.Count > 0)
            {
                try
                {
                    ComputePmdResults(singleEndedPmd);
                }
                catch (Exception ex)
                {
                    allStepsCompleted = false;
                    ReportAsyncError(ex);
                }
            }
            asyncEvents.Add(OnPmdMeasureCompleted, new PmdMeasureCompletedEventArgs(allStepsCompleted));
        }

        /// <summary>
        /// The PMD of the scan, its second order and the coefficients over the fiber length of the fiber check: a
        /// telecom fiber's PMD coefficient over the root of the length, any other fiber's over the length (096's
        /// UnitConverterTools.ConvertToPmdCoefficientDisplayUnit).
        /// </summary>
        private void ComputePmdResults(SingleEndedPmd measure)
        {
            double secondOrder;
            double pmd = ComputePmd(measure.ScanAcquisitions, GetPbsRelativeGain(), out secondOrder);
            measure.Pmd.Value = pmd;
            measure.PmdSecondOrder.Value = secondOrder;
            double length = measure.FiberLength.Value;
            if (length > 0)
            {
                measure.Coefficient.Value = measure.FiberCouplingType == FiberCouplingType.Telecom ? pmd / Math.Sqrt(length) : pmd / length;
                measure.SecondOrderCoefficient.Value = secondOrder / Math.Sqrt(length);
            }
        }

        /// <summary>
        /// Gain of the analyzer's Py receiver relative to its Px one, for the pulse and gain mode of the measure
        /// (1 when the calibration does not give it).
        /// </summary>
        private double GetPbsRelativeGain()
        {
            foreach (RXSpecifications rxSpec in pmdRxSpecs)
            {
                if (Math.Abs(rxSpec.Pulse - singleEndedPmd.Pulse) < PulseMatchEpsilon && rxSpec.GainMode == singleEndedPmd.GainMode)
                {
                    double gain = rxSpec.RelativeGain / rxSpec.RelativeGain2;
                    return double.IsNaN(gain) || double.IsInfinity(gain) || gain <= 0 ? 1 : gain;
                }
            }
            return 1;
        }

        /// <summary>
        /// The PMD (s) of SOP acquisitions by the scrambled transmittance method: each frequency's transmittance
        /// T = (G·Px - Py) / (G·Px + Py) from the two acquisitions (1, 2) of the end reflection, normalized to the
        /// spread of uniformly scrambled states, and the mean product of the differences of T1 and T2 between the
        /// frequencies of a pair, turned into the differential group delay over the mean frequency step. Returns
        /// NaN without a pair of frequencies.
        /// </summary>
        internal static double ComputePmd(SopAcquisitionCollection acquisitions, double pbsRelativeGain, out double secondOrder)
        {
            secondOrder = double.NaN;
            List<double[]> transmittances = new List<double[]>();
            double sumProducts = 0, sumTransmittances = 0;
            int count = 0;
            float[] offsetPx = null, offsetPy = null;
            foreach (SopAcquisition sop in acquisitions)
            {
                double[] sopTransmittances = new double[sop.PmdAcquisitionDatas.Count * 3];
                for (int index = 0; index < sop.PmdAcquisitionDatas.Count; ++index)
                {
                    PmdAcquisitionData data = sop.PmdAcquisitionDatas[index];
                    offsetPx = data.Px1.SummedOffsetSamples ?? offsetPx;
                    offsetPy = data.Py1.SummedOffsetSamples ?? offsetPy;
                    float[] px1 = GetSignal(data.Px1.SummedSamples, offsetPx, data.NumberOfAverages);
                    float[] py1 = GetSignal(data.Py1.SummedSamples, offsetPy, data.NumberOfAverages);
                    float[] px2 = GetSignal(data.Px2.SummedSamples, offsetPx, data.NumberOfAverages);
                    float[] py2 = GetSignal(data.Py2.SummedSamples, offsetPy, data.NumberOfAverages);
                    // Both outputs are read at the peak of their sum.
                    int peak = 0;
                    for (int sample = 1; sample < px1.Length; ++sample)
                    {
                        if (px1[sample] + py1[sample] > px1[peak] + py1[peak])
                        {
                            peak = sample;
                        }
                    }
                    double t1 = (pbsRelativeGain * px1[peak] - py1[peak]) / (pbsRelativeGain * px1[peak] + py1[peak]);
                    double t2 = (pbsRelativeGain * px2[peak] - py2[peak]) / (pbsRelativeGain * px2[peak] + py2[peak]);
                    sopTransmittances[3 * index] = data.Frequency;
                    sopTransmittances[3 * index + 1] = t1;
                    sopTransmittances[3 * index + 2] = t2;
                    sumProducts += t1 * t2;
                    sumTransmittances += t1 + t2;
                    ++count;
                }
                transmittances.Add(sopTransmittances);
            }
            if (count == 0)
            {
                return double.NaN;
            }

            double mean = sumTransmittances / (2 * count);
            double standardDeviation = SignedSquareRoot(sumProducts / count - mean * mean);
            double normalization = standardDeviation / Math.Sqrt(16.0 / 45.0);
            if (Math.Abs(normalization) <= double.Epsilon)
            {
                return double.NaN;
            }

            double sumDifferences = 0, sumFrequencySteps = 0, minimumFrequency = double.PositiveInfinity, maximumFrequency = 0;
            int pairs = 0;
            foreach (double[] sop in transmittances)
            {
                for (int index = 0; index + 5 < sop.Length; index += 3)
                {
                    double deltaT1 = (sop[index + 4] - sop[index + 1]) / normalization;
                    double deltaT2 = (sop[index + 5] - sop[index + 2]) / normalization;
                    sumDifferences += deltaT1 * deltaT2;
                    sumFrequencySteps += Math.Abs(sop[index + 3] - sop[index]);
                    double frequency = (sop[index + 3] + sop[index]) / 2;
                    minimumFrequency = Math.Min(minimumFrequency, frequency);
                    maximumFrequency = Math.Max(maximumFrequency, frequency);
                    ++pairs;
                }
            }
            if (pairs == 0 || sumFrequencySteps <= 0)
            {
                return double.NaN;
            }

            double deltaT0 = Math.Sqrt(8.0 / 45.0);
            double corrected = SignedSquareRoot(sumDifferences / pairs / 4);
            if (Math.Abs(corrected) > 0.95 * deltaT0)
            {
                corrected = Math.Sign(corrected) * 0.95 * deltaT0;
            }
            double ratio = corrected / deltaT0;
            double deltaT = Math.Sign(corrected) * deltaT0 * SignedSquareRoot(-Math.Log(1.0 - ratio * ratio));
            double differentialGroupDelay = Math.Sqrt(3.0 / 8.0) * Math.Sqrt(15.0 / 4.0) * deltaT / Math.PI;
            double pmd = differentialGroupDelay / (sumFrequencySteps / pairs);
            double averageFrequency = (minimumFrequency + maximumFrequency) / 2;
            secondOrder = 2.0 * Math.PI * averageFrequency * averageFrequency * pmd * pmd / (Math.Sqrt(3.0) * PhysicalFiberCharacteristics.LightSpeedInVaccum);
            return pmd;
        }

        private static double SignedSquareRoot(double value)
        {
            return Math.Sign(value) * Math.Sqrt(Math.Abs(value));
        }

        #endregion

        #region Fiber check

        /// <summary>
        /// The first fiber end acquisition of a measure.
        /// </summary>
        private void StartFiberCheck()
        {
            currentIndexFiberCheckWavelength = 0;
            lowInjectionLevel = false;
            manualFiberEndTrace = null;
            manualFiberEndEvents = null;
            asyncEvents.Add(OnFiberCheckStarted, EventArgs.Empty);
            StartFiberEndAcquisition();
        }

        /// <summary>
        /// Takes the trace of the fiber end acquisition that completed into fiberCheckAcquisitions and starts the
        /// next one: again with the attenuator when the end reflection saturated the receiver, at the next fiber
        /// check wavelength when no end showed, then the precise acquisition around the end found. With the
        /// manual selection the candidates are offered (FiberLengthEstimated) and the measure waits for
        /// ApplySelectedFiberEndEvent. Returns Done once the precise acquisition is in.
        /// </summary>
        private FiberEndStep PerformFiberEnd(FiberEndStep step, SinglePulseTraceCollection fiberCheckAcquisitions)
        {
            IAcquisitionResults2 acquisitionResults = (IAcquisitionResults2)module;
            SinglePulseTrace trace = (SinglePulseTrace)ConvertOtdrData.Convert(acquisitionResults.Trace);
            trace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
            if (step == FiberEndStep.FiberEndWithAttenuator)
            {
                trace.Comment = AttenuatorActivatedComment;
            }

            if (step == FiberEndStep.PreciseFiberEnd)
            {
                // A precise acquisition that lost the end leaves the end of the previous one.
                if (trace.EventTable.FiberEndEvent != null)
                {
                    fiberCheckAcquisitions.Add(trace);
                }
                RestoreOtdrAcquisition();
                PhysicalEvent endEvent = fiberCheckAcquisitions[fiberCheckAcquisitions.Count - 1].EventTable.FiberEndEvent;
                asyncEvents.Add(OnFiberLengthFound, new FiberLengthFoundEventArgs(endEvent.Position, lowInjectionLevel));
                asyncEvents.Add(OnFiberCheckCompleted, EventArgs.Empty);
                return FiberEndStep.Done;
            }

            fiberCheckAcquisitions.Add(trace);
            if (!double.IsNaN(trace.ExpectedInjection) && trace.ExpectedInjection != 0 &&
                trace.InjectionLevel < trace.ExpectedInjection - LowInjectionMargin)
            {
                lowInjectionLevel = true;
            }

            if (manualFiberEndEventSelection)
            {
                manualFiberEndTrace = trace;
                manualFiberEndEvents = GetCandidatesEndOfFiberEvents(trace);
                asyncEvents.Add(OnFiberLengthEstimated, EventArgs.Empty);
                return FiberEndStep.AwaitingSelection;
            }

            if (trace.EventTable.FiberEndEvent == null)
            {
                if (step == FiberEndStep.FiberEnd && HasSaturatedEvent(trace))
                {
                    ApplyConfigFiberEndAcquisition();
                    module5700.ActivateAttenuatorForOtdrAcquisition = true;
                    ((IAcquisitionControl)module).StartAcquisition();
                    return FiberEndStep.FiberEndWithAttenuator;
                }
                if (fiberCheckWavelengths != null && currentIndexFiberCheckWavelength + 1 < fiberCheckWavelengths.Length)
                {
                    ++currentIndexFiberCheckWavelength;
                    StartFiberEndAcquisition();
                    return FiberEndStep.FiberEnd;
                }
                throw new ReflectiveFiberEndNotFoundException();
            }

            StartPreciseFiberEndAcquisition(trace);
            return FiberEndStep.PreciseFiberEnd;
        }

        private static bool HasSaturatedEvent(SinglePulseTrace trace)
        {
            foreach (Event otdrEvent in trace.EventTable)
            {
                PhysicalEvent physicalEvent = otdrEvent as PhysicalEvent;
                if (physicalEvent != null && (physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The fiber end the user picked among ManualFiberEndEvents (FiberLengthEstimated): the measure goes on
        /// with the precise acquisition around it. Null ends the measure.
        /// </summary>
        public void ApplySelectedFiberEndEvent(PhysicalEvent fiberEndEvent)
        {
            try
            {
                lock (this.SyncRoot)
                {
                    if (manualFiberEndTrace == null)
                    {
                        throw new InvalidOperationException();
                    }
                    SinglePulseTrace trace = manualFiberEndTrace;
                    if (fiberEndEvent == null)
                    {
                        cdMeasureSequence = CDMeasureSequence.None;
                        pmdMeasureSequence = PmdMeasureSequence.None;
                        manualFiberEndTrace = null;
                        RestoreOtdrAcquisition();
                        return;
                    }

                    // The pick may be a copy of the candidate (remoting): the trace's event at its position is
                    // the one flagged as the fiber end.
                    PhysicalEvent selected = null;
                    foreach (Event otdrEvent in trace.EventTable)
                    {
                        PhysicalEvent physicalEvent = otdrEvent as PhysicalEvent;
                        if (physicalEvent == null)
                        {
                            continue;
                        }
                        physicalEvent.Status &= ~EventStatus.EndOfFiber;
                        if (selected == null && Math.Abs(physicalEvent.Position - fiberEndEvent.Position) < 1e-6)
                        {
                            selected = physicalEvent;
                        }
                    }
                    if (selected == null)
                    {
                        throw new ArgumentException("The event is not a fiber end candidate.", "fiberEndEvent");
                    }
                    selected.Status |= fiberEndEvent.Status | EventStatus.EndOfFiber;

                    manualFiberEndTrace = null;
                    StartPreciseFiberEndAcquisition(trace);
                    if (cdMeasureSequence != CDMeasureSequence.None)
                    {
                        cdMeasureSequence = CDMeasureSequence.PreciseFiberEnd;
                    }
                    if (pmdMeasureSequence != PmdMeasureSequence.None)
                    {
                        pmdMeasureSequence = PmdMeasureSequence.PreciseFiberEnd;
                    }
                }
            }
            catch (COMException ex)
            {
                throw ConvertCOMException(ex);
            }
        }

        /// <summary>
        /// Puts back the OTDR acquisition wavelength and settings the fiber check changed.
        /// </summary>
        private void RestoreOtdrAcquisition()
        {
            if (changedOtdrAcquisitionWavelengthForFiberEnd)
            {
                module5700.OtdrAcquisitionWavelength = otdrAcquisitionWavelength;
                changedOtdrAcquisitionWavelengthForFiberEnd = false;
            }
            module5700.ActivateAttenuatorForOtdrAcquisition = false;
            ApplyOtdrAcquisitionConfig(currentConfig, false);
        }

        #endregion
    }
}
