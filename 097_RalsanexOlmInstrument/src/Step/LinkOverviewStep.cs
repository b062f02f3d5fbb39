/*
 * Builds a link overview at one wavelength from a chain of OTDR acquisitions. A quick acquisition
 * sets the end-of-signal time. Connection-validation and near-end Fresnel acquisitions come next,
 * then a second acquisition sized from the quick trace, RBS bridging acquisitions and a Fresnel
 * acquisition. Each acquisition runs through AcquireAcqSpecAndTailing and leaves its result in
 * measureAcqData, and most results are added to linkOvrvwAcqDatas. The order matters because
 * DoConnectionValidationAcqs reads that collection while it holds only the quick trace, and
 * DoRbsBridgeAcquisition reads the acqSpecs field as regenerated for the second acquisition. The
 * data then goes to the measure, end-of-link analysis runs under MeasureLock, and the chain
 * continues with BasicP2PLinkElementsStep.
 */
namespace Ralsanex.Olm.Instrument.Step
{
    using System;
    using System.Linq;
    using Ralsanex.Olm.SignalProcessing;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Instrument;
    using Ralsanex.Otdr.Instrument.Eeprom;
    using Ralsanex.Otdr.SignalProcessing;



    /// <summary>
    /// Acquire Link overview at wavelength
    /// </summary>
    internal class LinkOverviewStep : StepBase
    {
        /// <summary>
        /// Wavelength to process link overview
        /// </summary>
        private double wavelength;

        /// <summary>
        /// AcqSpecs used for this wavelength
        /// </summary>
        private AcquisitionSpecCollection acqSpecs;

        /// <summary>
        /// Store local datas
        /// </summary>
        private AcquisitionDataCollection linkOvrvwAcqDatas;

        /// <summary>
        /// Initializes a new instance of the LinkOverviewStep class.
        /// </summary>
        /// <param name="wavelength">Wavelength to be processed</param>
        internal LinkOverviewStep(double wavelength) : base()
        {
            this.wavelength = wavelength;
        }

