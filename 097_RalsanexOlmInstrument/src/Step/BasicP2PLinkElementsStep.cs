/*
 * Plans and runs the OTDR acquisitions for one wavelength of a point-to-point link measurement,
 * then hands over to a ReportingTraceStep. Execute derives a dynamic-range target (drTarget) and a
 * time budget from the link-overview data and the stored link decisions. It then acquires the
 * injection and internal-fiber trace, a chain of RBS bridge slices and, unless the link has low
 * loss, one highest-dynamic-range acquisition. The methods share drTarget, hiSnrInjDrTarget,
 * remainingAcqTime and acqSpecs and change them as they go. The call order in Execute matters,
 * because each method reads values the previous one has lowered or consumed.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.Instrument;
using Ralsanex.Kernos;


namespace Ralsanex.Olm.Instrument.Step
{
    internal class BasicP2PLinkElementsStep : StepBase
    {
        /// <summary>
        /// Required overlap in dB between the saturation level of a slice and the noise level of
        /// its neighbours.
        /// </summary>
        private const double overlapTarget = 14d;
        /// <summary>
        /// Margin in dB kept below maxDrAvailable when scaling the dynamic-range target with link
        /// loss.
        /// </summary>
        private const double lowSnrTarget = 8.5d;
        /// <summary>
        /// Serves as both the dB span below maxDrAvailable for the lowest target and the query's
        /// acquisition time in seconds.
        /// </summary>
        private const double deltaMinMaxLinkLoss = 20;
        /// <summary>
        /// Dynamic-range width in dB covered by each RBS bridge slice.
        /// </summary>
        private const double drSlicing = 5;

        /// <summary>
        /// Refreshed in SelectLastAcqSpec after acqSpecs is re-timed, so later code sees the
        /// re-timed maximum.
        /// </summary>
        private double maxDrAvailable;
        /// <summary>
        /// Can grow in SelectLastAcqSpec when the high acquisition needs more than the query time.
        /// </summary>
        private TimeSpan allowedAcqTime;

        /// <summary>
        /// Budget left for later acquisitions; each chosen spec's acquisition time is subtracted
        /// from it.
        /// </summary>
        private TimeSpan remainingAcqTime;
        private double estimatedNonFiberLoss;
        private double drTarget;
        private AcquisitionSettingsQuery query;
        private AcquisitionSpecCollection acqSpecs;
        private AcquisitionDataCollection linkOvrvwAcqDatas;

        /// <summary>
        /// Target for the first high-SNR acquisition; set in SetMainAcquisitionParameters and
        /// lowered after the injection trace is measured.
        /// </summary>
        private double hiSnrInjDrTarget;
        private double linkLossLimitForBoostInjTime;
        private double estimatedLinkLoss;

        internal BasicP2PLinkElementsStep() : base()
        {
        }

        internal override StepBase Execute()
        {

            // Overview traces at this wavelength; every later range and repetition estimate is
            // extrapolated from them.
            linkOvrvwAcqDatas = acquisitionContext.GetLinkOverviewAcqDatas(CurrentOtdrParameters.Wavelength);

            query = new AcquisitionSettingsQuery();
            query.Wavelength = CurrentOtdrParameters.Wavelength;
            query.AcquisitionTime = TimeSpan.FromSeconds(deltaMinMaxLinkLoss);
            query.MinSamplesPerPulse = 6;
            query.MaxSamplesPerPulse = 40;
            query.MinTauPerPulse = 3.5d;
            query.MaxTauPerPulse = 15d;
            query.MinSamplesPerTau = 2;
            query.NumberOfSamplesLimit = 150000;
            // The repetition period is 1.25 times the overview end of signal, but at least 60 µs.
            // An end of signal of 100 µs gives 125 µs, while 40 µs gives 50 µs, which is raised to
            // 60 µs.
            query.RepetitionPeriod = Math.Max(60e-6d, acquisitionContext.LinkOverviewEndOfSignal * 1.25d);
            query.Mode = AcquisitionSettingsQueryMode.LinkEvents;

            acqSpecs = Otdr.GenerateAcquisitionSpecs(query);
            // Largest noise-limited link loss any generated spec reaches; it bounds every later
            // target.
            maxDrAvailable = acqSpecs.MaxRmsNoiseLinkLoss;
            // Must run before ComputeAllowedTime, because it sets drTarget and the link decisions
            // that the time computation reads.
            SetMainAcquisitionParameters();
            allowedAcqTime = ComputeAllowedTime(drTarget);
            
            // The UI is given the full budget before any time is spent; remainingAcqTime then
            // starts from the same value.
            UpdatedTimeRemaining(allowedAcqTime);
            remainingAcqTime = allowedAcqTime;

            //Step 1: Injection path acquisition
            PhysicalFiberCharacteristics pfc = acquisitionContext.CurrentOtdrParameters.PhysicalFiberCharacteristics[0];

            OlmAnalysis olmAnyalysis = acquisitionContext.OlmAnalysis;

            // Runs first because it spends part of remainingAcqTime and, for links that are not
            // low-loss, lowers hiSnrInjDrTarget. SelectLastAcqSpec and the slicing both depend on
            // that.
            CompleteInternalFiberAveraging();
            
            lock (MeasureLock)
            {
                // The measurement and the wavelength are published together under MeasureLock, so
                // a reader holding the lock never sees one without the other.
                olmAnyalysis.OlmMeasurement = Measure;
                olmAnyalysis.CurrentWavelength = CurrentOtdrParameters.Wavelength;
            }

            // Chosen before slicing because it can lower drTarget and change remainingAcqTime and
            // the repetition periods in acqSpecs.
            AcquisitionSpec lastDrAcq = SelectLastAcqSpec();

            if (lastDrAcq != null)
            {
                UpdatedTimeRemaining(remainingAcqTime);
                // The last acquisition's time is reserved here, so the slices share only what is
                // left.
                remainingAcqTime = remainingAcqTime - lastDrAcq.PipelineSettings.AcquisitionTime;
            }

            // The first spec in the returned list is the high-SNR injection acquisition; the
            // remaining specs bridge up toward lastDrAcq.
            AcquisitionSpecCollection spaAcqSpecs = GenerateRbsAcquisitionDrSlicing(lastDrAcq);

            bool settingsSingleFlag = true;
            string attribute = "Goal=\"HighSnrInjection\"";
            foreach (AcquisitionSpec acqSpec in spaAcqSpecs)
            {
                AcquireAcqSpecAndTailing(acqSpec);
                // Only the first spec gets the HighSnrInjection goal; the flag switches the
                // attribute to RbsBridgeAcquisition for every later spec.
                currentTraceAttributes = new string[] { OlmMeasurement.TraceFinalAnalysisAttribute, attribute };
                analyseAndUpdateUI = true;
                if (settingsSingleFlag)
                {
                    settingsSingleFlag = false;
                    attribute = "Goal=\"RbsBridgeAcquisition\"";
                }
            }

            if (lastDrAcq != null)
            {
                // Acquired last, so the traces run in order of rising dynamic range.
                AcquireAcqSpecAndTailing(lastDrAcq);
                currentTraceAttributes = new string[] { OlmMeasurement.TraceFinalAnalysisAttribute, "Goal=\"HighestDynamicRangeAcquisition\"" };
                analyseAndUpdateUI = true;
            }

            AddAcquiredDataToMeasure();

            DoAnalyseAndUpdateUI(true);
            return new ReportingTraceStep();
        }

        private void CompleteInternalFiberAveraging()
        {
            AcquisitionData injacqdata = null;
            double previousAcqTime = 0d;

            foreach (SinglePulseTrace spt in acquisitionContext.SinglePulseTraces)
            {
                // Only the first acquisition data of each single-pulse trace is compared.
                AcquisitionData ad = spt.AcquisitionDatas[0];
                // Looks for an earlier connection-validation trace with the same pulse (within
                // 1e-12), matching APD gain (10^(TypicalApdGain/5) against the absolute ApdGain,
                // within 0.1) and the same wavelength.
                if (OlmMeasurement.IsTraceConnectionValidation(spt) &&
                    Math.Abs(ad.NominalPulseWidth - acquisitionContext.InternalFiberAcqSpec.PipelineSettings.Pulse) < 1e-12 &&
                    Math.Abs(Math.Pow(10, ad.TypicalApdGain / 5) - Math.Abs(acquisitionContext.InternalFiberAcqSpec.PipelineSettings.ApdGain)) < 0.1 &&
                    Math.Abs(spt.Wavelength - acquisitionContext.CurrentOtdrParameters.Wavelength) < 1e-10)
                {
                    injacqdata = ad;
                    // Time already spent on the matched trace is averages × phases × repetition
                    // period, so the new acquisition only has to add the difference.
                    previousAcqTime = injacqdata.NumberOfAverages * injacqdata.NumberOfPhases * injacqdata.RepetitionPeriod;
                    break;
                }
            }

            double rw = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(acquisitionContext.InternalFiberAcqSpec.RmsNoiseFloorLinkLoss + 10, linkOvrvwAcqDatas);
            AcquisitionContext.LinkPropertiesAndDecisions linkDecision = acquisitionContext.DetectecLinkPropertiesAndDecisions;

            if (linkDecision.lowLinkLossDetected)
            {
                double acctimecoef = 1d;
                // The boost is 2 − loss/limit. With the limit at 7.5 dB and an estimated loss of
                // 3.75 dB it is 1.5; the Max keeps it at 1 or more when the loss is at or above
                // the limit.
                acctimecoef = acctimecoef * (1 - estimatedLinkLoss / linkLossLimitForBoostInjTime) + 1;
                acctimecoef = Math.Max(1d, acctimecoef);
                // The injection time is at least 35% of the remaining budget, or the spec's own
                // time plus the time already spent, whichever is larger.
                double minInjAcqTime = Math.Max(remainingAcqTime.TotalSeconds * 0.35, acquisitionContext.InternalFiberAcqSpec.PipelineSettings.AcquisitionTime.TotalSeconds + previousAcqTime);
                // The boosted time, less time already spent, is capped at 70% of the remaining
                // budget. With 60 s remaining, a 10 s spec, 4 s spent and a boost of 1.5: max(21,
                // 14) = 21, 21 × 1.5 − 4 = 27.5 s, which stays below the 42 s cap.
                double inj_acqtime = Math.Min(minInjAcqTime * acctimecoef - previousAcqTime, remainingAcqTime.TotalSeconds * 0.7);
                acquisitionContext.InternalFiberAcqSpec.PipelineSettings.AcquisitionTime = TimeSpan.FromSeconds(inj_acqtime);
            }
            // Subtracted for every link, whether or not the time was boosted.
            remainingAcqTime = remainingAcqTime - acquisitionContext.InternalFiberAcqSpec.PipelineSettings.AcquisitionTime;

            // The period gets a margin of 5% of rw, but at least 5 µs. An rw of 200 µs gives 210
            // µs; an rw of 50 µs gives 55 µs.
            AcquisitionSpec injAcqSpec = acquisitionContext.InternalFiberAcqSpec.AdjustedRepetitionPeriodSpec(rw + Math.Max(0.000005d, 0.05d * rw));

            AcquireAcqSpecAndTailing(injAcqSpec);

            AcquisitionData ad_inj = measureAcqData;

            // injacqdata stays null when no connection-validation trace matched the pulse, gain
            // and wavelength, so these values are copied only when that earlier trace exists.
            if (injacqdata != null)
            {
                ad_inj.PulseSamplingDelay = injacqdata.PulseSamplingDelay;
                ad_inj.RangeStart = injacqdata.RangeStart;
            }

            // The injection trace is tagged for connection validation, early analysis and final
            // analysis.
            currentTraceAttributes = new string[] { OlmMeasurement.TraceConnectionValidationAttribute, OlmMeasurement.TraceEarlyAnalysisAttribute, OlmMeasurement.TraceFinalAnalysisAttribute, "Goal=\"InjectionAndInternalFiber\"" };
            analyseAndUpdateUI = true;
            if (!linkDecision.lowLinkLossDetected)
            {
                // Adds the averaging gain from the earlier matched trace: 5·log10(√(1 + previous
                // averages / new averages)). With equal counts this is 5·log10(1.414) ≈ 0.75 dB;
                // with no match the term is 0.
                double injdr = ad_inj.RmsNoiseLinkLoss + 5 * Math.Log10(Math.Sqrt(1 + (injacqdata != null ? injacqdata.NumberOfAverages : 0) / ad_inj.NumberOfAverages));
                // The high-SNR target is set 5 dB above the measured injection dynamic range, but
                // never above drTarget.
                hiSnrInjDrTarget = Math.Min(injdr + 5, drTarget);
            }
        }


        // Generate acquisition specs list to reach the dr target thatcan be used in params construction
        private AcquisitionSpecCollection GenerateRbsAcquisitionDrSlicing(AcquisitionSpec drSpec)
        {
            AcquisitionSpecCollection coll = new AcquisitionSpecCollection();

            TimeSpan minTime = TimeSpan.FromSeconds(allowedAcqTime.TotalSeconds * 0.1);

            // Slices needed to cover drTarget − hiSnrInjDrTarget in 5 dB steps. The −0.3 absorbs
            // up to 1.5 dB of excess: a 21.5 dB span gives 4.3 − 0.3 = 4 slices, and a 20 dB span
            // gives ceil(3.7) = 4 slices.
            int numberOfSlicing = Math.Max(1, (int)Math.Ceiling((drTarget - hiSnrInjDrTarget) / drSlicing - 0.3d));
            double rmsNoiseStep = (drTarget - hiSnrInjDrTarget) / numberOfSlicing;
            TimeSpan calculatedAcqTime = TimeSpan.FromSeconds(remainingAcqTime.TotalSeconds / numberOfSlicing);

            // The repetition period for the first spec is extrapolated 6 dB beyond its target.
            double rmsNoise = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(hiSnrInjDrTarget + 6d, linkOvrvwAcqDatas);

            acqSpecs.ChangeRepetitionPeriodAndAcqTime(rmsNoise, calculatedAcqTime);

            // The first spec is kept between −1.5 dB and hiSnrInjDrTarget within the per-slice
            // time.
            AcquisitionSpecCollection filteredAcqSpecs = acqSpecs.FilterAcqSpecLinkLoss(-1.5, hiSnrInjDrTarget, calculatedAcqTime);

            // The resolution requirement is the lower of 11 dB and hiSnrInjDrTarget − 4.
            double requiredLow = Math.Min(lowSnrTarget + 2.5d, hiSnrInjDrTarget - 4);
            AcquisitionSpec aspec = filteredAcqSpecs.FindBestResolutionSpec(requiredLow, hiSnrInjDrTarget);
            // No spec gets less than 10% of the allowed budget.
            if (aspec.PipelineSettings.AcquisitionTime < minTime)
            {
                aspec = aspec.AdjustedTimeSpec(minTime);
            }

            double rw = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(aspec.RmsNoiseFloorLinkLoss - 1, linkOvrvwAcqDatas) * 1.1d;
            // The range reaches 10% past the point 1 dB below the spec's noise floor, but never
            // beyond the spec's memory limit.
            aspec.PipelineSettings.Range = Math.Min(aspec.RangeMemoryLimit, rw);
            remainingAcqTime -= aspec.PipelineSettings.AcquisitionTime;

            coll.Add(aspec);

            if (numberOfSlicing > 1 && drSpec != null)
            {
                // The slice count is recomputed from the first spec's real noise floor, minus one,
                // because drSpec covers the top slice. With drTarget 40 and a floor of 22:
                // ceil(3.6 − 0.3) − 1 = 3 slices and a step of 18/4 = 4.5, giving rms levels 35.5,
                // 31 and 26.5. A count of 0 skips the loop.
                numberOfSlicing = Math.Max(1, (int)Math.Ceiling((drTarget - aspec.RmsNoiseFloorLinkLoss) / drSlicing - 0.3)) - 1;
                rmsNoiseStep = (drTarget - aspec.RmsNoiseFloorLinkLoss) / (numberOfSlicing + 1);
                double rms = drTarget;

                AcquisitionSpec higherAttAcq = drSpec;

                AcquisitionSpecCollection otherSpecs = new AcquisitionSpecCollection();
                for (int i = numberOfSlicing; i > 0; i--)
                {
                    rms -= rmsNoiseStep;
                    // Dividing the budget that is left by the slices still to come shares the time
                    // evenly and lets later slices absorb any savings.
                    double sliceAcqTime = remainingAcqTime.TotalSeconds / (double)i;
                    // Saturation must reach 14 dB below the next lower level, and never more than
                    // 14 dB below the first spec's floor, so neighbouring traces overlap.
                    double requiredSaturation = Math.Max(aspec.RmsNoiseFloorLinkLoss - overlapTarget, rms - rmsNoiseStep - overlapTarget);
                    // The extrapolation point is capped at maxDrAvailable + 2 dB.
                    rmsNoise = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(Math.Min(rms + 6d, maxDrAvailable + 2), linkOvrvwAcqDatas);
                    acqSpecs.ChangeRepetitionPeriodAndAcqTime(rmsNoise, TimeSpan.FromSeconds(sliceAcqTime));
                    requiredLow = Math.Min(12d, rms - 5d);
                    // Four searches of growing tolerance: a deadzone ratio of 0.5 and then 1.01 of
                    // the higher spec's deadzone at the slice time, then 0.7 and 1.01 at twice the
                    // slice time. Throws when none fits.
                    AcquisitionSpec prec = FindAcqSpecResolutionPriorityWithRmsNoise(acqSpecs, higherAttAcq, TimeSpan.FromSeconds(sliceAcqTime), 0.5, requiredLow, requiredSaturation, rms);
                    if (prec == null)
                    {
                        prec = FindAcqSpecResolutionPriorityWithRmsNoise(acqSpecs, higherAttAcq, TimeSpan.FromSeconds(sliceAcqTime), 1.01, requiredLow, requiredSaturation, rms);
                    }
                    if (prec == null)
                    {
                        prec = FindAcqSpecResolutionPriorityWithRmsNoise(acqSpecs, higherAttAcq, TimeSpan.FromSeconds(2*sliceAcqTime), 0.7, requiredLow, requiredSaturation, rms);
                    }
                    if (prec == null)
                    {
                        prec = FindAcqSpecResolutionPriorityWithRmsNoise(acqSpecs, higherAttAcq, TimeSpan.FromSeconds(2*sliceAcqTime), 1.01, requiredLow, requiredSaturation, rms);
                    }

                    if (prec == null)
                    {
                        throw new InvalidOperationException("No acquisition Spec fit with RBS Bridge Acq requirements.");
                    }
                    else
                    {
                        if (prec.PipelineSettings.AcquisitionTime.TotalSeconds < 2)
                        {
                            // Force higher acquisition time for robustness.
                            prec = prec.AdjustedTimeSpec(TimeSpan.FromSeconds(2));
                        }
                        rw = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(prec.RmsNoiseFloorLinkLoss + 1d, linkOvrvwAcqDatas) * 1.1d;
                        prec.PipelineSettings.Range = Math.Min(prec.RangeMemoryLimit, rw);
                        otherSpecs.Add(prec);
                        remainingAcqTime -= prec.PipelineSettings.AcquisitionTime;
                        // Each slice is compared with the one just above it, so the deadzone limit
                        // follows the chain downward.
                        higherAttAcq = prec;
                    }
                    // Stops once the next level would fall below the first spec's floor; further
                    // slices would overlap it.
                    if (rms - rmsNoiseStep < aspec.RmsNoiseFloorLinkLoss)
                        break;
                }
                // Slices were chosen from high to low, so adding them in reverse puts the returned
                // list in order of rising dynamic range after the first spec.
                for (int i = otherSpecs.Count - 1; i >= 0; i--)
                {
                    coll.Add(otherSpecs[i]);
                }
            }

            return coll;
        }

        private AcquisitionSpec SelectLastAcqSpec()
        {
            TimeSpan minTime = TimeSpan.FromSeconds(allowedAcqTime.TotalSeconds * 0.2);
            AcquisitionContext.LinkPropertiesAndDecisions linkDecision = acquisitionContext.DetectecLinkPropertiesAndDecisions;
            // No separate top acquisition is made when the target is already within the high-SNR
            // acquisition or the link has low loss.
            if (drTarget < hiSnrInjDrTarget || linkDecision.lowLinkLossDetected)
                return null;

            double high_rw = AcquisitionDataTools.MeasureAndExtrapolateSignalAttTofFromEnd(Math.Min(drTarget + 5d, maxDrAvailable + 2d), linkOvrvwAcqDatas);
            double minrange = acquisitionContext.LinkOverviewEndOfSignal * 1.5;
            // When the window passes 600 µs and the target is within 3 dB of maxDrAvailable, the
            // window is extended by the fibre that the target's excess over the overview's reach
            // covers at typical attenuation, plus 400 µs, and is kept at no less than 1.05 ×
            // minrange.
            if (high_rw > 0.0006d && maxDrAvailable - drTarget < 3)
            {
                double extraFiberLength = (drTarget - linkOvrvwAcqDatas.HighestDrAvailable) / PhysicalFiberCharacteristics.InvariantFiber.TypicalFiberAttenuation;
                high_rw += PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(extraFiberLength) + 0.0004d;
                high_rw = Math.Max(high_rw, minrange * 1.05);
            }

            AcquisitionSpecCollection filteredSpecs = null;
            double noiseMarginRmsSat = 8.7;
            TimeSpan highTime;
            double fixedTime = 0.5d * remainingAcqTime.TotalSeconds;
            double lenApprox = acquisitionContext.GetBestLinkLengthApproximation();
            if (linkDecision.ponDefined || linkDecision.ponDetected)
            {
                double linkLength = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(lenApprox);
                // For PON links the high acquisition gets half the remaining budget, capped at 33%
                // of the allowed budget.
                highTime = TimeSpan.FromSeconds(Math.Min(fixedTime, 0.33 * allowedAcqTime.TotalSeconds));
                acqSpecs.ChangeRepetitionPeriodAndAcqTime(high_rw, highTime);
                drTarget = Math.Min(drTarget, acqSpecs.MaxRmsNoiseLinkLoss - 0.05);
                double afrl = 4.30E-06;
                // The deadzone bound is 15% of the link's time of flight, clamped to 4.3–18 µs. A
                // 50 µs link gives 7.5 µs; a 200 µs link is capped at 18 µs; a 20 µs link is
                // raised to 4.3 µs.
                double TDR = Math.Min(18E-06, Math.Max(afrl, linkLength * 0.15));

                filteredSpecs = acqSpecs.FilterByDeadzone(17.0d, TDR);
                filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(100d, drTarget);
                if (filteredSpecs.Count == 0)
                {
                    // When nothing reaches the target, the target is lowered to the estimated loss
                    // plus 8.7 dB.
                    drTarget = Math.Min(drTarget, estimatedLinkLoss + noiseMarginRmsSat);
                    // This refilters the deadzone-filtered specs against the lowered target. The
                    // next check then falls back to all acqSpecs.
                    filteredSpecs = acqSpecs.FilterByDeadzone(17.0d, TDR).FilterAcqSpecLinkLoss(100d, drTarget);
                }
                if (filteredSpecs.Count == 0)
                {
                    filteredSpecs = acqSpecs.FilterAcqSpecLinkLoss(100d, drTarget);
                }
            }
            else
            {
                double diff = drTarget - estimatedLinkLoss;

                if (drTarget > maxDrAvailable - 1)
                {
                    // Near the top of the available range the time is half the remaining budget,
                    // capped at 30% of the allowed budget.
                    highTime = TimeSpan.FromSeconds(Math.Min(fixedTime, allowedAcqTime.TotalSeconds * 0.3));
                    if (highTime < query.AcquisitionTime)
                    {
                        double diffd = query.AcquisitionTime.TotalSeconds - highTime.TotalSeconds;
                        highTime = query.AcquisitionTime;
                        fixedTime = highTime.TotalSeconds;
                        allowedAcqTime = TimeSpan.FromSeconds(allowedAcqTime.TotalSeconds + diffd);
                        remainingAcqTime = TimeSpan.FromSeconds(remainingAcqTime.TotalSeconds + diffd);
                    }
                }
                else
                {
                    double coef = 0.15d;
                    // The share is 30% of the budget when the target exceeds the estimated loss by
                    // under 10 dB, 20% under 14 dB, and otherwise 15%. A 12 dB excess gives 20%.
                    if (diff < 10)
                    {
                        coef = 0.30d;
                    }
                    else if (diff < overlapTarget)
                    {
                        coef = 0.20d;
                    }
                    highTime = TimeSpan.FromSeconds(allowedAcqTime.TotalSeconds * coef);
                }

                highTime = TimeSpan.FromSeconds(Math.Min(fixedTime, highTime.TotalSeconds));
                acqSpecs.ChangeRepetitionPeriodAndAcqTime(high_rw, highTime);
                filteredSpecs = acqSpecs;
            }
            // acqSpecs were just re-timed, so the maximum and the target are refreshed before the
            // final filtering.
            maxDrAvailable = acqSpecs.MaxRmsNoiseLinkLoss;
            drTarget = Math.Min(drTarget, maxDrAvailable);
            filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(100d, drTarget - 0.1d);
            // The spec's memory limit must cover the overview end of signal.
            filteredSpecs = filteredSpecs.FilterByRangeMemoryLimit(acquisitionContext.LinkOverviewEndOfSignal);

            AcquisitionSpec aspec = filteredSpecs.FindBestResolutionSpec(13d);
            aspec = aspec.AdjustedTimeSpec(highTime);

            double overview = 4;
            // Window is the overview length plus the fibre that 4 dB would cover at typical
            // attenuation. It is then bounded by the end of signal, the memory limit and minrange,
            // in that order, so minrange wins over the memory limit until the final Min.
            // An overview that found no end of link leaves OverviewLength NaN (open port); the window then rests on the end of signal and minrange.
            double tw = (double.IsNaN(Measure.OverviewLength) ? 0 : Measure.OverviewLength) + overview / PhysicalFiberCharacteristics.InvariantFiber.TypicalFiberAttenuation;
            tw = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(tw);
            tw = Math.Max(tw, acquisitionContext.LinkOverviewEndOfSignal * 1.1);
            tw = Math.Min(tw, aspec.RangeMemoryLimit);
            tw = Math.Max(tw, minrange);
            aspec.PipelineSettings.Range = Math.Min(aspec.RangeMemoryLimit, tw);
            return aspec;
        }

        private void SetMainAcquisitionParameters()
        {
            // Link length and loss come from the context's best estimates and drive every decision
            // below.
            double len = acquisitionContext.GetBestLinkLengthApproximation();
            estimatedLinkLoss = acquisitionContext.GetBestLinkLossPrediction(len);
            AcquisitionContext.LinkPropertiesAndDecisions linkDecision = acquisitionContext.DetectecLinkPropertiesAndDecisions;

            hiSnrInjDrTarget = 16.5d;
            // The low-loss limit is 16.5 − 9 = 7.5 dB.
            linkLossLimitForBoostInjTime = hiSnrInjDrTarget - 9;

            // Link decisions are computed once and stored back in the context; later calls reuse
            // them, including the lowLinkLossDetected flag.
            if (!linkDecision.isPropertiesSet)
            {
                linkDecision.isPropertiesSet = true;
                linkDecision.lowLinkLossDetected = false;
                linkDecision.ponDetected = false;
                linkDecision.ponDetected = false;
                linkDecision.expectedTemplateLoss = 0d;

                estimatedNonFiberLoss = estimatedLinkLoss - len * acquisitionContext.CurrentOtdrParameters.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation;
                // Marked as PON when the loss beyond fibre attenuation exceeds 10 dB and the link
                // is under 30000.
                linkDecision.ponDetected = estimatedNonFiberLoss > 10 && len < 30000;

                bool lossSplitFound = false;
                foreach (LinkElement expLinkElem in acquisitionContext.Measure.ExpectedLinkElements)
                {
                    if (expLinkElem.Type == LinkElementType.Splitter)
                    {
                        if (expLinkElem.SplitterRatio >= 2)
                        {
                            // Each splitter adds log2(ratio) × 3.15 dB. A 1:32 splitter adds 5 ×
                            // 3.15 = 15.75 dB, as do a 1:4 and a 1:8 together.
                            linkDecision.expectedTemplateLoss += Math.Log(expLinkElem.SplitterRatio) / Math.Log(2) * 3.15d; //PON expected template PON0N2 : 3.15
                        }
                        else if (expLinkElem.SplitterRatio == 0)
                        {
                            // A ratio of 0 sets lossSplitFound; that raises the template loss to
                            // at least 18.9 dB below. Any splitter marks the link as PON-defined.
                            lossSplitFound = true;
                        }
                        linkDecision.ponDefined = true;
                    }
                }

                if (lossSplitFound)
                {
                    linkDecision.expectedTemplateLoss = Math.Max(linkDecision.expectedTemplateLoss, 18.9d);
                }
                // The template loss is capped at 25 dB.
                linkDecision.expectedTemplateLoss = Math.Min(linkDecision.expectedTemplateLoss, 25d);

                if (estimatedLinkLoss < linkLossLimitForBoostInjTime && !linkDecision.ponDefined && !linkDecision.ponDetected)
                {
                    linkDecision.lowLinkLossDetected = true;
                }

                acquisitionContext.DetectecLinkPropertiesAndDecisions = linkDecision;
            }

            double dr;
            if (linkDecision.lowLinkLossDetected)
            {
                // Low-loss links aim 1.5 dB higher, at 18 dB, and use that as the whole target.
                hiSnrInjDrTarget += 1.5;
                dr = hiSnrInjDrTarget;
            }
            else if (linkDecision.ponDefined || linkDecision.ponDetected)
            {
                double minLinkDrTarget = linkDecision.expectedTemplateLoss + 1.2d + acquisitionContext.CurrentOtdrParameters.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation * Math.Max(5000, len);
                // PON target is the largest of loss + 9, template + 1.2 + fibre loss over at least
                // 5000 plus 10, and 20.5. With a 15.75 dB template, 2 dB of fibre and an estimated
                // 22 dB loss: max(31, 28.95, 20.5) = 31.
                dr = Math.Max(estimatedLinkLoss + 9d, minLinkDrTarget + 10d);
                dr = Math.Max(dr, hiSnrInjDrTarget + 4);
            }
            else
            {
                double maxLinkDrTarget = maxDrAvailable - lowSnrTarget;
                // The target rises from max(15, maxDr − 20) in proportion to loss / (maxDr − 8.5).
                // With maxDr 45 and a loss of 18.25: 25 + 0.5 × 20 = 35; any loss of 36.5 or more
                // reaches 45.
                dr = Math.Max(15d, maxDrAvailable - deltaMinMaxLinkLoss);
                dr += Math.Max(0d, Math.Min(1d, estimatedLinkLoss / maxLinkDrTarget) * deltaMinMaxLinkLoss);    // reduce the target to favour the snr for short links
            }

            drTarget = Math.Min(maxDrAvailable, dr);
            // hiSnrInjDrTarget never exceeds the final target.
            hiSnrInjDrTarget = Math.Min(hiSnrInjDrTarget, drTarget);
        }

        private TimeSpan ComputeAllowedTime(double requiredDr)
        {
            // The scale runs from 20 dB below maxDrAvailable up to maxDrAvailable; a target at or
            // below the bottom gets the minimum time.
            double minDr = Math.Min(maxDrAvailable - deltaMinMaxLinkLoss, requiredDr);
            double diff = requiredDr - minDr;
            // With maxDr 45 and a requirement of 35 dB: minDr = 25, so coef = 10/20 = 0.5.
            double coef = Math.Max(0d, Math.Min(1d, diff / (maxDrAvailable - minDr)));

            double minAcqTime = acquisitionContext.TimeMinLinkLoss.TotalSeconds;
            double diffTime = acquisitionContext.TimeMaxLinkLoss.TotalSeconds - acquisitionContext.TimeMinLinkLoss.TotalSeconds;

            if (acquisitionContext.DetectecLinkPropertiesAndDecisions.ponDefined || acquisitionContext.DetectecLinkPropertiesAndDecisions.ponDetected)
            {
                // PON links start from the midpoint of the min–max time span.
                minAcqTime = minAcqTime + diffTime / 2d;
            }

            // The result is interpolated toward TimeMaxLinkLoss. With 30 s and 90 s and a coef of
            // 0.5 it gives 60 s; for PON the minimum becomes 60 s and the result 75 s.
            return TimeSpan.FromSeconds(minAcqTime + coef * (acquisitionContext.TimeMaxLinkLoss.TotalSeconds - minAcqTime));
        }

        /// <summary>
        /// Finds the first AquisitionSpec with the best resolution after filtering the available AquisitionSpec in <code>acqSpecs</code>
        /// <para/>
        /// First the filtered specs are contrained to <code>requiredSaturationLinkLoss</code> with a complete tolerance : [requiredSaturationLinkLoss, +infinity[
        /// <para/>
        /// If no spec match, the constrain is ajusted to : [requiredSaturationLinkLoss + 1, +infinity[
        /// <para/>
        /// If still no spec match  : [requiredSaturationBoundMin - 0.8, +infinity[
        /// </summary>
        private AcquisitionSpec FindAcqSpecResolutionPriority(AcquisitionSpecCollection acqSpecs, AcquisitionSpec higherGainAcqSpec, TimeSpan allowedTime, double dzImprovementRatio, double signalStep, double requiredSaturationLinkLoss, double overlap)
        {
            // The lower bound is the higher-gain spec's saturation plus overlap. The deadzone
            // limit is dzImprovementRatio times that spec's expected deadzone at signalStep.
            double requiredSaturationBoundMin = higherGainAcqSpec.SaturationLinkLoss + overlap;
            AcquisitionSpecCollection filteredSpecs = acqSpecs.FilterByDeadzone(signalStep, dzImprovementRatio * higherGainAcqSpec.ComputeExpectedDeadzone(signalStep));
            filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(requiredSaturationLinkLoss, requiredSaturationBoundMin, allowedTime);

            AcquisitionSpec aspec = filteredSpecs.FindBestResolutionSpec(signalStep, requiredSaturationBoundMin);
            if (aspec == null)
            {
                filteredSpecs = acqSpecs.FilterByDeadzone(signalStep, dzImprovementRatio * higherGainAcqSpec.ComputeExpectedDeadzone(signalStep));
                filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(requiredSaturationLinkLoss + 1, requiredSaturationBoundMin, allowedTime);
                aspec = filteredSpecs.FindBestResolutionSpec(signalStep, requiredSaturationBoundMin);
            }

            if (aspec == null)
            {
                requiredSaturationBoundMin -= 0.8d;
                filteredSpecs = acqSpecs.FilterByDeadzone(signalStep, dzImprovementRatio * higherGainAcqSpec.ComputeExpectedDeadzone(signalStep));
                filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(requiredSaturationLinkLoss + 1, requiredSaturationBoundMin, allowedTime);
                aspec = filteredSpecs.FindBestResolutionSpec(signalStep, requiredSaturationBoundMin);
            }
            return aspec;
        }

        private AcquisitionSpec FindAcqSpecResolutionPriorityWithRmsNoise(AcquisitionSpecCollection acqSpecs, AcquisitionSpec higherGainAcqSpec, TimeSpan allowedTime,
            double dzImprovementRatio, double signalStep, double requiredSaturationLinkLoss, double rmsNoiseLinkLoss)
        {
            // The deadzone is limited relative to the adjacent higher spec, so each slice keeps or
            // improves on its resolution.
            AcquisitionSpecCollection filteredSpecs = acqSpecs.FilterByDeadzone(signalStep, dzImprovementRatio * higherGainAcqSpec.ComputeExpectedDeadzone(signalStep));
            
            filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(requiredSaturationLinkLoss, rmsNoiseLinkLoss, allowedTime);

            AcquisitionSpec aspec = filteredSpecs.FindBestResolutionSpec(signalStep, rmsNoiseLinkLoss);
            // Second try: the lower saturation bound is raised by 1 dB.
            if (aspec == null)
            {
                filteredSpecs = acqSpecs.FilterByDeadzone(signalStep, dzImprovementRatio * higherGainAcqSpec.ComputeExpectedDeadzone(signalStep));
                filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(requiredSaturationLinkLoss + 1, rmsNoiseLinkLoss, allowedTime);
                aspec = filteredSpecs.FindBestResolutionSpec(signalStep, rmsNoiseLinkLoss);
            }

            if (aspec == null)
            {
                // Last try: the noise requirement is relaxed by 0.8 dB, with the saturation bound
                // still raised. Returns null when even this fails.
                rmsNoiseLinkLoss -= 0.8d;
                filteredSpecs = acqSpecs.FilterByDeadzone(signalStep, dzImprovementRatio * higherGainAcqSpec.ComputeExpectedDeadzone(signalStep));
                filteredSpecs = filteredSpecs.FilterAcqSpecLinkLoss(requiredSaturationLinkLoss + 1, rmsNoiseLinkLoss, allowedTime);
                aspec = filteredSpecs.FindBestResolutionSpec(signalStep, rmsNoiseLinkLoss);
            }

            return aspec;
        }
    }
}
