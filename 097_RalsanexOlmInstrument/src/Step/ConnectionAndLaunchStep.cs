/*
 * Runs a chain of OTDR acquisitions at one wavelength and then hands the gathered traces to the
 * calibration analysis. Execute first takes a short, coarse trace to find where the signal ends.
 * It uses that end point and the first calibrated internal event to size a longer link-events
 * trace. DoNearEndFresnels then adds single-pulse acquisitions at the shortest pulse near the
 * connector, and a final low-noise trace follows. After each AcquireAcqSpecAndTailing call the
 * code reads measureAcqData as the trace just taken. The last work, run under MeasureLock, is the
 * calibration analysis and notification.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing;
using Eeprom = Ralsanex.Otdr.Instrument.Eeprom;
using FiberCode = Ralsanex.Kernos.Optical.FiberCode;

namespace Ralsanex.Olm.Instrument.Step
{
    using Instrument = Ralsanex.Otdr.Instrument;

    /// <summary>
    /// Acquires and analyses:
    /// (1) the single physical gaussian event at the launch fiber-connector interface.
    /// </summary>
    class ConnectionAndLaunchStep : StepBase
    {
        #region Members

        /// <summary>
        /// The wavelength at which the step is executed.
        /// </summary>
        double wavelength;

        #endregion Members

        #region Construction

        /// <summary>
        /// Constructs the step for a given wavelength.
        /// </summary>
        /// <param name="wavelength">The wavelength at which acquisitions are performed and analysed.</param>
        internal ConnectionAndLaunchStep(double wavelength)
        {
            this.wavelength = wavelength;
        }

        #endregion Construction

        #region Behavior

        /// <summary>
        /// Returns null in every case, so no further step is chained from this one. The caller gets
        /// its results only through the measure and the step collection.
        /// </summary>
        internal override StepBase Execute()
        {
            // The wavelength is prepared before any query is built. The stitch normalization gain
            // default is set to 1 for the acquisitions that follow.
            acquisitionContext.PrepareWavelength(wavelength);
            acquisitionContext.DefaultNormalizationGainAppliedForStitch = 1;
            Instrument.AcquisitionSpecCollection specs;

            // The first query is a quick probe: 300 ms, a 1.6 ms repetition period and at most
            // 6000 samples. Its only use is to locate the end of the signal and to feed
            // DoNearEndFresnels.
            Instrument.AcquisitionSettingsQuery acquisitionSettingsQuery = new Instrument.AcquisitionSettingsQuery();
            acquisitionSettingsQuery.Wavelength = CurrentOtdrParameters.Wavelength;
            acquisitionSettingsQuery.AcquisitionTime = TimeSpan.FromMilliseconds(300);
            acquisitionSettingsQuery.MinSamplesPerPulse = 5;
            acquisitionSettingsQuery.MaxSamplesPerPulse = 20;
            acquisitionSettingsQuery.MinTauPerPulse = 2;
            acquisitionSettingsQuery.MinSamplesPerTau = 1;
            acquisitionSettingsQuery.NumberOfSamplesLimit = 6000;
            acquisitionSettingsQuery.RepetitionPeriod = 0.0016;
            acquisitionSettingsQuery.Mode = Instrument.AcquisitionSettingsQueryMode.LinkEvents;

            specs = Otdr.GenerateAcquisitionSpecs(acquisitionSettingsQuery);
            // Narrows the candidates with the bounds 100 and 23, then picks the best-resolution
            // spec with the argument 12.
            specs = specs.FilterAcqSpecLinkLoss(100, 23);
            Instrument.AcquisitionSpec spec = specs.FindBestResolutionSpec(12);
            // The range is held to 1.5 ms or the spec's RangeLimit, whichever is smaller, so it
            // stays inside the 1.6 ms repetition period.
            spec.PipelineSettings.Range = Math.Min(0.0015, spec.RangeLimit);
            Otdr.AddPipelineAcquisition(spec.PipelineSettings);
            // Only the first result of the pipeline is used, so this code expects at least one
            // acquisition back.
            AcquisitionDataCollection collaboratorInjectionAcqDatas = Otdr.GetPipelineResults(true);
            AcquisitionData collaboratorInjectionAcqData = collaboratorInjectionAcqDatas[0];
            AddAcqDataToStepCollection(collaboratorInjectionAcqData);

            // Turns the end-of-signal sample index into a time. For example, index 4000 at a
            // DeltaT of 10 ns gives 40 µs.
            double endOfSignal = AcquisitionDataTools.FindEndOfSignalIndex(collaboratorInjectionAcqData) * collaboratorInjectionAcqData.DeltaT;

            acquisitionSettingsQuery.Wavelength = CurrentOtdrParameters.Wavelength;
            acquisitionSettingsQuery.AcquisitionTime = TimeSpan.FromSeconds(2);
            acquisitionSettingsQuery.MinSamplesPerPulse = 6;
            acquisitionSettingsQuery.MaxSamplesPerPulse = 40;
            acquisitionSettingsQuery.MinTauPerPulse = 3.5;
            acquisitionSettingsQuery.MinSamplesPerTau = 2;
            acquisitionSettingsQuery.NumberOfSamplesLimit = 60000;
            // The repetition period is 25% past the end of the signal, with a floor of 60 µs. An
            // end of 40 µs gives 50 µs, which is raised to 60 µs. An end of 100 µs gives 125 µs.
            acquisitionSettingsQuery.RepetitionPeriod = Math.Max(0.00006, endOfSignal * 1.25);
            acquisitionSettingsQuery.Mode = Instrument.AcquisitionSettingsQueryMode.LinkEvents;

            specs = Otdr.GenerateAcquisitionSpecs(acquisitionSettingsQuery);

            Eeprom.Calibration eepromCalibration = acquisitionContext.EepromCalibration;
            // The calibrated first internal event for G652 supplies the reflectance for dead-zone
            // filtering and the position used later to offset the trace.
            PhysicalEvent launchInternalEvent = eepromCalibration.GetFirstInternalEvent(CurrentOtdrParameters.Wavelength, FiberCode.G652);

            // The dead-zone bounds are time-of-flight values for the negated event position and
            // for a distance of 5.
            Instrument.AcquisitionSpecCollection specsSubset = specs.FilterByDeadzone(launchInternalEvent.Reflectance,
                0, PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(-launchInternalEvent.Position), PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(5));
            specsSubset = specsSubset.FilterAcqSpecLinkLoss(-2, 3);

            double lowDynamicRange = 11;
            double highestLowDynamicNoise = specsSubset.MaxRmsNoiseLinkLoss;
            double averageFactor = 1;

            // When the specs cannot reach the target of 11, the acquisition time is scaled up by a
            // gap-dependent factor. The factor is (10^(gap/5))², with a minimum of 4. A noise of 8
            // gives a gap of 3, so 10^0.6 ≈ 3.98, which squared is about 15.8, and 2 s becomes
            // about 31.7 s. A gap of 0.5 gives about 1.58, which is raised to 4, giving 8 s.
            if (lowDynamicRange > highestLowDynamicNoise)
            {
                // We need time to move away from the dead zone.
                averageFactor = Math.Pow(10, (lowDynamicRange - highestLowDynamicNoise) / 5);
                averageFactor *= averageFactor;
                averageFactor = Math.Max(4, averageFactor);
                specsSubset.ChangeRepetitionPeriodAndAcqTime(acquisitionSettingsQuery.RepetitionPeriod,
                    TimeSpan.FromSeconds(averageFactor * acquisitionSettingsQuery.AcquisitionTime.TotalSeconds));
                // The noise is read again because the longer acquisition time changes what each
                // spec can reach.
                highestLowDynamicNoise = specsSubset.MaxRmsNoiseLinkLoss;
            }

            // If even the longer averaging falls short of 11, the target drops to the best noise
            // that is reachable.
            lowDynamicRange = Math.Min(lowDynamicRange, highestLowDynamicNoise);

            // The 0.1 margin below the target is applied before the best-resolution spec is chosen
            // with the argument 12.
            specsSubset = specsSubset.FilterAcqSpecLinkLoss(100, lowDynamicRange - 0.1);

            spec = specsSubset.FindBestResolutionSpec(12);

            // The range follows the end of the signal, capped by RangeLimit and floored at 10 µs.
            // It is then capped by RangeMemoryLimit, and that last cap can still take it below 10
            // µs.
            double rangeTarget = Math.Min(endOfSignal, spec.RangeLimit);
            rangeTarget = Math.Max(rangeTarget, 10e-6);
            spec.PipelineSettings.Range = Math.Min(spec.RangeMemoryLimit, rangeTarget);

            // The flag is cleared before this step's acquisitions, and this method does not set it
            // back.
            analyseAndUpdateUI = false;
            AcquireAcqSpecAndTailing(spec);

            // The offset to the internal launch event is floored to a whole sample. A time of
            // flight of 1.005 µs at a DeltaT of 10 ns gives index 100, so the delay is 1.0 µs, and
            // RangeStart moves later by that amount.
            int launchEventIndex = (int) Math.Floor(PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(launchInternalEvent.Position) / measureAcqData.DeltaT);
            measureAcqData.PulseSamplingDelay = launchEventIndex * measureAcqData.DeltaT;
            measureAcqData.RangeStart += measureAcqData.PulseSamplingDelay;

            currentTraceAttributes = new string[] {
                OlmMeasurement.TraceConnectionValidationAttribute,
                OlmMeasurement.TraceFinalAnalysisAttribute,
                "Goal=\"InjectionAndInternalFiber\""
            };

            // The query passed here holds the second pass's settings, including the repetition
            // period derived from endOfSignal, and DoNearEndFresnels clones it.
            DoNearEndFresnels(collaboratorInjectionAcqData, acquisitionSettingsQuery);

            // The last pass uses the link-loss bounds -1 and 0 with a 250 ms acquisition. Its
            // repetition period is endOfSignal plus 100 µs, so an end of 40 µs gives 140 µs.
            specsSubset = specs.FilterAcqSpecLinkLoss(-1, 0);
            specsSubset.ChangeRepetitionPeriodAndAcqTime(endOfSignal + 100e-6, TimeSpan.FromMilliseconds(250));

            // The noise target is 18, or the best the subset can reach if that is lower.
            lowDynamicRange = Math.Min(18, specsSubset.MaxRmsNoiseLinkLoss);
            specsSubset = specsSubset.FilterAcqSpecLinkLoss(100, lowDynamicRange - 0.1);
            spec = specsSubset.FindBestResolutionSpec(12);

            AcquireAcqSpecAndTailing(spec);


            currentTraceAttributes = new string[] {
                OlmMeasurement.TraceFinalAnalysisAttribute
            };

            AddAcquiredDataToMeasure();

            // The analysis receives the wavelength and the measure, runs, and notifies listeners,
            // all while MeasureLock is held.
            lock (MeasureLock)
            {
                OlmAnalysis olmAnalysis = acquisitionContext.OlmAnalysis;
                olmAnalysis.CurrentWavelength = CurrentOtdrParameters.Wavelength;
                olmAnalysis.OlmMeasurement = Measure;

                // Only the LaunchFiber and ReceiveFiber calibration types run an analysis. Any
                // other type goes straight to the notification.
                switch (acquisitionContext.CalibrationType)
                {
                    case CalibrationType.LaunchFiber:
                        olmAnalysis.LaunchFiberCalibrationAnalysis(acquisitionContext.SinglePulseTraces);
                        break;
                    case CalibrationType.ReceiveFiber:
                        olmAnalysis.ReceiveFiberCalibrationAnalysis(acquisitionContext.SinglePulseTraces);
                        break;
                    default:
                        break;
                }

                NotifyMeasureUpdated();
            }

            return null;
        }

        /// <summary>
        /// Performs the acquisitions and analyses at high resolution near the fiber launch connector
        /// to identify the J-2', J1', and J2 events from the Fresnels. 
        /// </summary>
        /// <param name="injAcqData">The already measured launch fiber interim trace, which helps to identify the fresnel events.</param>
        /// <param name="query">The original acquisition specification query that was used to get the interim trace.</param>
        void DoNearEndFresnels(AcquisitionData injAcqData, Instrument.AcquisitionSettingsQuery query)
        {
            // Get the largest rep. period that allows the smallest pulse width that doesn't wrap around.
            double repPeriod = injAcqData.RepetitionPeriod - injAcqData.TimeToOutputConnector;
            // Also removes the span of the summed offset samples: count / phases × decimation ×
            // base clock period. For example, 64 samples, 8 phases, a decimation of 1 and a 10 ns
            // clock remove 80 ns.
            repPeriod -= injAcqData.SummedOffsetSamples.Length / injAcqData.NumberOfPhases * injAcqData.NumberOfAddedSamplesDecimation * injAcqData.BaseClockPeriod;

            // The caller's query is cloned so it stays unchanged. The clone switches to
            // single-pulse mode, a 300 ms time and the shortest calibrated pulse.
            Instrument.AcquisitionSettingsQuery gainStageQuery = (Instrument.AcquisitionSettingsQuery)query.Clone();
            gainStageQuery.RepetitionPeriod = repPeriod;
            gainStageQuery.AcquisitionTime = TimeSpan.FromMilliseconds(300);
            gainStageQuery.Mode = Instrument.AcquisitionSettingsQueryMode.SinglePulse;

            Instrument.Eeprom.Pulsor pulsor = acquisitionContext.EepromCalibration.FindPulsor(CurrentOtdrParameters.Wavelength);

            gainStageQuery.Pulse = pulsor.Laser.Pulses.ShortestPulse.Width;

            Instrument.AcquisitionSpecCollection specs = Otdr.GenerateAcquisitionSpecs(gainStageQuery);
            double highestNoise = specs.MaxRmsNoiseLinkLoss;
            // Keeps specs within 0.1 of the highest reachable noise, then picks the best
            // resolution with the argument 10.
            Instrument.AcquisitionSpecCollection specs2 = specs.FilterAcqSpecLinkLoss(100, highestNoise - 0.1);
            Instrument.AcquisitionSpec gainStageSpec = specs2.FindBestResolutionSpec(10);

            // find the tail of the injection fiber signal with these specs, and tune the range setting for the subsequent acquisitions.
            int signalSampleIndex = AcquisitionDataTools.FindAttenuationOfSignalIndex(injAcqData, gainStageSpec.RmsNoiseFloorLinkLoss);
            // The range runs to where the interim trace falls to this spec's noise floor, plus
            // five pulse widths, with a floor of 1 µs. A point at 3 µs with a 10 ns pulse gives
            // 3.05 µs.
            double rangeTarget = injAcqData.ConvertSampleIndexToTraceTime(signalSampleIndex) + 5 * injAcqData.NominalPulseWidth;
            rangeTarget = Math.Max(1e-6, rangeTarget);
            // The chosen spec is rerun at 1.5 s with the wrap-free repetition period computed
            // above.
            gainStageSpec = gainStageSpec.AdjustedTimeAndRepetitionPeriodSpec(TimeSpan.FromMilliseconds(1500), repPeriod);
            gainStageSpec.PipelineSettings.Range = Math.Min(rangeTarget, gainStageSpec.RangeMemoryLimit);

            AcquireAcqSpecAndTailing(gainStageSpec);

            currentTraceAttributes = new string[] {
                OlmMeasurement.TraceEarlyAnalysisAttribute,
                OlmMeasurement.TraceFinalAnalysisAttribute,
                "Goal=\"HighGainFresnelsDemerge\""
            };

            // is the initial transition off saturation early enough in the trace to indicate the inj/launch fresnels are distinguishable.
            int saturatedInjAcqIndex = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);



            // The reference is taken once from the first spec collection and is not updated inside
            // the loop. Each pass compares its new highest saturation against this value.
            double lastHighLossFresnelBand = specs.HighestSaturationReflectance;
            // The loop repeats while the Fresnel peak is still saturated beyond the first samples
            // of the latest trace.
            while (saturatedInjAcqIndex > 1)
            {
                // (3) do an analyze at lower gain, higher resolution
                specs2 = specs.FilterAcqSpecReflectance(-100, gainStageSpec.SaturationReflectance - 10);

                double maxPossibleHighResSat = specs2.HighestSaturationReflectance;
                specs2 = specs2.FilterAcqSpecReflectance(maxPossibleHighResSat - 0.1, 0);
                gainStageSpec = specs2.FindBestResolutionSpec(10);
                gainStageSpec.PipelineSettings.Range = Math.Min(rangeTarget, gainStageSpec.RangeMemoryLimit);
                AcquireAcqSpecAndTailing(gainStageSpec);
                currentTraceAttributes = new string[] {
                    OlmMeasurement.TraceEarlyAnalysisAttribute,
                    OlmMeasurement.TraceFinalAnalysisAttribute,
                    "Goal=\"LowGainHiResFresnels\""
                };

                // is the initial transition off saturation early enough in the trace to indicate the inj/launch fresnels are distinguishable.
                saturatedInjAcqIndex = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);

                // Ends the loop once the highest saturation reachable lies within 1 of the
                // reference, whether or not the peak is still saturated.
                if (Math.Abs(maxPossibleHighResSat - lastHighLossFresnelBand) < 1)
                {
                    // not really getting more gain, so stop.
                    break;
                }
            }


        }

        #endregion Behavior
    }
}