        /// <summary>
        /// Execute link overview step
        /// </summary>
        /// <returns>Next step that must be executed (BasicP2PLinkElementsStep)</returns>
        internal override StepBase Execute()
        {
            // Set when any expected link element is an external fiber. In that case the quick
            // acquisition uses a fixed 1e-5 pulse instead of the pulsor's longest pulse.
            bool isExpectedLEExt = false;
            foreach (LinkElement le in acquisitionContext.Measure.ExpectedLinkElements)
            {
                if (le.Type == Ralsanex.Olm.LinkElementType.ExternalFiber)
                {
                    isExpectedLEExt = true;
                    break;
                }
            }

            
            // A new collection on each Execute, so traces from an earlier run of this instance are
            // not reused by the helper methods.
            this.linkOvrvwAcqDatas = new AcquisitionDataCollection();

            // First we need to ensure that OTDR is at wavelength
            acquisitionContext.PrepareWavelength(wavelength);

            // Ensure first acquisition is done in rdb with 1.0 normalization gain
            acquisitionContext.DefaultNormalizationGainAppliedForStitch = 1;

            // First time-based acq to check that noise will be acceptable and event concentration
            var settingsQuery = new AcquisitionSettingsQuery();
            // The wavelength is read from the current OTDR parameters after PrepareWavelength has
            // set the instrument up.
            settingsQuery.Wavelength = CurrentOtdrParameters.Wavelength;
            settingsQuery.AcquisitionTime =
                                TimeSpan.FromMilliseconds(350);
            settingsQuery.MinSamplesPerPulse = 4;
            settingsQuery.MaxSamplesPerPulse = 16;
            settingsQuery.MinTauPerPulse = 2;
            settingsQuery.MinSamplesPerTau = 0.1;
            settingsQuery.NumberOfSamplesLimit = 6000;
            // The repetition period and range values in this method are times, in the same units
            // that ConvertDistanceToTimeOfFlight returns.
            settingsQuery.RepetitionPeriod = 0.003;
            settingsQuery.Mode = AcquisitionSettingsQueryMode.LinkEvents;
            if (isExpectedLEExt)
            {
                settingsQuery.Pulse = 1e-5;
            }
            else
            {
                // Without an expected external fiber, the pulse is the longest one the EEPROM
                // calibration lists for this wavelength.
                Pulsor pulsor = acquisitionContext.EepromCalibration.FindPulsor(CurrentOtdrParameters.Wavelength);
                settingsQuery.Pulse = pulsor.Laser.Pulses.LongestPulse.Width;
            }

            

            // Assigned to the field and replaced at the second generation below.
            // DoRbsBridgeAcquisition uses the later collection.
            this.acqSpecs = Otdr.GenerateAcquisitionSpecs(settingsQuery);

            // The second bound is 0.5 under the collection's highest RMS-noise link loss. For
            // example, a maximum of 30 gives 29.5.
            AcquisitionSpecCollection filterAcqSpecs = acqSpecs.FilterAcqSpecLinkLoss(
               double.PositiveInfinity,
               acqSpecs.MaxRmsNoiseLinkLoss - 0.5);

            filterAcqSpecs = filterAcqSpecs.FilterByRange(0.0025);

            // Unlike the bridging and Fresnel selections, this result is used without an empty or
            // null check.
            AcquisitionSpec bestAcqSpec = filterAcqSpecs.FindBestResolutionSpec(15);
            
            // The quick acquisition runs without analysis or UI updates. Both are turned on before
            // the second acquisition.
            analyseAndUpdateUI = false;
           
            AcquireAcqSpecAndTailing(bestAcqSpec);
   
            currentTraceAttributes = new string[] { OlmMeasurement.TraceLinkOverviewAttribute, OlmMeasurement.TraceEarlyAnalysisAttribute };
            
            // This quick trace is the only entry in linkOvrvwAcqDatas when
            // DoConnectionValidationAcqs reads the collection.
            linkOvrvwAcqDatas.Add(measureAcqData);
            
            AcquisitionData drQuickAcqData = measureAcqData;

            // Converts the sample index where the signal ends into trace time. The context keeps
            // it to size the next repetition period.
            var linkOverviewEndOfSignal = AcquisitionDataTools.FindEndOfSignalIndex(drQuickAcqData) * drQuickAcqData.DeltaT;
            acquisitionContext.LinkOverviewEndOfSignal = linkOverviewEndOfSignal;
           
            
            // Runs between the quick and the second acquisition. The returned spec's averaging
            // time is already reduced by the time these acquisitions spent.
            acquisitionContext.InternalFiberAcqSpec = DoConnectionValidationAcqs();

            // Acquire second time-based acq for P2P and spliced network
            analyseAndUpdateUI = true;
            analyseConnectivity = true;

            // Gives a 20% margin past the quick trace's end of signal, with a floor of 6e-5. An
            // end of 1e-4 gives 1.2e-4, and 2e-5 gives 6e-5.
            settingsQuery.RepetitionPeriod = Math.Max(
                6e-5,
                acquisitionContext.LinkOverviewEndOfSignal * 1.2);
            settingsQuery.AcquisitionTime =
                                TimeSpan.FromMilliseconds(250);
            settingsQuery.Mode = AcquisitionSettingsQueryMode.LinkEvents;

            this.acqSpecs = Otdr.GenerateAcquisitionSpecs(settingsQuery);
            
            // Despite the name, this value is used as an attenuation level: minus 5, that is 10,
            // in the next call, and as a link-loss bound in the filter below.
            double linkDistanceRequirementM = 15;
            
            // Trace time at which the quick trace reaches the attenuation level of 10, floored at
            // 5e-5. It sets the minimum range the second acquisition must cover.
            double totalTwoWayAttDb = AcquisitionDataTools.FindAttenuationOfSignalIndex(drQuickAcqData, linkDistanceRequirementM - 5) * drQuickAcqData.DeltaT;
            totalTwoWayAttDb = Math.Max(totalTwoWayAttDb, 5e-5);

            // Filter on maximum link loss
            filterAcqSpecs = acqSpecs.FilterAcqSpecLinkLoss(
                -2,
                linkDistanceRequirementM);

            // Filter on minimum range for seeing what we expect
            filterAcqSpecs = filterAcqSpecs.FilterByRange(totalTwoWayAttDb);

            // Select among remaining Rdb acqspecs the one with best "degree of evenness" given an affected zone
            AcquisitionSpec rdbAcqSpec = filterAcqSpecs.FindBestResolutionSpec(10);
            // Range is this time plus 5%, capped by memory. For example, 1e-4 becomes 1.05e-4
            // unless RangeMemoryLimit is lower.
            rdbAcqSpec.PipelineSettings.Range = Math.Min(rdbAcqSpec.RangeMemoryLimit, totalTwoWayAttDb * 1.05);

            AcquireAcqSpecAndTailing(rdbAcqSpec);
            currentTraceAttributes = new string[]
            {
                OlmMeasurement.TraceLinkOverviewAttribute,
                OlmMeasurement.TraceEarlyAnalysisAttribute
            };

            linkOvrvwAcqDatas.Add(measureAcqData);

            // Kept so the Fresnel range below is measured on this trace, not on the bridging
            // traces that overwrite measureAcqData next.
            AcquisitionData rdbAcqData = measureAcqData;

            // RBS Bridging Acqs
            DoRbsBridgeAcquisition(drQuickAcqData, bestAcqSpec, rdbAcqSpec);

            // Fresnel acquisition
            double fresnelRange = AcquisitionDataTools.FindPowerThresholdSampleIndex(rdbAcqData, rdbAcqSpec.FresnelSaturationLevel / 50) * rdbAcqData.DeltaT;
            // Time at which the second trace's power crosses one fiftieth of the spec's Fresnel
            // saturation level, floored at 2.5e-5.
            fresnelRange = Math.Max(fresnelRange, 2.5e-5);
            // Reflectance bounds are 5 under the highest saturation reflectance available and 18
            // under the second acquisition's saturation reflectance, with a 125 ms time limit.
            filterAcqSpecs = acqSpecs.FilterAcqSpecReflectance(
                acqSpecs.HighestSaturationReflectance - 5,
                rdbAcqSpec.SaturationReflectance - 18,
                TimeSpan.FromMilliseconds(125));
            filterAcqSpecs = filterAcqSpecs.FilterByRange(fresnelRange);

            // Here an empty filter result throws. The earlier selections in this method have no
            // such check.
            if (filterAcqSpecs.Count == 0)
            {
                throw new ArgumentException("No spec meet filters requirements in Link Overview Fresnel Acquisition");
            }

            AcquisitionSpec fresnelAcqSpec = filterAcqSpecs.FindBestResolutionSpec(20);
            fresnelAcqSpec.PipelineSettings.Range = Math.Min(fresnelAcqSpec.RangeMemoryLimit, fresnelRange * 1.05);

            AcquireAcqSpecAndTailing(fresnelAcqSpec);
            currentTraceAttributes = new string[]
            {
                OlmMeasurement.TraceLinkOverviewAttribute,
                OlmMeasurement.TraceEarlyAnalysisAttribute
            };

            linkOvrvwAcqDatas.Add(measureAcqData);

            // Adds the acquisitions to the measure before the end-of-link search reads
            // SinglePulseTraces.
            AddAcquiredDataToMeasure();
            

            // Find End of Signal & Event Of Linkoverview
            lock (MeasureLock)
            {
                // The finder writes into the shared measure, so it runs and the update is notified
                // while MeasureLock is held.
                var endOfLinkFinder = new EndOfLinkFinder { OlmMeasurement = Measure };
                endOfLinkFinder.CurrentWavelength = CurrentOtdrParameters.Wavelength;
                endOfLinkFinder.FindOverviewEndOfLink(acquisitionContext.SinglePulseTraces);
                acquisitionContext.TotalLinkLoss = endOfLinkFinder.TotalLinkLoss;
                NotifyMeasureUpdated();
            }

            // The next step is always BasicP2PLinkElementsStep, whatever the traces showed.
            return new BasicP2PLinkElementsStep();
        }

