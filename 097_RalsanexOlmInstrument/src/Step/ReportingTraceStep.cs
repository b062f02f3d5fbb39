/*
 * Builds a reporting trace for the current wavelength from an existing single-pulse trace. It
 * measures the spread of event curve levels and picks the final-analysis trace whose noise floor
 * best matches that spread plus 8. It clones that trace and strips it down, then acquires one or
 * two extra gain stages with matching sampling and range. The result is added to ReportingTraces.
 * Every path returns null, and no trace is added when no candidate or spec is found.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.Instrument.Step
{
    /// <summary>
    /// Acquires traces at each wavelength that are appropriate for use in selecting a certain trace from
    /// within a measurement for reporting.  ie. if we're removing connectors during a removal test, we want
    /// to show the power response of the trace with the connectors removed.
    /// </summary>
    class ReportingTraceStep : StepBase
    {
        #region construction

        internal ReportingTraceStep()
        {
        }

        #endregion construction

        
        #region Behavior

        internal override StepBase  Execute()
        {
 	        // determine the range of curve heights
 	        double curveMinHeight = double.PositiveInfinity;
 	        double curveMaxHeight = double.NegativeInfinity;
            
            foreach(LinkElement le in acquisitionContext.Measure.LinkElements)
            {
                PhysicalEvent ev = le.PhysicalEvents.FindByWavelength(CurrentOtdrParameters.Wavelength).PhysicalEvent;
                // Infinite and NaN levels are skipped. If every level is skipped, the spread is
                // -∞, so every noise difference is +∞, no trace is chosen, and the method returns
                // null.
                if(!(double.IsInfinity(ev.CurveLevel) || double.IsNaN (ev.CurveLevel)))
                {
                    curveMaxHeight = Math.Max(curveMaxHeight, ev.CurveLevel);
                    curveMinHeight = Math.Min (curveMinHeight, ev.CurveLevel);
                }
            }
            double curveHeightRange = curveMaxHeight - curveMinHeight;

            OtdrParameters otdrParameters = acquisitionContext.Measure.OtdrParameters.CreateForWavelength(CurrentOtdrParameters.Wavelength);
            // The end of the trace is the time of flight over the link plus the launch and receive
            // fiber lengths, using the first fiber characteristics.
            double endOfTrace = otdrParameters.PhysicalFiberCharacteristics[0]
                .ConvertDistanceToTimeOfFlight(acquisitionContext.Measure.LinkLength
                + acquisitionContext.Measure.LaunchFiberLength +acquisitionContext.Measure.ReceiveFiberLength);
            
            // Each matching trace's range end, scaled by 0.99, updates the running maximum. If no trace
            // matches, the result stays -∞, and endOfTrace then excludes every trace.
            double maxRangePreviousTrace = double.NegativeInfinity;
            foreach (SinglePulseTrace spt in acquisitionContext.SinglePulseTraces)
            {
                if (Math.Abs(spt.Wavelength - CurrentOtdrParameters.Wavelength) >= 1.0e-9)
                    continue;
                else
                    maxRangePreviousTrace = Math.Max(maxRangePreviousTrace, 
                        spt.AcquisitionDatas[0].RangeEnd * 0.99);
            }
            // For example, an end of 300 µs with a largest matching RangeEnd of 250 µs gives 247.5
            // µs.
            endOfTrace = Math.Min(endOfTrace, maxRangePreviousTrace);
            // For example, curve levels from -20 to -5 give a spread of 15, so the required noise
            // floor is 23.
            double noiseFloorRqd = curveHeightRange + 8;

                  
            // search for SPT with appropriate noise floor

            SinglePulseTrace FixedNoiseTrace = null;
            SinglePulseTrace FixedNoiseTraceCutOverTail = null;

            // fixed noise spt
            double minNoiseDiff = double.PositiveInfinity;

            // spt cut over spike
            double minNoiseDiffCutOverSpike = double.PositiveInfinity;
            
            // A candidate must be at this wavelength and tagged for final analysis. It must also
            // reach endOfTrace and start within 1 µs of zero, so tailing traces are left out.
            foreach (SinglePulseTrace spt in acquisitionContext.SinglePulseTraces)
                {
                    if (Math.Abs(spt.Wavelength - CurrentOtdrParameters.Wavelength) > 1.0e-9)
                        continue;
                   
                    if(!OlmMeasurement.IsTraceFinalAnalysis(spt))
                        continue;   
                   
                    // make sure spt will contain endOfTrace
                    if(spt.AcquisitionDatas[0].RangeEnd < endOfTrace)
                        continue;
                    
                    // make sure this isn't a tailing SPT (tailings don't extend the entire trace)
                    if(spt.AcquisitionDatas[0].RangeStart > 0.000001)
                    {
                        continue;
                    }

                    // fix noise spt
                    double diffOtdr = Math.Abs(spt.AcquisitionDatas[0].RmsNoiseLinkLoss -
                        noiseFloorRqd);
                    
                    // Keeps the trace whose noise is closest to the required value. On a tie, the
                    // earlier trace stays.
                    if (Math.Abs(diffOtdr) < minNoiseDiff)
                    {
                        FixedNoiseTrace = spt;
                        minNoiseDiff = diffOtdr;
                    }

                    // spt cut over spike: only SPTs whose noise floor, raised by one, exceeds the required one
                    if (spt.AcquisitionDatas[0].RmsNoiseLinkLoss + 1 > noiseFloorRqd &&
                        diffOtdr < minNoiseDiffCutOverSpike)
                    {
                        // this spt could be used to cut over the spt with noise floor slightly higher
                        FixedNoiseTraceCutOverTail = spt;
                        minNoiseDiffCutOverSpike = diffOtdr;
                    }
                    
                } // for trace

            // no Fixed Noise SPT can be found.
            if(FixedNoiseTrace == null)
            {
              return null;
            }

            SinglePulseTrace sptToUse = null;
            // A cut-over candidate is preferred. For example, with 23 required, a trace at 22.5
            // qualifies because 23.5 > 23, while one at 21.8 does not. The selection is cloned, so
            // the stored trace is left as it was.
            if (FixedNoiseTraceCutOverTail != null)                        
                sptToUse = (SinglePulseTrace)(FixedNoiseTraceCutOverTail.Clone());
            else
                sptToUse = (SinglePulseTrace)(FixedNoiseTrace.Clone());
                           
            // The clone keeps no events and no raw samples. Its first acquisition data becomes the
            // base stage.
            sptToUse.EventTable.Clear();
            sptToUse.RawSamples = null;
            
            AcquisitionData acqData = sptToUse.AcquisitionDatas[0];

            // The high-bandwidth filter is capped at 40 MHz, and the low-bandwidth filter is set
            // to the same value.
            acqData.HighBandwidthFilter = Math.Min(acqData.HighBandwidthFilter, 40e6);
            acqData.LowBandwidthFilter = acqData.HighBandwidthFilter;

            // A delay below -10 ns is folded into RangeStart. A delay of -50 ns on a RangeStart of
            // 1 µs gives 1.05 µs, with the delay set to 0.
            if (acqData.PulseSamplingDelay < -1e-8)
            {
                acqData.RangeStart -= acqData.PulseSamplingDelay;
                acqData.PulseSamplingDelay = 0;
                sptToUse.RangeStart = acqData.RangeStart;
            }


            // if there are > 50k samples, downsample
            if(acqData.SummedSamples.Length > 50000 && 
                acqData.DeltaT < 1.01e-7)
            {
                double newResolution;
                
                // With a 1 µs pulse at 10 ns sampling, the ratio is 100, so the new resolution is
                // 50 ns. Otherwise the sampling period is doubled.
                if(acqData.NominalPulseWidth / acqData.DeltaT > 20)
                {
                    newResolution = acqData.NominalPulseWidth / 20;
                }
                else // if pretty much sampled at 100MSa/s
                {
                    newResolution = acqData.DeltaT * 2;
                }
                
                acqData = AcquisitionDataTools.DownSampleAcqData(acqData, newResolution);
                sptToUse.AcquisitionDatas[0] = acqData;
                sptToUse.SamplingPeriod = acqData.DeltaT;
            }

            // normalized acq:  notice NormalizationGainAppliedForStitch = 1
            AcquisitionSettingsQuery query;
            AcquisitionSpecCollection specs;
            AcquisitionSpec spec;
            // The reciprocal of the base stitch gain is applied further down to
            // ExpectedInjectionLinear.
            double normalizationFactor = 1 / acqData.NormalizationGainAppliedForStitch;

            query = new AcquisitionSettingsQuery();
            
            query.Wavelength = CurrentOtdrParameters.Wavelength;
            query.AcquisitionTime = TimeSpan.FromMilliseconds(3000);
            // The query mirrors the base trace within ±15%, using tau = 1/(2π·bandwidth). At 10
            // MHz tau is about 15.9 ns, so a 100 ns pulse spans about 6.28 tau, giving a range of
            // about 5.34 to 7.23.
            query.MinSamplesPerPulse = acqData.NominalPulseWidth / acqData.DeltaT * 0.85;
            query.MaxSamplesPerPulse = acqData.NominalPulseWidth / acqData.DeltaT * 1.15;
            query.MinTauPerPulse = acqData.NominalPulseWidth / 
                (1 / (2 * Math.PI * acqData.Bandwidth)) * 0.85;
            query.MaxTauPerPulse = acqData.NominalPulseWidth / 
                (1 / (2 * Math.PI * acqData.Bandwidth)) * 1.15;
            query.MinSamplesPerTau =
                1 / (2 * Math.PI * acqData.Bandwidth) / acqData.DeltaT * 0.95;
            query.NumberOfSamplesLimit = (int)(acqData.SummedSamples.Length * 1.2);
            query.RepetitionPeriod = acqData.RepetitionPeriod;
            query.Mode = AcquisitionSettingsQueryMode.LinkEvents;
            query.Pulse = acqData.NominalPulseWidth;
            specs = Otdr.GenerateAcquisitionSpecs(query);

            AcquisitionSpecCollection specsSubset;
            double specLowText = 13;
            double highLossSaturation = -2.5;

            // in high loss regime
            if (acqData.SaturationLinkLoss > highLossSaturation)
            {
                acqData.GainMode = 2;

                // low text corresponds to the capacity to detect high loss regime
                // that is lower than saturation one
                specsSubset = specs.FilterAcqSpecLinkLoss(highLossSaturation, acqData.SaturationLinkLoss + specLowText);
                // The first attempt looks for the quickest spec between -2.5 and saturation + 13.
                spec = specsSubset.FindQuickestAcqSpec(highLossSaturation, acqData.SaturationLinkLoss + specLowText);

                if (spec == null)
                {
                    // The fallback uses ±5 around saturation, floored at -2.5. Its noise limit is
                    // min(max(0, saturation) + 13, highest noise) − 0.01. For example, a
                    // saturation of 1 gives bounds of -2.5 and 6 and a limit of min(14, highest
                    // noise) − 0.01.
                    specsSubset = specs.FilterAcqSpecLinkLoss(Math.Max(highLossSaturation, acqData.SaturationLinkLoss - 5), acqData.SaturationLinkLoss + 5);
                    double specNoiseLimit = Math.Min(Math.Max(0, acqData.SaturationLinkLoss) + specLowText, specsSubset.MaxRmsNoiseLinkLoss) - 0.01;
                    specsSubset = specsSubset.FilterAcqSpecLinkLoss(100, specNoiseLimit);
                    spec = specsSubset.FindQuickestAcqSpec(100, specNoiseLimit);
                }

                // With no usable spec, the step ends without adding a reporting trace.
                if (spec == null)
                {
                    return null;
                }

                // Acquisitions are never shorter than 200 ms.
                if(spec.PipelineSettings.AcquisitionTime.TotalMilliseconds < 200)
                {
                    spec = spec.AdjustedTimeSpec(TimeSpan.FromMilliseconds(200));
                }

                // Sampling resolution, range, offset and filter are copied from the base trace so
                // the stages line up.
                spec.PipelineSettings.SamplingResolution = acqData.BaseClockPeriod / 
                    acqData.NumberOfPhases * acqData.NumberOfAddedSamplesDecimation;
                spec.PipelineSettings.Range = acqData.RangeEnd;
                spec.PipelineSettings.AcquisitionOffset = Math.Max(0, acqData.PulseSamplingDelay);
                spec.PipelineSettings.NumericFilterBandwidth = acqData.HighBandwidthFilter;
                Otdr.AddPipelineAcquisition(spec.PipelineSettings);
                AcquisitionDataCollection collaboratorAcqDatas = Otdr.GetPipelineResults(true);
                acqData = collaboratorAcqDatas[0];
                acqData.GainMode = 1;
                sptToUse.AcquisitionDatas.Add(acqData);
                AddAcqDataToStepCollection(acqData);
                
            }
            else
            {
                acqData.GainMode = 2;
            }

            // Here acqData is the new gain-1 stage in the high-loss case and the base stage
            // otherwise.
            acqData.NormalizationGainAppliedForStitch = 1;
            acqData.ExpectedInjectionLinear *= normalizationFactor;

            
            {
                double specHighTextStandard;
                if (acqData.SaturationLinkLoss > highLossSaturation)
                {
                    // The upper noise bound is 13 above either the link-loss saturation or the
                    // Fresnel saturation, depending on the regime.
                    specHighTextStandard = acqData.SaturationLinkLoss + specLowText;
                }
                else
                {
                    // in low loss regime: set the high text from the fresnel saturation.
                    specHighTextStandard = acqData.FresnelSaturationLinkLoss + specLowText;
                }
                specsSubset = specs.FilterAcqSpecLinkLoss(100, specHighTextStandard);
                // The lowest saturation reachable under that bound sets the lower limit for
                // choosing the quickest spec.
                double specMaxPossibleMin = specsSubset.MinSaturationLinkLoss;
                specsSubset = specs.FilterAcqSpecLinkLoss(specMaxPossibleMin + 0.1, specHighTextStandard - 0.01);
                spec = specsSubset.FindQuickestAcqSpec(specMaxPossibleMin + 0.01, specHighTextStandard);
                if(spec.PipelineSettings.AcquisitionTime.TotalMilliseconds < 200)
                {
                    spec = spec.AdjustedTimeSpec(TimeSpan.FromMilliseconds(200));
                }
                
                spec.PipelineSettings.SamplingResolution = acqData.BaseClockPeriod / 
                    acqData.NumberOfPhases * acqData.NumberOfAddedSamplesDecimation;
                spec.PipelineSettings.Range = acqData.RangeEnd;
                spec.PipelineSettings.AcquisitionOffset = Math.Max(0, acqData.PulseSamplingDelay);
                spec.PipelineSettings.NumericFilterBandwidth = acqData.HighBandwidthFilter;
                Otdr.AddPipelineAcquisition(spec.PipelineSettings);
                AcquisitionDataCollection collaboratorAcqDatas2 = Otdr.GetPipelineResults(true);
                acqData = collaboratorAcqDatas2[0];
                // This stage is marked GainMode 0 and its stitch gain is set to 1.
                acqData.GainMode = 0;
                acqData.NormalizationGainAppliedForStitch = 1;
                if(acqData.SaturationLinkLoss > highLossSaturation)
                {
                    // In the high-loss regime the saturation level is multiplied by 10^(saturation
                    // − (-2.5)). For example, a saturation of -1 gives 10^1.5, about 31.6.
                    acqData.SaturationLevelLinear *= Math.Pow(10, acqData.SaturationLinkLoss - 
                        highLossSaturation);
                }
                sptToUse.AcquisitionDatas.Add(acqData);
                AddAcqDataToStepCollection(acqData);
            }
            
            
              // ajust acquisition start index
                if(sptToUse.AcquisitionDatas.Count > 0)
                {
                    // Every stage added after the first takes the base stage's RangeStart, which
                    // already includes any folded-in delay.
                    double acquisitionStartIndex = sptToUse.AcquisitionDatas[0].RangeStart;
                    
                    for(int TraceId = 1; TraceId < sptToUse.AcquisitionDatas.Count; TraceId ++)
                    {
                        sptToUse.AcquisitionDatas[TraceId].RangeStart = acquisitionStartIndex;
                    }
                }

            // The finished trace is added to the context's reporting traces.
            acquisitionContext.ReportingTraces.Add(sptToUse);

            return null;
        }
        #endregion Behavior
    }
}
