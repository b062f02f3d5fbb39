/*
 * Keeps one lazily loaded set of OLM test parameters with their calibration, and turns a test
 * configuration into a cloned OlmMeasurement prepared for acquisition, for test-fiber calibration
 * or for an SFP recommendation acquisition. Each preparation clones MeasurementConfigAB, sets the
 * wavelengths and the live-fiber flag, and calls SetOlmParameters to replace the OTDR parameters
 * with one entry for the port's fiber code. It then fills the launch, loop and receive fiber
 * lengths and their calibration methods from the selected test fibers, the calibration, the
 * enabled options and the PON and splitter flags. Change events from the parameters are relayed as
 * this service's own events and keep the application title and subtitle in step with the loopback
 * state. Between AttachToInstrument and DetachFromInstrument, each successful instrument
 * calibration writes its measured length back into the matching selected test fiber.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Report.Module.Iolm;

using IInstrumentService = Ralsanex.Catalog.Otdr.Services.IInstrumentService;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Services are fetched through Context.Get on each access rather than cached, so every
    /// property and preparation reflects the option, instrument and platform state at the moment it
    /// is read.
    /// </summary>
    internal class OlmTestParametersService : IOlmTestParametersService
    {
        /// <summary>
        /// All four events are raised with this service as sender and null event arguments, so
        /// handlers must not read the arguments.
        /// </summary>
        public event EventHandler ParametersPortChanged;
        public event EventHandler ParametersUseMpoSwitchChanged;
        public event EventHandler WavelengthSelectionChanged;
        public event EventHandler MandatoryWavelengthSelectionChanged;

        /// <summary>
        /// Created on the first read of TestParameters, which also subscribes to its events once;
        /// ResetFiberCalibratedState clears only its calibration, so the object and its
        /// subscriptions live for the lifetime of the service.
        /// </summary>
        private OlmTestParameters testParams;
        /// <summary>
        /// Holds default values only; it is never loaded from storage and nothing subscribes to it,
        /// so changing it raises no event through this service.
        /// </summary>
        private OlmTestParameters defaultTestParams;

        /// <summary>
        /// Read by IsWavelengthSelectionCompatibleWithMeasurementType, where null means every
        /// measurement type is accepted.
        /// </summary>
        private WavelengthSelection currentWavelengthSelection;
        private WavelengthSelection currentMandatoryWavelengthSelection;

        public OlmTestParameters TestParameters
        {
            get
            {
                // testParams is assigned before Load runs, so a handler that reads TestParameters
                // again while loading gets this same instance instead of starting a second
                // creation.
                if (testParams == null)
                {
                    testParams = new OlmTestParameters();
                    testParams.PortChanged += TestParametersPortChanged;
                    testParams.UseMpoSwitchChanged += TestParametersUseMpoSwitchChanged;
                    // The loop fiber's enabled flag and the bidirectional loopback flag both feed
                    // IsLoopback and IsLoopbackBidir, so these two subscriptions only refresh the
                    // title.
                    testParams.SelectedLoopTestFiber.FiberEnabledChanged += SelectedLoopTestFiberOnFiberEnabledChanged;
                    testParams.BidirLoopbackChanged += testParams_BidirLoopbackChanged;

                    testParams.Load();
                    // A null calibration after Load is replaced so the Load call below has an
                    // instance to call on; the object that Load returns then replaces it.
                    if (testParams.OlmCalibration == null)
                    {
                        testParams.OlmCalibration = new OlmCalibration();
                    }

                    testParams.OlmCalibration = testParams.OlmCalibration.Load(OlmTestParameters.GetTestParametersPath());

                    // Called by hand once, so ParametersPortChanged subscribers and the title
                    // reflect the freshly loaded port even when loading raised no port event.
                    TestParametersPortChanged(null, EventArgs.Empty);
                }
                return testParams;
            }
        }

        public OlmTestParameters DefaultTestParameters
        {
            get
            {
                if (defaultTestParams == null)
                {
                    defaultTestParams = new OlmTestParameters();
                    // Whatever the two flags select, this instance is used only by the SFP
                    // recommendation preparation, and only for its wavelength list.
                    defaultTestParams.SetDefaultValues(true, true);
                }
                return defaultTestParams;
            }
        }

        /// <summary>
        /// Each call adds one more subscription, and C# events then invoke the handler once per
        /// subscription, so calls should be paired with DetachFromInstrument.
        /// </summary>
        public void AttachToInstrument()
        {
            IOlmInstrumentService instrumentService = Context.Get<IOlmInstrumentService>();
            instrumentService.CalibrationCompleted += InstrumentCalibrationCompleted;
        }

        public void DetachFromInstrument()
        {
            IOlmInstrumentService instrumentService = Context.Get<IOlmInstrumentService>();
            instrumentService.CalibrationCompleted -= InstrumentCalibrationCompleted;
        }

        public WavelengthSelection CurrentMandatoryWavelengthSelection
        {
            get
            {
                return currentMandatoryWavelengthSelection;
            }
            set
            {
                // The event is raised on every assignment, including one that stores the same
                // selection again.
                currentMandatoryWavelengthSelection = value;

                if (MandatoryWavelengthSelectionChanged != null)
                {
                    MandatoryWavelengthSelectionChanged(this, null);
                }
            }
        }

        public WavelengthSelection CurrentWavelengthSelection
        {
            get
            {
                return currentWavelengthSelection;
            }
            set
            {
                // The event is raised on every assignment, even one with an unchanged value; null
                // is a valid value and disables the compatibility check.
                currentWavelengthSelection = value;

                if (WavelengthSelectionChanged != null)
                {
                    WavelengthSelectionChanged(this, null);
                }
            }
        }

        public OlmMeasurement GetPreparedTestConfigurationForAcquisition(OlmTestConfiguration testConfig)
        {
            // All later changes are made on this clone, so the shared test configuration stays
            // untouched however many times the measurement is prepared.
            OlmMeasurement olmMeasurement = (OlmMeasurement)testConfig.MeasurementConfigAB.Clone();

            olmMeasurement.LiveFiberTesting = TestParameters.Port == Port.SMLive;
            
            List<WavelengthInfo> selectedWavelengthsInfo = TestParameters.SelectedWavelengthsInfo;
            // For a macrobend filter type, each selected wavelength expands to its compatible
            // channels and duplicates are dropped in first-seen order. For example, if wavelength
            // A maps to channels 1 and 2 and wavelength B maps to channels 2 and 3, the result is
            // 1, 2, 3; WavelengthsUsed holds their three wavelengths and ChannelName joins their
            // non-empty names with " - ".
            if (ChannelsManagerService.IsFilterTypeUsedToTestMacrobend(Context.Get<ChannelsManagerService>().SelectedFilterType))
            {
                List<Channel> selectedChannels = new List<Channel>();
                foreach (WavelengthInfo wavelengthInfo in selectedWavelengthsInfo)
                {
                    foreach (Channel channel in Context.Get<ChannelsManagerService>().GetCompatibleChannels(wavelengthInfo, Context.Get<ChannelsManagerService>().SelectedFilterType))
                    {
                        if (!selectedChannels.Contains(channel)) 
                        {
                            selectedChannels.Add(channel);
                        }
                    }
                }

                olmMeasurement.WavelengthsUsed = selectedChannels.Select(c => c.Wavelength).ToArray();

                olmMeasurement.ChannelName = string.Join(" - ", selectedChannels.Select(c => c.ChannelName).Where(c => !string.IsNullOrEmpty(c)).ToArray());

                // Coupler detection is forced to double-ended only on this macrobend path; the
                // other path keeps the cloned value.
                olmMeasurement.CouplerDetection = CouplerDetectionType.DoubleEnded;
            }
            else
            {
                // One wavelength per selected entry, taken from its selected channel; ChannelName
                // keeps its cloned value when the list is empty or the first entry has no selected
                // channel.
                olmMeasurement.WavelengthsUsed = selectedWavelengthsInfo.Select(w => w.SelectedChannelWavelength).ToArray();

                // The AcquisitionConfiguration.ChannelName does not take into account the different channels
                // We keep this simplification because the layer 1 uses ChannelWavelengths to perform the acquisition
                if (selectedWavelengthsInfo.Any() && selectedWavelengthsInfo[0].SelectedChannel != null)
                {
                    olmMeasurement.ChannelName = selectedWavelengthsInfo[0].SelectedChannel.ChannelName;
                }
            }

            // Runs after the wavelengths are set and replaces every OTDR parameter entry; it
            // throws when the configuration has no fiber characteristics for the port's fiber
            // code.
            SetOlmParameters(testConfig, olmMeasurement);

            // With the MPO switch allowed and enabled, each test fiber that is enabled in the
            // parameters and calibrated contributes its calibrated TestFiber, and the copy is made
            // even when the collection is empty. The length fallbacks below only act on fibers
            // that are still missing from TestFibers after this copy.
            if (IsUseMpoSwitchChecked)
            {
                TestFiberCollection testCollection = new TestFiberCollection();

                if (TestParameters.OlmCalibration != null)
                {
                    if (TestParameters.SelectedLaunchTestFiber.FiberEnabled && TestParameters.OlmCalibration.LaunchFiberCalibration != null && TestParameters.OlmCalibration.LaunchFiberCalibration.Calibrated)
                    {
                        testCollection.Add(TestParameters.OlmCalibration.LaunchFiberCalibration.TestFiber);
                    }

                    if (TestParameters.SelectedLoopTestFiber.FiberEnabled && TestParameters.OlmCalibration.LoopFiberCalibration != null && TestParameters.OlmCalibration.LoopFiberCalibration.Calibrated)
                    {
                        testCollection.Add(TestParameters.OlmCalibration.LoopFiberCalibration.TestFiber);
                    }

                    if (TestParameters.SelectedReceiveTestFiber.FiberEnabled && TestParameters.OlmCalibration.ReceiveFiberCalibration != null && TestParameters.OlmCalibration.ReceiveFiberCalibration.Calibrated)
                    {
                        testCollection.Add(TestParameters.OlmCalibration.ReceiveFiberCalibration.TestFiber);
                    }
                }

                olmMeasurement.CopyTestFiberCalibration(testCollection);
            }

            // No calibrated launch fiber is present, so the user's length is used when the launch
            // fiber is enabled, otherwise 0, and it is marked as uncalibrated.
            if (olmMeasurement.TestFibers.FindByName(TestFiber.LaunchName) == null)
            {
                olmMeasurement.LaunchFiberLength = TestParameters.SelectedLaunchTestFiber.FiberEnabled ? TestParameters.SelectedLaunchTestFiber.FiberLength : 0;
                olmMeasurement.LaunchFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
            }
            
            // On a PON configuration, or without the iLOOP option, any loop fiber is removed and
            // the loop length becomes NaN, which marks it as absent. With iLOOP on a non-PON
            // configuration, a calibrated loop fiber is kept, and otherwise the enabled loop
            // length or NaN is used.
            if (!testConfig.IsPonConfiguration)
            {
                if (Context.Get<IOlmOptionService>().iLOOPActivated)
                {
                    if (olmMeasurement.TestFibers.FindByName(TestFiber.LoopName) == null)
                    {
                        olmMeasurement.LoopLength = TestParameters.SelectedLoopTestFiber.FiberEnabled ? TestParameters.SelectedLoopTestFiber.FiberLength : double.NaN;
                        olmMeasurement.LoopFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
                    }
                }
                else
                {
                    // loop must be removed because the acquisition depends on the presence of loop length
                    //      ==> measure cached during previsous acquisition cycle
                    olmMeasurement.TestFibers.Remove(olmMeasurement.TestFibers.FindByName(TestFiber.LoopName));
                    olmMeasurement.LoopLength = Double.NaN;
                    olmMeasurement.LoopFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
                }
            }
            else
            {
                // loop must be removed because the acquisition depends on the presence of loop length
                //      ==> measure cached during previsous acquisition cycle
                olmMeasurement.TestFibers.Remove(olmMeasurement.TestFibers.FindByName(TestFiber.LoopName));
                olmMeasurement.LoopLength = Double.NaN;
                olmMeasurement.LoopFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
            }

            if (olmMeasurement.TestFibers.FindByName(TestFiber.ReceiveName) == null)
            {
                // The receive fallback is 0 whenever iADV is active on a 2xN splitter
                // configuration; otherwise it is the enabled receive fiber's length, or 0 when
                // disabled. For example, an enabled receive fiber of 150 gives 0 with iADV on a
                // 2xN splitter and 150 in every other case.
                olmMeasurement.ReceiveFiberLength = Context.Get<IOlmOptionService>().iADVActivated
                    ? (!testConfig.MeasurementConfigAB.IsTwoByNSplitter)
                          ? (TestParameters.SelectedReceiveTestFiber.FiberEnabled
                                 ? TestParameters.SelectedReceiveTestFiber.FiberLength
                                 : 0)
                          : 0
                    : TestParameters.SelectedReceiveTestFiber.FiberEnabled
                          ? TestParameters.SelectedReceiveTestFiber.FiberLength
                          : 0;
                olmMeasurement.ReceiveFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
            }

            // In step 2 of a bidirectional loopback sequence, launch and receive lengths are
            // exchanged after all fallbacks, using whatever the two properties hold at this point.
            // For example, launch 100 and receive 150 become launch 150 and receive 100.
            IBidirLoopbackAcquisitionSequence bidirAcquisition = Context.Get<IOlmInstrumentService>().AcquisitionSequence as IBidirLoopbackAcquisitionSequence;
            if (bidirAcquisition != null)
            {
                if (bidirAcquisition.CurrentBidirLoopbackStepNumber == 2)
                {
                    // Switch Launch and Receive fiber lengths
                    double temp = olmMeasurement.ReceiveFiberLength;
                    olmMeasurement.ReceiveFiberLength = olmMeasurement.LaunchFiberLength;
                    olmMeasurement.LaunchFiberLength = temp;
                }
            }

            // Only when the cloned measurement carries a topology with at least one link element
            // are the threshold names emptied and ApplyAllDynamicLossBudget called with false.
            if (olmMeasurement.Topology != null && olmMeasurement.Topology.LinkElements != null && olmMeasurement.Topology.LinkElements.Count > 0)
            {
                olmMeasurement.Thresholds.Names = new string[0];
                olmMeasurement.Thresholds.Otdr.ApplyAllDynamicLossBudget(false);
            }


            return olmMeasurement;
        }

        /// <summary>
        /// Unlike the acquisition path, no calibrated test fibers are copied here; every length and
        /// calibration method is set explicitly from the calibration type, the given or shared
        /// calibration, and the selected test fibers.
        /// </summary>
        public OlmMeasurement GetPreparedTestConfigurationForCalibration(OlmTestConfiguration testConfig, CalibrationType calibrationType, OlmCalibration olmCalibration)
        {
            OlmMeasurement olmMeasurement = (OlmMeasurement)testConfig.MeasurementConfigAB.Clone();
            
            olmMeasurement.LiveFiberTesting = TestParameters.Port == Port.SMLive;
            // The plain per-wavelength selection is used here even when a macrobend filter type is
            // selected, and ChannelName and coupler detection keep their cloned values.
            olmMeasurement.WavelengthsUsed = TestParameters.SelectedWavelengthsInfo.Select(w => w.SelectedChannelWavelength).ToArray();

            SetOlmParameters(testConfig, olmMeasurement);

            // we are not supposed to be passed a null calibration here, but for 
            // backwards compatibility this calls keeps using the one of the shared parameters
            olmCalibration = olmCalibration ?? TestParameters.OlmCalibration;

            // Launch length: 0 while calibrating the launch fiber. For Loop and ReceiveFiber it is
            // the calibrated launch length only when the calibration is daisy-chained, else 0. For
            // CommaMeasured it is the enabled launch length, else 0. Any other type keeps the
            // cloned value.
            switch (calibrationType)
            {
                case CalibrationType.LaunchFiber:
                    olmMeasurement.LaunchFiberLength = 0;
                    break;
                case CalibrationType.Loop:
                case CalibrationType.ReceiveFiber:
                    olmMeasurement.LaunchFiberLength = olmCalibration != null && olmCalibration.DaisyChained && olmCalibration.LaunchFiberCalibration != null && olmCalibration.LaunchFiberCalibration.Calibrated 
                        ? olmCalibration.LaunchFiberCalibration.TestFiber.Length 
                        : 0;
                    break;
                case CalibrationType.CommaMeasured:
                    olmMeasurement.LaunchFiberLength = TestParameters.SelectedLaunchTestFiber.FiberEnabled ? TestParameters.SelectedLaunchTestFiber.FiberLength : 0;
                    break;
            }

            // Standard unless the MPO switch is checked and the calibration is not daisy-chained,
            // in which case MultiFibers; a null calibration with the switch checked also gives
            // MultiFibers. The receive method below follows the same rule.
            olmMeasurement.LaunchFiberLengthCalibrationMethod = !IsUseMpoSwitchChecked
                                                                    ? TestFiberCalibrationMethod.Standard
                                                                    : olmCalibration != null && olmCalibration.DaisyChained
                                                                          ? TestFiberCalibrationMethod.Standard
                                                                          : TestFiberCalibrationMethod.MultiFibers;

            if (!testConfig.IsPonConfiguration)
            {
                if (Context.Get<IOlmOptionService>().iLOOPActivated)
                {
                    // With iLOOP, the loop length is NaN while calibrating the launch or the loop.
                    // For ReceiveFiber it is the calibrated loop length only when daisy-chained,
                    // else NaN. For CommaMeasured it is the enabled loop length, else NaN.
                    switch (calibrationType)
                    {
                        case CalibrationType.LaunchFiber:
                            olmMeasurement.LoopLength = Double.NaN;
                            break;
                        case CalibrationType.Loop:
                            olmMeasurement.LoopLength = Double.NaN;
                            break;
                        case CalibrationType.ReceiveFiber:
                            olmMeasurement.LoopLength =olmCalibration != null && olmCalibration.DaisyChained && olmCalibration.LoopFiberCalibration != null && olmCalibration.LoopFiberCalibration.Calibrated
                                ? olmCalibration.LoopFiberCalibration.TestFiber.Length
                                : Double.NaN;
                            break;
                        case CalibrationType.CommaMeasured:
                            olmMeasurement.LoopLength = TestParameters.SelectedLoopTestFiber.FiberEnabled ? TestParameters.SelectedLoopTestFiber.FiberLength : Double.NaN;
                            break;
                    }
                    
                    olmMeasurement.LoopFiberLengthCalibrationMethod = !IsUseMpoSwitchChecked
                                                                          ? TestFiberCalibrationMethod.Standard
                                                                          : olmCalibration != null && olmCalibration.DaisyChained
                                                                                ? TestFiberCalibrationMethod.Standard
                                                                                : TestFiberCalibrationMethod.MultiFibers;
                }
                else 
                {
                    olmMeasurement.LoopLength = Double.NaN;
                }

                olmMeasurement.LoopFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
            }
            else 
            {
                // A PON configuration never uses a loop length during calibration.
                olmMeasurement.LoopLength = Double.NaN;
                olmMeasurement.LoopFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;
            }

            // The receive length is non-zero only for a CommaMeasured calibration with the receive
            // fiber enabled, and, when iADV is active, only if the configuration is not a 2xN
            // splitter. For example, calibrating ReceiveFiber with an enabled receive fiber of 200
            // still gives 0.
            olmMeasurement.ReceiveFiberLength = Context.Get<IOlmOptionService>().iADVActivated
                ? (!testConfig.MeasurementConfigAB.IsTwoByNSplitter)
                      ? (TestParameters.SelectedReceiveTestFiber.FiberEnabled && calibrationType == CalibrationType.CommaMeasured
                             ? TestParameters.SelectedReceiveTestFiber.FiberLength
                             : 0)
                      : 0
                : TestParameters.SelectedReceiveTestFiber.FiberEnabled && calibrationType == CalibrationType.CommaMeasured
                      ? TestParameters.SelectedReceiveTestFiber.FiberLength
                      : 0;

            olmMeasurement.ReceiveFiberLengthCalibrationMethod = !IsUseMpoSwitchChecked
                                                                     ? TestFiberCalibrationMethod.Standard
                                                                     : olmCalibration != null && olmCalibration.DaisyChained
                                                                           ? TestFiberCalibrationMethod.Standard
                                                                           : TestFiberCalibrationMethod.MultiFibers;

            return olmMeasurement;
        }

        /// <summary>
        /// The wavelength comes from the default parameters, while the live flag, fiber code and
        /// fiber lengths come from the current TestParameters; the loop fiber is always left out.
        /// </summary>
        public OlmMeasurement GetPreparedTestConfigurationForSfpRecommendationAcquisition(OlmTestConfiguration testConfig)
        {
            OlmMeasurement olmMeasurement = (OlmMeasurement)testConfig.MeasurementConfigAB.Clone();

            double desiredWavelength = 1.55e-06;
            // Aggregate keeps whichever wavelength is nearer to 1.55e-06, taking the later one on
            // a tie, and throws when the default list is empty. For example, from 1.31e-06 and
            // 1.625e-06 the distances are 0.24e-06 and 0.075e-06, so 1.625e-06 wins.
            double closestDesiredWavelength = DefaultTestParameters.SelectedWavelengthsInfo.Aggregate((x, y) => Math.Abs(x.Wavelength - desiredWavelength) < Math.Abs(y.Wavelength - desiredWavelength) ? x : y).Wavelength;
            // Every default entry whose wavelength exactly equals the winner contributes its
            // selected channel wavelength, so several entries may be used.
            olmMeasurement.WavelengthsUsed = DefaultTestParameters.SelectedWavelengthsInfo.Where(w => w.Wavelength.Equals(closestDesiredWavelength)).Select(s => s.SelectedChannelWavelength).ToArray();
            
            olmMeasurement.LiveFiberTesting = TestParameters.Port == Port.SMLive;
            SetOlmParameters(testConfig, olmMeasurement);

            olmMeasurement.LaunchFiberLength = TestParameters.SelectedLaunchTestFiber.FiberEnabled ? TestParameters.SelectedLaunchTestFiber.FiberLength : 0;
            // The shared calibration decides the daisy-chain case here, since this method receives
            // no calibration argument.
            olmMeasurement.LaunchFiberLengthCalibrationMethod = !IsUseMpoSwitchChecked
                                                                    ? TestFiberCalibrationMethod.Standard
                                                                    : TestParameters.OlmCalibration != null && TestParameters.OlmCalibration.DaisyChained
                                                                          ? TestFiberCalibrationMethod.Standard
                                                                          : TestFiberCalibrationMethod.MultiFibers;

            olmMeasurement.LoopLength = Double.NaN;
            olmMeasurement.LoopFiberLengthCalibrationMethod = TestFiberCalibrationMethod.NoCalibration;

            olmMeasurement.ReceiveFiberLength = Context.Get<IOlmOptionService>().iADVActivated
                ? (!testConfig.MeasurementConfigAB.IsTwoByNSplitter)
                      ? (TestParameters.SelectedReceiveTestFiber.FiberEnabled
                             ? TestParameters.SelectedReceiveTestFiber.FiberLength
                             : 0)
                      : 0
                : TestParameters.SelectedReceiveTestFiber.FiberEnabled
                      ? TestParameters.SelectedReceiveTestFiber.FiberLength
                      : 0;
            olmMeasurement.ReceiveFiberLengthCalibrationMethod = !IsUseMpoSwitchChecked
                                                                     ? TestFiberCalibrationMethod.Standard
                                                                     : TestParameters.OlmCalibration != null && TestParameters.OlmCalibration.DaisyChained
                                                                           ? TestFiberCalibrationMethod.Standard
                                                                           : TestFiberCalibrationMethod.MultiFibers;
            return olmMeasurement;
        }

        #region Private methods
        /// <summary>
        /// The fiber code depends on the port and the certification option. With certification, it
        /// comes from the selected fiber type through ToFiberCode, and that type is kept. Without
        /// it, it is the selected core size and the type is Unspecified. A port outside the switch
        /// leaves FiberCode.Unknown.
        /// </summary>
        private void SetOlmParameters(OlmTestConfiguration testConfig, OlmMeasurement preparedTestConfig)
        {
            bool certificationModeActivated = Context.Get<IOlmOptionService>().OlmOptionCertificationActivated;
            FiberCode fiberCode = FiberCode.Unknown; 
            FiberTypes fiberTypes = FiberTypes.Unspecified;
            switch (TestParameters.Port)
            {
                case Port.MM:
                    fiberCode = certificationModeActivated ? TestParameters.FiberTypesMM.ToFiberCode() : TestParameters.FiberCoreSizeMM;
                    fiberTypes = certificationModeActivated ? TestParameters.FiberTypesMM : FiberTypes.Unspecified;
                    break;
                case Port.SM:
                case Port.SMLive:
                case Port.SMPlusSMLive:
                    fiberCode = certificationModeActivated ? TestParameters.FiberTypesSM.ToFiberCode() : TestParameters.FiberCoreSizeSM;
                    fiberTypes = certificationModeActivated ? TestParameters.FiberTypesSM : FiberTypes.Unspecified;
                    break;
            }

            // A missing FiberInformation is created so the fiber code can always be stored on the
            // prepared measurement.
            if (preparedTestConfig.FiberInformation == null)
            {
                preparedTestConfig.FiberInformation = new FiberInformation();
            }
            preparedTestConfig.FiberInformation.Code = fiberCode;

            OtdrParameters otdrParameters = new OtdrParameters();
            // First() throws when no physical fiber characteristics in the configuration match the
            // fiber code, including FiberCode.Unknown for a port not covered by the switch above. A
            // clone is added so the source configuration is left unchanged.
            otdrParameters.PhysicalFiberCharacteristics.Add((from o in testConfig.MeasurementConfigAB.OtdrParameters
                                                             from p in o.PhysicalFiberCharacteristics
                                                             where p.FiberCode == fiberCode
                                                             select p).First().Clone() as PhysicalFiberCharacteristics);
            // Mono-mode fiber codes get 1.55e-06 and all others 8.5e-07.
            otdrParameters.Wavelength = PhysicalFiberCharacteristics.IsMonoModeFiber(fiberCode) ? 1.55e-06 : 8.5e-07;
            // FiberTypes is written on the cloned characteristics, so the configuration's own
            // entry keeps its value.
            otdrParameters.PhysicalFiberCharacteristics.First().FiberTypes = fiberTypes;

            // Every cloned OTDR parameter entry is dropped in favour of the single entry built
            // above.
            preparedTestConfig.OtdrParameters.Clear();
            preparedTestConfig.OtdrParameters.Add(otdrParameters);
        }

        /// <summary>
        /// Aborted calibrations and those failing diagnostics change nothing. The calibration
        /// length is looked up under TestFiber.LoopName for a loop calibration and under the enum
        /// name for every other type. A NaN length, or one that Mathematics.DoubleCompare treats as
        /// equal to zero, is ignored.
        /// </summary>
        private void InstrumentCalibrationCompleted(object sender, CalibrationCompletedEventArgs e)
        {
            if (e.Aborted || e.FailOnDiagnostic)
            {
                return;
            }

            OlmMeasurement olmMeasurement = e.OlmMeasurement;
            double calibrationLength = olmMeasurement.GetCalibrationLength(e.CalibrationType == CalibrationType.Loop ? TestFiber.LoopName : e.CalibrationType.ToString());
            if (Double.IsNaN(calibrationLength) || Mathematics.DoubleCompare(calibrationLength, 0.0))
            {
                return;
            }

            // Only the launch, loop and receive types update a selected test fiber; any other
            // calibration type, such as CommaMeasured, leaves the parameters unchanged.
            switch (e.CalibrationType)
            {
                case CalibrationType.LaunchFiber:
                    TestParameters.SelectedLaunchTestFiber.FiberLength = calibrationLength;
                    break;
                case CalibrationType.Loop:
                    TestParameters.SelectedLoopTestFiber.FiberLength = calibrationLength;
                    break;
                case CalibrationType.ReceiveFiber:
                    TestParameters.SelectedReceiveTestFiber.FiberLength = calibrationLength;
                    break;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// A port change can change whether bidirectional loopback is allowed, so the title is
        /// recomputed after relaying the event.
        /// </summary>
        private void TestParametersPortChanged(object sender, EventArgs e)
        {
            if (ParametersPortChanged != null)
            {
                ParametersPortChanged(this, null);
            }
            UpdateTitleText();
        }

        private void TestParametersUseMpoSwitchChanged(object sender, EventArgs e)
        {
            if (ParametersUseMpoSwitchChanged != null)
            {
                ParametersUseMpoSwitchChanged(this, null);
            }
        }

        /// <summary>
        /// The application name is computed according to the state of the Loopback checkbox.
        /// </summary>
        public void UpdateTitleText()
        {
            // Both flags are read once, so the title and the subtitle are computed from the same
            // state.
            bool isLoopback = IsLoopback;
            bool isLoopbackBidir = IsLoopbackBidir;

            MainApplication mainApp = Context.MainApplication;

            string applicationName = GetApplicationName(isLoopback, isLoopbackBidir);
            // On an instrument with a slot the title is prefixed with the slot number. For
            // example, slot "3" on a platform other than MXP gives "[4] - " followed by the
            // application name.
            if (IsInstrumentHasSlots)
            {
                string slotNumber = GetSlotNumber();
                applicationName = string.Format("[{0}] - {1}", slotNumber, applicationName);
            }
            try
            {
                mainApp.CurrentTitle = applicationName;
                mainApp.CurrentSubtitle = GetApplicationSubtitle(isLoopback, isLoopbackBidir);
            }
            catch (ObjectDisposedException)
            {
                // This may happen when the title test is changed and the catalog is still trying to load some tests.
            }
        }

        /// <summary>
        /// True when the loop fiber is checked, which needs iLOOP and an enabled loop fiber, or
        /// when the current configuration requires a loop fiber length. A missing configuration
        /// service or current configuration counts as not required.
        /// </summary>
        private bool IsLoopback
        {
            get
            {
                IOlmTestConfigurationService olmTestConfigurationService = Context.Get<IOlmTestConfigurationService>();
                bool loopbackRequiredByConfiguration = false;
                if (olmTestConfigurationService != null)
                {
                    OlmTestConfiguration olmTestConfiguration = olmTestConfigurationService.CurrentConfiguration;
                    if (olmTestConfiguration != null)
                    {
                        loopbackRequiredByConfiguration = olmTestConfiguration.IsLoopFiberLengthRequired();
                    }
                }
                return (IsLoopFiberChecked || loopbackRequiredByConfiguration);
            }
        }

        /// <summary>
        /// Bidirectional loopback implies loopback, so GetApplicationName and
        /// GetApplicationSubtitle check it first.
        /// </summary>
        private bool IsLoopbackBidir { get { return IsLoopback && IsBidirLoopFiberChecked; } }

        /// <summary>
        /// The bidirectional name takes precedence over the plain loopback name, and with neither
        /// flag set the invariant name is returned.
        /// </summary>
        protected string GetApplicationName(bool isLoopback, bool isLoopbackBidir)
        {
            string appName = Resources.INVARIANT_INTELLIGENT_OPTICAL_LINK_MAPPER;
            if (isLoopbackBidir)
            {
                appName = Resources.INTELLIGENT_OPTICAL_LINK_MAPPER_LOOPBACK_BIDIR;
            }
            else if (isLoopback)
            {
                appName = Resources.INTELLIGENT_OPTICAL_LINK_MAPPER_LOOPBACK;
            }

            return appName;
        }

        protected string GetApplicationSubtitle(bool isLoopback, bool isLoopbackBidir)
        {
            string subTitle = Resources.INVARIANT_IOLM;
            if (isLoopbackBidir)
            {
                subTitle = Resources.iOLM_LOOPBACK_BIDIR;
            }
            else if (isLoopback)
            {
                subTitle = Resources.iOLM_LOOPBACK;
            }

            return subTitle;
        }

        #endregion

        #region Title management

        /// <summary>
        /// Without an instrument service, or with an empty slot string, the title gets no slot
        /// prefix.
        /// </summary>
        private bool IsInstrumentHasSlots
        {
            get
            {
                IOlmInstrumentService olmInstrumentService = Context.Get<IOlmInstrumentService>();
                if (olmInstrumentService == null)
                {
                    return false;
                }

                return !string.IsNullOrEmpty(olmInstrumentService.InstrumentSlot);
            }
        }

        private string GetSlotNumber()
        {
            // Convert.ToInt32 throws a FormatException when the slot string is not an integer; the
            // result is formatted with the invariant culture. On MXP the slot string is returned
            // unchanged.
            string slotNumber = Context.Get<IOlmInstrumentService>().InstrumentSlot;

            if (!string.IsNullOrEmpty(slotNumber) && Context.Get<IPlatformService>().Platform.Model != PlatformModel.MXP)
            {
                // nMxP interleaving algorithm - add 1 to slot position
                slotNumber = (Convert.ToInt32(slotNumber) + 1).ToString(CultureInfo.InvariantCulture);
            }

            return slotNumber;
        }

        #endregion

        #region Activation of parameters used by UiFactory

        /// <summary>
        /// These three flags are only stored here; this service never reads them.
        /// </summary>
        public bool IsLaunchFiberIndicatorActivated { get; set; }

        public bool IsLoopFiberIndicatorActivated { get; set; }

        public bool IsReceiveFiberIndicatorActivated { get; set; }

        public bool IsLoopFiberChecked
        {
            get
            {
                // Returns false when no option service is registered or iLOOP is off, whatever the
                // loop fiber's enabled flag says.
                IOlmOptionService optionService = Context.Get<IOlmOptionService>();
                if (optionService == null || !optionService.iLOOPActivated)
                {
                    return false;
                }

                return TestParameters.SelectedLoopTestFiber.FiberEnabled;
            }
        }

        public bool IsBidirLoopFiberChecked
        {
            get
            {
                if (!IsBidirLoopFiberAllowed)
                {
                    return false;
                }

                // Uses the parameters' own IsLoopFiberChecked, not this service's property of the
                // same name, combined with the bidirectional loopback flag.
                return TestParameters.BidirLoopback && TestParameters.IsLoopFiberChecked;
            }
        }

        public bool IsBidirLoopFiberAllowed
        {
            get
            {
                // Requires iLOOP and a single-mode port; the MM port never allows bidirectional
                // loopback. The option service is used without a null check.
                return Context.Get<IOlmOptionService>().iLOOPActivated &&
                       (TestParameters.Port == Port.SM ||
                        TestParameters.Port == Port.SMLive ||
                        TestParameters.Port == Port.SMPlusSMLive);
            }
        }

        public bool IsUseMpoSwitchChecked
        {
            get
            {
                if (!IsUseMpoSwitchAllowed)
                {
                    return false;
                }

                // A stored UseMpoSwitch value is ignored whenever the switch is not allowed, and
                // every preparation method goes through this property rather than the raw flag.
                return TestParameters.UseMpoSwitch;
            }
        }

        public virtual bool IsUseMpoSwitchAllowed
        {
            get
            {
                // Allowed only with iPRO, on the SM or SMLive port (SMPlusSMLive is excluded),
                // when the instrument reports no channel in use, and on a platform whose model
                // name does not start with "LTB-8". Subclasses may override this property.
                if (Context.Get<IOlmOptionService>().iPROActivated)
                {
                    if ((TestParameters.Port == Port.SM || TestParameters.Port == Port.SMLive))
                    {
                        if (!Context.Get<IInstrumentService>().IsChannelUsed)
                        {
                            return !Context.Get<IPlatformService>().Platform.ModelName.StartsWith("LTB-8");
                        }
                    }    
                }
 
                return false;
            }
        }

        public bool IsWavelengthSelectionCompatibleWithMeasurementType(string measurementType)
        {
            // An empty measurement type or no current wavelength selection is treated as
            // compatible.
            if (string.IsNullOrEmpty(measurementType) || currentWavelengthSelection == null)
            {
                return true;
            }

            IOlmInstrumentService instrumentService = Context.Get<IOlmInstrumentService>();
            // A DWDM OTDR module accepts any selection. Otherwise the selection is compatible when
            // any selection set matching the measurement type contains it in its dark, live,
            // dark-plus-live or MM dark lists.
            if (instrumentService.OlmInstrument.Instrument7000.OtdrModuleManifest.IsDwdm)
            {
                return true;
            }
            foreach (MeasurementTypeSelection measurementTypeSelection in instrumentService.MeasurementTypeSelections)
            {
                if (measurementTypeSelection.IsMeasurementType(measurementType))
                {
                    if (measurementTypeSelection.DarkPortWavelengthSelections.ContainsSelection(currentWavelengthSelection) ||
                        measurementTypeSelection.LivePortWavelengthSelections.ContainsSelection(currentWavelengthSelection) ||
                        measurementTypeSelection.DarkPlusLivePortWavelengthSelections.ContainsSelection(currentWavelengthSelection) ||
                        measurementTypeSelection.MmDarkPortWavelengthSelections.ContainsSelection(currentWavelengthSelection))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool ValidateTestFiber(double length, TestFiberType type)
        {
            // NaN is rejected explicitly, since a comparison with NaN is always false.
            if (double.IsNaN(length))
            {
                return false;
            }

            // Both bounds are inclusive. For an unknown type the minimum is Double.MaxValue and
            // the maximum Double.MinValue, so every length fails.
            return (length >= GetLengthMinimumValue(type) && length <= GetLengthMaximumValue(type));
        }

        /// <summary>
        /// Limits come from the configuration service's default values on each call.
        /// </summary>
        public double GetLengthMaximumValue(TestFiberType type)
        {
            switch (type)
            {
                case TestFiberType.Launch:
                    return Context.Get<IOlmTestConfigurationService>().DefaultValues.MaximumLaunchFiberLength;
                case TestFiberType.Loop:
                    return Context.Get<IOlmTestConfigurationService>().DefaultValues.MaximumLoopFiberLength;
                case TestFiberType.Receive:
                    return Context.Get<IOlmTestConfigurationService>().DefaultValues.MaximumReceiveFiberLength;
                default:
                    return Double.MinValue;
            }
        }

        public double GetLengthMinimumValue(TestFiberType type)
        {
            switch (type)
            {
                case TestFiberType.Launch:
                    return Context.Get<IOlmTestConfigurationService>().DefaultValues.MinimumLaunchFiberLength;
                case TestFiberType.Loop:
                    return Context.Get<IOlmTestConfigurationService>().DefaultValues.MinimumLoopFiberLength;
                case TestFiberType.Receive:
                    return Context.Get<IOlmTestConfigurationService>().DefaultValues.MinimumReceiveFiberLength;
                default:
                    return Double.MaxValue;
            }
        }

        #endregion

        /// <summary>
        /// Enabling or disabling the loop fiber changes IsLoopback, so the title is recomputed.
        /// </summary>
        private void SelectedLoopTestFiberOnFiberEnabledChanged(object sender, EventArgs e)
        {
            UpdateTitleText();
        }

        /// <summary>
        /// The bidirectional loopback flag feeds IsLoopbackBidir, so the title is recomputed.
        /// </summary>
        private void testParams_BidirLoopbackChanged(object sender, EventArgs e)
        {
            UpdateTitleText();
        }

        public bool IsLaunchCalibrated
        {
            get
            {
                // Any calibration method other than NoCalibration counts for the launch fiber,
                // while the loop and receive checks below accept only Standard, so a MultiFibers
                // launch calibration counts but a MultiFibers loop or receive calibration does
                // not.
                return TestParameters.OlmCalibration != null
                       && TestParameters.OlmCalibration.LaunchFiberCalibration != null
                       && TestParameters.OlmCalibration.LaunchFiberCalibration.Calibrated
                       && TestParameters.OlmCalibration.LaunchFiberCalibration.TestFiber.CalibrationMethod != TestFiberCalibrationMethod.NoCalibration;
            }
        }

        public bool IsLoopCalibrated
        {
            get
            {
                return TestParameters.OlmCalibration != null
                       && TestParameters.OlmCalibration.LoopFiberCalibration != null
                       && TestParameters.OlmCalibration.LoopFiberCalibration.Calibrated
                       && TestParameters.OlmCalibration.LoopFiberCalibration.TestFiber.CalibrationMethod == TestFiberCalibrationMethod.Standard;
            }
        }

        public bool IsReceiveCalibrated
        {
            get
            {
                return TestParameters.OlmCalibration != null
                       && TestParameters.OlmCalibration.ReceiveFiberCalibration != null
                       && TestParameters.OlmCalibration.ReceiveFiberCalibration.Calibrated
                       && TestParameters.OlmCalibration.ReceiveFiberCalibration.TestFiber.CalibrationMethod == TestFiberCalibrationMethod.Standard;
            }
        }

        public void ResetFiberCalibratedState()
        {
            // Afterwards all three calibrated checks return false and the MPO acquisition path
            // adds no calibrated fibers; TestParameters does not create a new calibration because
            // testParams already exists.
            TestParameters.OlmCalibration = null;
        }

        public IEnumerable<OlmMessage> MpoParametersValidForAcquisition
        {
            get
            {
                // Reading this property refreshes the validation first, so each read reports
                // reasons for the current multi-fiber parameters.
                TestParameters.RefreshValidationOnMultiFiberProcessingParameters();

                return TestParameters.IncompatibleParametersReason;
            }
        }
    }
}