        /// <summary>
        /// Chooses an acquisition spec able to measure the internal fiber event, acquires with a
        /// shortened averaging time, and marks the event's position in that data. It then runs the
        /// near-end Fresnel acquisitions. It returns the chosen spec with its averaging time
        /// reduced by the time the shortened acquisition used. It throws LiveFiberDetectedException
        /// when no spec fits.
        /// </summary>
        private AcquisitionSpec DoConnectionValidationAcqs()
        {
            const double fractionOfLinkLossMinChildFiber = 0.37d;

            // Averaging budget is 37% of TimeMinLinkLoss. For example, 60 s gives 22.2 s.
            TimeSpan PipelineTime =
                TimeSpan.FromSeconds(fractionOfLinkLossMinChildFiber*acquisitionContext.TimeMinLinkLoss.TotalSeconds);

            // The floor is the larger of 6 s and 20% of TimeMinLinkLoss. For example, 60 s gives
            // 12 s, and 20 s gives 6 s.
            TimeSpan MinAveragingTimeForInternalFiber = TimeSpan.FromSeconds(Math.Max(
                6,
                0.2*acquisitionContext.TimeMinLinkLoss.TotalSeconds));

            // Extrapolated from the quick trace alone, since it is the only entry in
            // linkOvrvwAcqDatas at this point.
            double maxAttenuationSignalIntBplAcq =
                AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(
                    acquisitionContext.InternalFiberRmsLinkLossTarget +
                    10,
                    linkOvrvwAcqDatas);

            // Set up Acq call for first internal fiber peak measurement with max resolution
            //  - AcquisitionTime: fraction of minimum averaging time dictated by link loss
            //  - Pulse: no requirement, shortest interal fiber event allows
            //  - RepetitionPeriod: just to be sure that the internal fiber is fully seen in the acquisition
            var settingsQuery = new AcquisitionSettingsQuery();
            settingsQuery.Wavelength = CurrentOtdrParameters.Wavelength;
            settingsQuery.AcquisitionTime = PipelineTime;
            settingsQuery.MinSamplesPerPulse = 6;
            settingsQuery.MaxSamplesPerPulse = 40;
            settingsQuery.MinTauPerPulse = 3.5;
            settingsQuery.MinSamplesPerTau = 2;
            settingsQuery.NumberOfSamplesLimit = 200000;
            // Adds the larger of 5e-6 and 5% to the extrapolated time, with a floor of 5e-5. For
            // example, 2e-4 gives 2.1e-4.
            settingsQuery.RepetitionPeriod = Math.Max(5e-5,
                maxAttenuationSignalIntBplAcq + Math.Max(5e-6, 0.05 * maxAttenuationSignalIntBplAcq));
            settingsQuery.Mode = AcquisitionSettingsQueryMode.LinkEvents;

            AcquisitionSpecCollection acqSpecs = Otdr.GenerateAcquisitionSpecs(settingsQuery);

            Calibration calibration = acquisitionContext.EepromCalibration;
            // Position and reflectance of the first internal event for G652 fiber at this
            // wavelength come from the EEPROM calibration.
            var internalFiberEvent = calibration.GetFirstInternalEvent(CurrentOtdrParameters.Wavelength, Kernos.Optical.FiberCode.G652);

            // Deadzone filter built from the event's reflectance and the negated event position
            // and 5, both converted to time of flight.
            AcquisitionSpecCollection filterAcqSpecs = acqSpecs
                .FilterByDeadzone(internalFiberEvent.Reflectance,
                                  0,
                                  PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(-internalFiberEvent.Position),
                                  PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(5));

            if (filterAcqSpecs.Count == 0)
            {
                throw new LiveFiberDetectedException(
                    null,
                    new ArgumentException("No acquisition parameters can measure internal fiber. Check OTDR configuration."));
            }

            AcquisitionSpec internalFiberAcqSpec = new AcquisitionSpec();

            // Reduce dynamic range requirement until acquisition parameters can be filled with remaining measure dynamic range
            AcquisitionSpecCollection filterAcqSpecs2 = new AcquisitionSpecCollection();
            // The starting dynamic-range requirement, replaced just below according to what the
            // shortest pulse can reach.
            double minMaxRmsNoiseFloorLinkLossFromNominal = acquisitionContext.InternalFiberRmsLinkLossTarget;
            {
                // Works on a clone, so setting the pulse here does not change settingsQuery, which
                // is passed on to DoNearEndFresnels.
                AcquisitionSettingsQuery shortestPulseQuery = (AcquisitionSettingsQuery)settingsQuery.Clone();
                shortestPulseQuery.Pulse = 3e-8;
                shortestPulseQuery.Mode = AcquisitionSettingsQueryMode.LinkEvents;
                AcquisitionSpecCollection specsWithShortestPulse = Otdr.GenerateAcquisitionSpecs(shortestPulseQuery);

                var maxRmsNoiseLinkLossFromDynamicRange = specsWithShortestPulse.MaxRmsNoiseLinkLoss;
                // If the shortest pulse exceeds 10, the requirement becomes the lower of the
                // target and that value, minus 0.01. Otherwise it is 10. For example, a target of
                // 25 and a shortest-pulse maximum of 22 give 21.99, and a maximum of 8 gives 10.
                var expectedNoiseFloor = 10d;
                // If the lowest acquisition spec rms noise link loss is above the expected noise floor from that acq spec
                // we can also consider it for use
                if (maxRmsNoiseLinkLossFromDynamicRange > expectedNoiseFloor)
                {
                    minMaxRmsNoiseFloorLinkLossFromNominal =
                       Math.Min(
                           minMaxRmsNoiseFloorLinkLossFromNominal,
                           maxRmsNoiseLinkLossFromDynamicRange)
                       - 0.01;
                }
                else
                {
                    minMaxRmsNoiseFloorLinkLossFromNominal = expectedNoiseFloor;
                }
            }

            // Lowers the requirement by 0.5 until a spec passes or it falls below 7. Starting at
            // 10, it tries 10, 9.5 and so on down to 7, which is seven attempts.
            do
            {
                filterAcqSpecs2 = filterAcqSpecs
                    .FilterAcqSpecLinkLoss(
                    -2,
                    minMaxRmsNoiseFloorLinkLossFromNominal,
                    PipelineTime);

                if (filterAcqSpecs2.Count > 0)
                {
                    break;
                }
                else
                {
                    // Try easing dynamic range requirements
                    minMaxRmsNoiseFloorLinkLossFromNominal -= 0.5;
                }

            } while (minMaxRmsNoiseFloorLinkLossFromNominal >= 7);

            // Reached when every requirement down to 7 left no spec.
            if (filterAcqSpecs2.Count == 0)
            {
                throw new LiveFiberDetectedException(
                    null,
                    new ArgumentException("No acquisition parameters can measure internal fiber. Check OTDR configuration."));
            }

            internalFiberAcqSpec = filterAcqSpecs2.FindBestResolutionSpec(15, minMaxRmsNoiseFloorLinkLossFromNominal);

            // A spec shorter than MinAveragingTimeForInternalFiber is stretched to it.
            if (internalFiberAcqSpec.PipelineSettings.AcquisitionTime < MinAveragingTimeForInternalFiber)
            {
                internalFiberAcqSpec = internalFiberAcqSpec.AdjustedTimeSpec(MinAveragingTimeForInternalFiber);
            }

            // Store the total averaging time in case we adjust it later
            TimeSpan effectiveAverageTime = internalFiberAcqSpec.PipelineSettings.AcquisitionTime;

            // Range is the time at which the traces reach the spec's noise floor plus 1, plus 10
            // pulses. When no trace qualifies, the helper returns infinity, which the cap by
            // RangeMemoryLimit below turns into the memory limit.
            double acqRangeSignalIntBplAcq =
                MeasureSignalAttenuationTofFromEnd(
                    internalFiberAcqSpec.RmsNoiseFloorLinkLoss + 1,
                    linkOvrvwAcqDatas)
                + 10
                * internalFiberAcqSpec.PipelineSettings.Pulse;

            // Make sure estimated range does not get impossibly low
            acqRangeSignalIntBplAcq = Math.Max(
                acqRangeSignalIntBplAcq,
                20 * internalFiberAcqSpec.PipelineSettings.Pulse);

            // Make sure to measure at least enough to cover one deadzone of the internal fiber event
            const double EventDeadzoneSec = 1e-5;
            // After the 20-pulse floor, the range is also kept at least one 1e-5 event deadzone
            // long.
            acqRangeSignalIntBplAcq = Math.Max(acqRangeSignalIntBplAcq, EventDeadzoneSec);

            internalFiberAcqSpec.PipelineSettings.Range = Math.Min(internalFiberAcqSpec.RangeMemoryLimit, acqRangeSignalIntBplAcq);


            // Use a shorter averaging time, reduced by the square of the averaging factor
            double averagingFactorForHigherResolutionDynamicRangeIteration = Math.Pow(10.0,0.4);
            // The factor 10^0.4 squared is about 6.31, so 12 s of averaging becomes about 1.9 s.
            AcquisitionSpec newSpecForHigherResolutionDynamicRnage = internalFiberAcqSpec
                .AdjustedTimeSpec(TimeSpan.FromSeconds(effectiveAverageTime.TotalSeconds / (averagingFactorForHigherResolutionDynamicRangeIteration * averagingFactorForHigherResolutionDynamicRangeIteration)));

            // Acquire, if no live fiber is detected acquisition shot with settings required to measure internal fiber will be usable
            AcquireAcqSpecAndTailing(newSpecForHigherResolutionDynamicRnage);
            // Kept before DoNearEndFresnels overwrites measureAcqData.
            AcquisitionData connectionValidationAcqData = measureAcqData;

            // Find internal fiber event index and remember it for future calculations
            int eventIndex = (int)Math.Floor(PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(internalFiberEvent.Position) / connectionValidationAcqData.DeltaT);
            connectionValidationAcqData.PulseSamplingDelay = eventIndex * connectionValidationAcqData.DeltaT;
            // And make new range start at the internal fiber event
            connectionValidationAcqData.RangeStart += connectionValidationAcqData.PulseSamplingDelay;

            // Now perform an array of Acqs on injection to find the first fresnels
            currentTraceAttributes = new string[]
            {
                OlmMeasurement.TraceConnectionValidationAttribute,
                OlmMeasurement.TraceEarlyAnalysisAttribute,
                OlmMeasurement.TraceFinalAnalysisAttribute,
                "Goal=\"InjectionAndInternalFiber\""
            };

            DoNearEndFresnels(connectionValidationAcqData, settingsQuery);

            // Returns what remains of the budget. For example, 12 s minus 1.9 s leaves about 10.1
            // s.
            internalFiberAcqSpec = internalFiberAcqSpec.AdjustedTimeSpec(
                effectiveAverageTime - newSpecForHigherResolutionDynamicRnage.PipelineSettings.AcquisitionTime);

            return internalFiberAcqSpec;
        }

