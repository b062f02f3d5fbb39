/*
 * Runs a short-span, high-resolution measurement at one wavelength in three acquisitions. A quick
 * 300 ms single-pulse acquisition finds where the signal ends. A 10 ns acquisition sized from that
 * end point captures the injection and internal fiber. A loop at the shortest pulse then steps the
 * saturation reflectance down until the near-end Fresnels are no longer saturated. The 10 ns spec
 * is acquired again with the rest of the 15 s budget and analysed. Between acquisitions the step
 * publishes traces through shared fields (measureAcqData, currentTraceAttributes,
 * analyseAndUpdateUI) that the inherited acquisition and analysis helpers read.
 */
using System;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using static Ralsanex.Otdr.PhysicalFiberCharacteristics;
using Ralsanex.Otdr.SignalProcessing;

using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.Instrument.Step
{
    internal class HiResShortSpanStep : StepBase
    {
        /// <summary>
        /// Wavelength handed to PrepareWavelength; the queries below take theirs from
        /// CurrentOtdrParameters instead.
        /// </summary>
        private double       wavelength;

        internal HiResShortSpanStep(double wavelength)
        {
            this.wavelength = wavelength;
        }

        internal override StepBase Execute()
        {
            acquisitionContext.PrepareWavelength(wavelength);

            //acqDatas will be cloned for acceptance, and needs a gain settings
            acquisitionContext.DefaultNormalizationGainAppliedForStitch = 1.0;
            

            // Announces the expected duration up front. It roughly covers the 0.3 s probe, the 15
            // s near-end budget and the 10 s low-gain start of the Fresnel loop.
            UpdatedTimeRemaining(TimeSpan.FromSeconds(28));
             
            // -----------------------------------------------------------------
            // FIRST ACQUISITION: find end of signal, including pigtail and initial connector
            // -----------------------------------------------------------------
            AcquisitionSettingsQuery query = new AcquisitionSettingsQuery();
            query.Wavelength                = CurrentOtdrParameters.Wavelength;
            query.AcquisitionTime           = TimeSpan.FromMilliseconds(300);
            query.MinSamplesPerPulse        = 5;
            query.MaxSamplesPerPulse        = 20;
            query.MinTauPerPulse            = 2;
            query.MinSamplesPerTau          = 1;
            query.NumberOfSamplesLimit      = 15000;
            query.RepetitionPeriod          = 0.5e-3;
            query.Mode                      = AcquisitionSettingsQueryMode.SinglePulse;

            // Generates candidate specs for the probe, drops those whose range-memory limit is
            // below 1.01e-3, and filters by link loss with the bounds 100 and 18.
            AcquisitionSpecCollection specs = Otdr.GenerateAcquisitionSpecs(query);
            specs = specs.FilterByRangeMemoryLimit(1.01e-3);
            specs = specs.FilterAcqSpecLinkLoss(100, 18);
            // Picks the best-resolution spec for the argument 12.0. Its range is then clamped to
            // at most 1.0e-3, which is the repetition period plus no overlap, and never past the
            // memory limit.
            AcquisitionSpec spec            = specs.FindBestResolutionSpec(12.0);
            // remove overlap if within memory bounds
            spec.PipelineSettings.Range     = Math.Min(spec.RangeMemoryLimit, 1.0e-3);

            Otdr.AddPipelineAcquisition(spec.PipelineSettings);
            // Only the first result is used as the injection trace; it is also stored with the
            // step's acquisitions.
            AcquisitionDataCollection acqResults    = Otdr.GetPipelineResults(true);
            AcquisitionData injAcqData       = acqResults[0]; // injection part (no fiber part)

            AddAcqDataToStepCollection(injAcqData);
            // The end-of-signal sample index times the sample spacing gives a time of flight. This
            // value later sizes both the repetition period and the range of the second
            // acquisition.
            Double endOfSignal = AcquisitionDataTools.FindEndOfSignalIndex(injAcqData) * injAcqData.DeltaT; 

            OlmAnalysis olmAnalysis = acquisitionContext.OlmAnalysis;
            // The shared analysis object is written under MeasureLock so the current measurement
            // and wavelength are swapped together.
            lock (MeasureLock)
            {
                olmAnalysis.OlmMeasurement   = Measure;
                olmAnalysis.CurrentWavelength = CurrentOtdrParameters.Wavelength;

            }

            // -----------------------------------------------------------------
            // SECOND ACQUISITION: near-end Fresnels
            // -----------------------------------------------------------------
            query.Wavelength                = CurrentOtdrParameters.Wavelength;
            query.AcquisitionTime           = TimeSpan.FromSeconds(15);
            query.MinSamplesPerPulse        = 6;
            query.MaxSamplesPerPulse        = 40;
            query.MinTauPerPulse            = 3.5;
            query.MinSamplesPerTau          = 2;
            query.NumberOfSamplesLimit      = 60000;
            // The repetition period leaves 25% margin past the end of signal, with a 30 µs floor.
            // For example, an end of signal of 40 µs gives 50 µs, and 20 µs gives 25 µs, which is
            // raised to 30 µs.
            query.RepetitionPeriod          = Math.Max(30.0e-6, endOfSignal * 1.25);
            query.Mode                      = AcquisitionSettingsQueryMode.SinglePulse;
            query.Pulse                     = 10.0e-9;
            specs                           = Otdr.GenerateAcquisitionSpecs(query);

            Calibration calibration = acquisitionContext.EepromCalibration;
            // The first internal calibration event for this wavelength on G652 fiber marks the
            // injection point used to offset the traces below.
            PhysicalEvent internalEvent = calibration.GetFirstInternalEvent(CurrentOtdrParameters.Wavelength, Kernos.Optical.FiberCode.G652);
                        
            PhysicalEvent pe                = internalEvent;
            
            // Two-stage selection. The first filter uses link-loss bounds -2 and 3.0, and its
            // highest RMS-noise link loss becomes the reference. The second filter keeps specs
            // bounded by 100 and by 0.1 below that reference.
            AcquisitionSpecCollection specsNHE1   = specs.FilterAcqSpecLinkLoss(-2, 3.0);
            Double saturationNHE1LL               = specsNHE1.MaxRmsNoiseLinkLoss;
            
            AcquisitionSpecCollection specsNHE    = specsNHE1.FilterAcqSpecLinkLoss(100, saturationNHE1LL - 0.1);

            spec            = specsNHE.FindBestResolutionSpec(10.0);
            // The range is 10% beyond the end of signal, but no further than the spec's range
            // limit.
            double range    = Math.Min(endOfSignal * 1.1, spec.RangeLimit);

            // 5 microseconds minimum for full acquisitions
            range           = Math.Max(range, 5e-6);
            // The 5 µs floor is applied after the range-limit cap, so it can exceed that limit;
            // the memory limit still caps the final value.
            spec.PipelineSettings.Range     = Math.Min(spec.RangeMemoryLimit, range);
            // Only 5 s of the 15 s query budget is spent here. The same spec is re-acquired later
            // with the remainder.
            spec.PipelineSettings.AcquisitionTime = TimeSpan.FromSeconds(5);
            
            AcquireAcqSpecAndTailing(spec);

            // Snaps the injection point's time of flight down to a whole sample, so the sampling
            // delay lies on the sample grid. For example, a 12.3 ns time of flight with a 5 ns
            // sample spacing gives index 2 and a 10 ns delay. RangeStart is then shifted by that
            // delay.
            int injectionPointOffsetIndex   = (int)Math.Floor(InvariantFiber.ConvertDistanceToTimeOfFlight(pe.Position) / measureAcqData.DeltaT);
            measureAcqData.PulseSamplingDelay   = injectionPointOffsetIndex * measureAcqData.DeltaT;
            measureAcqData.RangeStart           += measureAcqData.PulseSamplingDelay;
            // These attributes and flags are read by the inherited trace handling for the data
            // just acquired.
            currentTraceAttributes       = new String[] { OlmMeasurement.TraceConnectionValidationAttribute, 
                                                          OlmMeasurement.TraceFinalAnalysisAttribute,
                                                          "Goal=\"InjectionAndInternalFiber\"" };
            analyseAndUpdateUI              = true;
            analyseConnectivity             = true;

            // -----------------------------------------------------------------
            // third acquisition: adjust power till reflective zone saturates
            // -----------------------------------------------------------------
            
            query.Mode                      = AcquisitionSettingsQueryMode.SinglePulse;

            specs = Otdr.GenerateAcquisitionSpecs(query);

            // Runs the shortest-pulse Fresnel loop on a clone of the query, so the 15 s budget
            // read on the next line is unchanged.
            DoNearEndFresnels(injAcqData, query);
                      
            // Gives the re-acquisition the unspent budget. With the 15 s query time and the 5 s
            // set for the first pass, this pass gets 10 s.
            spec.PipelineSettings.AcquisitionTime   = query.AcquisitionTime - spec.PipelineSettings.AcquisitionTime; 
            AcquireAcqSpecAndTailing(spec);

            // The index computed for the first pass is reused. The same spec is acquired, so the
            // sample spacing matches.
            measureAcqData.PulseSamplingDelay   = injectionPointOffsetIndex * measureAcqData.DeltaT;
            measureAcqData.RangeStart           += measureAcqData.PulseSamplingDelay;
            currentTraceAttributes       = new String[] { OlmMeasurement.TraceConnectionValidationAttribute, 
                                                          OlmMeasurement.TraceFinalAnalysisAttribute,
                                                          "Goal=\"InjectionAndInternalFiber\"" };
            analyseAndUpdateUI              = true;
            // Analyses the accumulated traces and refreshes the display before the step ends.
            DoAnalyseAndUpdateUI(true);

            // No next step is returned.
            return null; 
        }

        private void DoNearEndFresnels(AcquisitionData injAcqData, AcquisitionSettingsQuery query)
        {
            // acquire the near-end fresnels with the shortest pulse, then
            // lower the saturation reflectance while fresnels stay saturated
            AcquisitionSettingsQuery lowGainQuery = (AcquisitionSettingsQuery)query.Clone();
            // The query is cloned so the longer time and the shortest pulse set here do not change
            // the caller's query.
            lowGainQuery.AcquisitionTime            = TimeSpan.FromSeconds(10);
            lowGainQuery.Mode                       = AcquisitionSettingsQueryMode.SinglePulse;
            Pulsor pulsor = acquisitionContext.EepromCalibration.FindPulsor(CurrentOtdrParameters.Wavelength);
            // The laser's shortest pulse gives the finest resolution on the sharp edges of the
            // Fresnels.
            lowGainQuery.Pulse                      = pulsor.Laser.Pulses.ShortestPulse.Width;          //take shortest pulse to obtain max resolution on hard knees

            AcquisitionSpecCollection specs         = Otdr.GenerateAcquisitionSpecs(lowGainQuery);
            // Picks the best-resolution spec bounded by 100 and by 0.1 below the highest RMS-noise
            // link loss. This is the most sensitive setting before saturation.
            Double saturationLinkLoss               = specs.MaxRmsNoiseLinkLoss;
            AcquisitionSpecCollection specssub      = specs.FilterAcqSpecLinkLoss(100, saturationLinkLoss - 0.1);
            AcquisitionSpec lowSpec                        = specssub.FindBestResolutionSpec(10.0);
            AcquireAcqSpecAndTailing(lowSpec);
            // The chosen spec's Fresnel error is attached to the acquired data as its correction.
            measureAcqData.FresnelCorrection        = lowSpec.FresnelError;
            currentTraceAttributes                  = new String[] { OlmMeasurement.TraceEarlyAnalysisAttribute, 
                                                                     OlmMeasurement.TraceFinalAnalysisAttribute,
                                                                     "Goal=\"HighGainFresnelsDemerge\"" };
            // Every spec in the collection gets a 1 s acquisition time. The loop filters this
            // collection, so each later pass is a 1 s acquisition.
            specs.ChangeRepetitionPeriodAndAcqTime(lowGainQuery.RepetitionPeriod, TimeSpan.FromSeconds(1));
            Int32 lastFresnelPoint = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);
            // The highest saturation reflectance in the whole collection is read once. The loop
            // compares against it on each pass without updating it.
            Double lastLowSaturation = specs.HighestSaturationReflectance;
            // The loop continues while the last saturated Fresnel sample lies beyond index 1,
            // meaning saturation remains in the near-end reflective zone.
            while (lastFresnelPoint > 1)
            {
                // Each pass drops the saturation reflectance by at least 10 below the current
                // spec, then keeps only specs within 0.1 of the highest remaining value. For
                // example, a current value of -20 allows specs at or below -30. If the highest of
                // those is -31, specs between -31.1 and 0 are kept.
                AcquisitionSpecCollection specssubhr        = specs.FilterAcqSpecReflectance(-100, lowSpec.SaturationReflectance - 10);
                Double subHRSaturation = specssubhr.HighestSaturationReflectance;
                specssubhr = specssubhr.FilterAcqSpecReflectance(subHRSaturation - 0.1, 0);
                lowSpec                  = specssubhr.FindBestResolutionSpec(10.0);
                AcquireAcqSpecAndTailing(lowSpec);
                measureAcqData.FresnelCorrection            = lowSpec.FresnelError;
                currentTraceAttributes                      = new String[] { OlmMeasurement.TraceEarlyAnalysisAttribute, 
                                                                             OlmMeasurement.TraceFinalAnalysisAttribute,
                                                                             "Goal=\"LowGainHiResFresnels\"" };
                lastFresnelPoint = AcquisitionDataTools.FindLastFresnelSaturatedPoint(measureAcqData);
                // Besides the saturation test, the loop exits once the chosen saturation
                // reflectance is within 1 of the collection's highest value taken before the loop.
                if (Math.Abs(subHRSaturation - lastLowSaturation) < 1)
                    return;
            }
        }

        private void DoAnalyseConnectivityAndUpdateUI()
        {
            OlmAnalysis olmAnalysis = acquisitionContext.OlmAnalysis;
            CheckStop();
            lock (MeasureLock)
            {
                olmAnalysis.AnalyseConnectivity(acquisitionContext.SinglePulseTraces);
                NotifyMeasureUpdated();
            }
            analyseAndUpdateUI = false;
        }
    }
}