        /// <summary>
        /// Acquires near-end Fresnels with the shortest pulse. While the last saturated Fresnel
        /// point lies beyond index 1, it reacquires with a spec whose saturation reflectance is at
        /// least 10 lower. It stops early once the chosen level is within 1 of the highest
        /// saturation reflectance in the collection.
        /// </summary>
        private void DoNearEndFresnels(
            AcquisitionData fiberAcqData,
            AcquisitionSettingsQuery origSettingsQuery)
        {
            // Calculate repetition period of an acquisition shot to get the acquired pulse out of the OLM
            double fiberAllowedAffectedZone = fiberAcqData.RepetitionPeriod - fiberAcqData.TimeToOutputConnector;
            // The repetition period is the fiber acquisition's period minus the time to the output
            // connector, minus the offset samples per phase times decimation times the base clock
            // period.
            fiberAllowedAffectedZone -= (fiberAcqData.SummedOffsetSamples.Length / fiberAcqData.NumberOfPhases)
                *fiberAcqData.NumberOfAddedSamplesDecimation
                *fiberAcqData.BaseClockPeriod;

            // First Acq for near end fresnels with the shortest pulse
            AcquisitionSettingsQuery settingsQuery = (AcquisitionSettingsQuery)origSettingsQuery.Clone();
            

            // 300 ms is only used to generate specs. The chosen spec is adjusted to 600 ms below.
            settingsQuery.AcquisitionTime = TimeSpan.FromMilliseconds(300);
            settingsQuery.Mode = AcquisitionSettingsQueryMode.LinkEvents;
            settingsQuery.RepetitionPeriod = fiberAllowedAffectedZone;

            Pulsor pulsor = acquisitionContext.EepromCalibration.FindPulsor(CurrentOtdrParameters.Wavelength);

            settingsQuery.Pulse = pulsor.Laser.Pulses.ShortestPulse.Width;
            var firstAcqspecs = this.Otdr.GenerateAcquisitionSpecs(settingsQuery);


            // Despite the name, this holds the highest RMS-noise link loss. The filter bound is
            // set 0.1 under it.
            var maxReflectanceFirstAcqSpec = firstAcqspecs.MaxRmsNoiseLinkLoss;
            var filterFirstAcqSpecs = firstAcqspecs.FilterAcqSpecLinkLoss(
                100,
                maxReflectanceFirstAcqSpec - 0.1);


            AcquisitionSpec firstFresnelAcqSpec = filterFirstAcqSpecs.FindBestResolutionSpec(10);
            
            // Ensure enough dynamic to see fresnels before the end of signal
            int lastFresnelPointIndex = AcquisitionDataTools.FindAttenuationOfSignalIndex(fiberAcqData, firstFresnelAcqSpec.RmsNoiseFloorLinkLoss - 2);
            double firstFresnelSpecEos = fiberAcqData.ConvertSampleIndexToTraceTime(lastFresnelPointIndex);
            firstFresnelSpecEos += 5*fiberAcqData.NominalPulseWidth;
            firstFresnelSpecEos = Math.Max(1e-6, firstFresnelSpecEos);
            
            // Sets 600 ms of averaging and the repetition period computed above.
            firstFresnelAcqSpec = firstFresnelAcqSpec.AdjustedTimeAndRepetitionPeriodSpec(TimeSpan.FromMilliseconds(600), fiberAllowedAffectedZone);
            firstFresnelAcqSpec.PipelineSettings.Range = Math.Min(firstFresnelSpecEos, firstFresnelAcqSpec.RangeMemoryLimit);
            AcquireAcqSpecAndTailing(firstFresnelAcqSpec);
            // The loop below runs while this index is greater than 1.
            int lastSatsxFresnelPoint = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);

            currentTraceAttributes = new string[]
            {
                OlmMeasurement.TraceConnectionValidationAttribute,
                OlmMeasurement.TraceEarlyAnalysisAttribute,
                OlmMeasurement.TraceFinalAnalysisAttribute,
                "Goal=\"HighGainFresnelsDemerge\""
            };

            // The same collection generated with the shortest pulse is searched on every pass.
            var secondAcqSpecs = firstAcqspecs;

            double attenuationThreshold = secondAcqSpecs.HighestSaturationReflectance;
            while (lastSatsxFresnelPoint > 1)
            {
                // Each pass first keeps specs saturating at least 10 under the previous spec, then
                // narrows to those within 0.1 of the highest remaining level.
                var nextAcqSpec = secondAcqSpecs.FilterAcqSpecReflectance(-100, firstFresnelAcqSpec.SaturationReflectance - 10);
                var secondAcqSpecMaxReflectance = nextAcqSpec.HighestSaturationReflectance;
                
                nextAcqSpec = nextAcqSpec.FilterAcqSpecReflectance(
                    secondAcqSpecMaxReflectance - 0.1,
                    0);

                firstFresnelAcqSpec = nextAcqSpec.FindBestResolutionSpec(10);
                firstFresnelAcqSpec.PipelineSettings.Range = Math.Min(firstFresnelSpecEos, firstFresnelAcqSpec.RangeMemoryLimit);
                AcquireAcqSpecAndTailing(firstFresnelAcqSpec);

                lastSatsxFresnelPoint = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);
                
                 currentTraceAttributes = new string[]
                    {
                        OlmMeasurement.TraceConnectionValidationAttribute,
                        OlmMeasurement.TraceEarlyAnalysisAttribute,
                        OlmMeasurement.TraceFinalAnalysisAttribute,
                        "Goal=\"LowGainHiResFresnels\""
                    };
                
                // Stops when the chosen level is within 1 of the highest saturation reflectance of
                // the whole collection, even if saturation remains.
                if (Math.Abs(secondAcqSpecMaxReflectance - attenuationThreshold) < 1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Bridges the gap between the quick trace and the second acquisition in 6.5 steps. For
        /// example, a quick noise floor of 30 and a second-acquisition floor of 12 give thresholds
        /// 23.5 and then 17. The loop test 17 − 6.5 = 10.5 &lt; 12 stops after those two
        /// acquisitions. As a do-while, it always acquires at least once.
        /// </summary>
        private void DoRbsBridgeAcquisition(AcquisitionData drAcqData, AcquisitionSpec drAcqSpec, AcquisitionSpec injAcqSpec)
        {
            const double maxHorizontalDisplaceForBridging = 6.5;
            const double minMarginWithInjectionNoiseThreshold = 11;
            double acqNoiseTreshold = drAcqSpec.RmsNoiseFloorLinkLoss;

            do
            {
                acqNoiseTreshold -= maxHorizontalDisplaceForBridging;

                // The bound is the higher of the second acquisition's floor minus 11 and the
                // threshold minus 17.5. With the example numbers, this gives 6 on the first pass
                // and 1 on the second.
                double maxLinkLoss = Math.Max(
                injAcqSpec.RmsNoiseFloorLinkLoss - minMarginWithInjectionNoiseThreshold,
                acqNoiseTreshold - maxHorizontalDisplaceForBridging - minMarginWithInjectionNoiseThreshold);

                // Filter on DR-->InjectionNoise
                var filterAcqSpecs = acqSpecs.FilterAcqSpecLinkLoss(maxLinkLoss, acqNoiseTreshold);

                // Filter on OptyncNoise-->DR
                var drNoiseFloor = AcquisitionDataTools.FindAttenuationOfSignalIndex(drAcqData, Math.Min(acqNoiseTreshold + 5, drAcqSpec.RmsNoiseFloorLinkLoss - 3))*drAcqData.DeltaT;
                // Range comes from the quick trace's time at the lower of threshold plus 5 and its
                // noise floor minus 3.
                filterAcqSpecs = filterAcqSpecs.FilterByRange(drNoiseFloor);
                
                AcquisitionSpec bestAcqSpec = filterAcqSpecs.FindBestResolutionSpec(15.0);

                // Throws ArgumentNullException when no spec survives the filters.
                if (bestAcqSpec == null)
                {
                    throw new ArgumentNullException("acqSpec", "No acquisition Spec fit with RBS Bridge Acq requirements");
                }

                // Range covers that time plus 10 pulses, capped by memory.
                bestAcqSpec.PipelineSettings.Range = Math.Min(bestAcqSpec.RangeMemoryLimit, drNoiseFloor + 10 * bestAcqSpec.PipelineSettings.Pulse);
                AcquireAcqSpecAndTailing(bestAcqSpec);
                
                // Bridging traces join the collection, but DoConnectionValidationAcqs has already
                // run and does not see them.
                linkOvrvwAcqDatas.Add(measureAcqData);
                currentTraceAttributes = new string[]
                {
                    OlmMeasurement.TraceLinkOverviewAttribute,
                    OlmMeasurement.TraceEarlyAnalysisAttribute
                };
                

            } while (acqNoiseTreshold - maxHorizontalDisplaceForBridging >= injAcqSpec.RmsNoiseFloorLinkLoss);
        }
        /// <summary>
        /// Picks a trace through FindAcquisitionDataByDr at 4 above the target and returns the time
        /// at which it reaches the target. It returns positive infinity when no trace is found.
        /// </summary>
        private double MeasureSignalAttenuationTofFromEnd(double attenuationTarget, AcquisitionDataCollection acqDatasToInspect)
        {
            double result = double.PositiveInfinity;

            AcquisitionData acqData = acqDatasToInspect.FindAcquisitionDataByDr(attenuationTarget + 4); // 4dB over target to avoid crumbling trace
            if (acqData != null)
            {
                int fresnelIndex = AcquisitionDataTools.FindAttenuationOfSignalIndex(acqData, attenuationTarget);
                result = acqData.ConvertSampleIndexToTraceTime(fresnelIndex);
            }

            return result;
        }
    }
}
