/*
 * Builds one stitched trace from acquisitions of the same fiber taken at Low, Normal and High
 * gain. CombineHrdAcqDatas first calibrates the Normal acquisition against a reference reflection
 * to get a normalization exponent, copies that exponent to every acquisition, and then derives
 * each other acquisition's stitch gain: Low from the same reference reflection, High by comparing
 * its samples with the Normal ones in AdjustStitchGain. StitchHrdAcquisitionDatas then walks the
 * samples with a small state machine that picks the Low, Normal or High trace for each sample,
 * scaled onto a common level. The gain and exponent fields of the input acquisitions are rewritten
 * along the way, so a call changes its inputs.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public class HrdTraceNormalization
    {
        /// <summary>
        /// Copy of the last acquisition passed to AdjustStitchGain; its samples mark which values
        /// were used as gain candidates and are null when debug data is off. The field stays null
        /// until AdjustStitchGain runs.
        /// </summary>
        private AcquisitionData acqDataSamplesUsed;
        public AcquisitionData AcqDataSamplesUsed { get { return acqDataSamplesUsed; } }

        /// <summary>
        /// When true, AdjustStitchGain allocates a per-sample array recording the High samples that
        /// produced gain candidates; it is false with the parameterless constructor.
        /// </summary>
        private bool debugDataEnable;

        public HrdTraceNormalization()
        {
        }

        public HrdTraceNormalization(bool enableDebugData)
        {
            this.debugDataEnable = enableDebugData;
        }

        /// <summary>
        /// A Normal-gain entry is required: without one, normalGainAcqData stays null and the
        /// exponent copy in the second loop throws. The Normal exponent must be computed before the
        /// second loop, because normalizing the Low entry reads NormalizationExponent to derive its
        /// stitch gain.
        /// </summary>
        public AcquisitionData CombineHrdAcqDatas(AcquisitionDataCollection acqDatas, PhysicalEvent referenceElement)
        {
            AcquisitionData normalGainAcqData=null;
            foreach (AcquisitionData currentResult in acqDatas)
            {
                if ((GainMode)currentResult.GainMode == GainMode.Normal)
                {
                    normalGainAcqData = currentResult;
                    NormalizeHrdAcqDataWithInternalReflectance(currentResult, referenceElement);
                    break;
                }
            }

            // Every acquisition, including the Normal one, receives the Normal exponent before its
            // own gain is set. If several High entries exist, each one is adjusted, but only the
            // last is kept as delayedGainAcqData.
            AcquisitionData delayedGainAcqData = null;
            foreach (AcquisitionData currentResult in acqDatas)
            {
                currentResult.NormalizationExponent = normalGainAcqData.NormalizationExponent;
                if ((GainMode)currentResult.GainMode == GainMode.Low)
                {
                    NormalizeHrdAcqDataWithInternalReflectance(currentResult, referenceElement);
                    continue;
                }
                
                if ((GainMode)currentResult.GainMode == GainMode.High)
                {
                    delayedGainAcqData = currentResult;
                    AdjustStitchGain(normalGainAcqData, currentResult, referenceElement);
                    continue;
                }
            }

            // Without a High acquisition, the PonTailingCorrectionList of the result is taken from
            // the Normal one.
            if (delayedGainAcqData == null)
            {
                delayedGainAcqData = normalGainAcqData;
            }

            AcquisitionData stitchedAcqData = StitchHrdAcquisitionDatas(acqDatas);

            stitchedAcqData.PonTailingCorrectionList = delayedGainAcqData.PonTailingCorrectionList;
            return stitchedAcqData;
        }

        /// <summary>
        /// Within this method the Low trace is held in normalGainAcqDatas, Normal in
        /// positiveGainAcqDatas and High in negativeGainAcqDatas. Low and Normal entries are
        /// required, and High is optional. The output has the Normal trace's length, and the other
        /// traces are read at the same indices.
        /// </summary>
        private AcquisitionData StitchHrdAcquisitionDatas(AcquisitionDataCollection acquisitionDatas)
        {
            AcquisitionData normalGainAcqDatas = null;
            AcquisitionData positiveGainAcqDatas = null;
            AcquisitionData negativeGainAcqDatas = null;

            foreach (AcquisitionData currentAcquisitionData in acquisitionDatas)
            {
                switch((GainMode)currentAcquisitionData.GainMode)
                {
                    case GainMode.Low:
                        normalGainAcqDatas = currentAcquisitionData;
                        break;
                    case GainMode.Normal:
                        positiveGainAcqDatas = currentAcquisitionData;
                        break;
                    case GainMode.High:
                        negativeGainAcqDatas = currentAcquisitionData;
                        break;
                }
            }

            // Brings Low samples onto the Normal level: the Low stitch gain times the ratio of
            // averaging counts. For example, a gain of 4 with Normal averaging 1000 and Low
            // averaging 500 gives 8.
            float normalStitchNormalizationFactor = (float)(normalGainAcqDatas.NormalizationGainAppliedForStitch * positiveGainAcqDatas.TotalAveraging / normalGainAcqDatas.TotalAveraging);
            float positiveGainNormalizationGainApplied = 1;
            float staticNormalizationFactorIfReflectionFoundOnThreshold = normalStitchNormalizationFactor;
            float staticNormalizationFactorIfReflectionFoundOnThreshold2 = positiveGainNormalizationGainApplied;

            // (8 + 2.5) / 5 gives 10^2.1, about 125.9, and 8 / 5 gives 10^1.6, about 39.8. The
            // switch into Low uses the larger factor, while the exit test on the Low sample uses
            // the smaller factor with the saturation term further cut by 10^0.5, about 3.16, so
            // the switch has hysteresis.
            double staticThresholddBm = 8;
            double minimumAcquisitionDelaySqrdBm = 2.5;

            float stichLinarThreshold = (float)Math.Max(normalGainAcqDatas.UnfilteredRawDataRmsNoise * Math.Pow(10, (staticThresholddBm + minimumAcquisitionDelaySqrdBm) / 5),
                positiveGainAcqDatas.FresnelSaturationLevelLinear * positiveGainAcqDatas.TotalAveraging / normalStitchNormalizationFactor);
            float stichLinearThresholdForFixedGain = (float)Math.Max(normalGainAcqDatas.UnfilteredRawDataRmsNoise * Math.Pow(10, (staticThresholddBm) / 5),
                positiveGainAcqDatas.FresnelSaturationLevelLinear * positiveGainAcqDatas.TotalAveraging / Math.Pow(10, minimumAcquisitionDelaySqrdBm / 5) / normalStitchNormalizationFactor);

            // These stay at negative infinity when there is no High trace, so no sample compares
            // below them and the High trace is never selected.
            float reflectionFoundStichLinearThreshold = float.NegativeInfinity;
            float reflectionFoundStichLinearThresholdForFixedGain = float.NegativeInfinity;
            AcquisitionData returnAcqData = null;

            // Every factor and threshold in this block uses the gains before they are divided
            // below. The rescaling makes High the unscaled reference, so High samples are copied
            // unchanged while the Normal and Low factors are divided by the High gain and scaled
            // by the High-to-Normal averaging ratio.
            if (negativeGainAcqDatas != null)
            {
                float negativeGainNormalizationGainApplied = (float)(negativeGainAcqDatas.NormalizationGainAppliedForStitch * positiveGainAcqDatas.TotalAveraging / negativeGainAcqDatas.TotalAveraging);
                staticNormalizationFactorIfReflectionFoundOnThreshold = (float)(staticNormalizationFactorIfReflectionFoundOnThreshold / negativeGainAcqDatas.NormalizationGainAppliedForStitch * negativeGainAcqDatas.TotalAveraging / positiveGainAcqDatas.TotalAveraging);
                staticNormalizationFactorIfReflectionFoundOnThreshold2 = (float)(staticNormalizationFactorIfReflectionFoundOnThreshold2 / negativeGainAcqDatas.NormalizationGainAppliedForStitch * negativeGainAcqDatas.TotalAveraging / positiveGainAcqDatas.TotalAveraging);
                // This threshold uses the larger 10^2.1 factor and governs leaving High. The one
                // below uses 10^1.6, with the saturation term cut by about 3.16, and governs
                // entering High, so the Normal sample must drop below the lower value to enter and
                // rise above the higher one to leave.
                reflectionFoundStichLinearThreshold = (float)Math.Min(positiveGainAcqDatas.UnfilteredRawDataRmsNoise * Math.Pow(10,(staticThresholddBm + minimumAcquisitionDelaySqrdBm) / 5),
                    negativeGainAcqDatas.FresnelSaturationLevelLinear * negativeGainAcqDatas.TotalAveraging * negativeGainNormalizationGainApplied);
                reflectionFoundStichLinearThresholdForFixedGain = (float)Math.Min(positiveGainAcqDatas.UnfilteredRawDataRmsNoise * Math.Pow(10, (staticThresholddBm) / 5),
                    negativeGainAcqDatas.FresnelSaturationLevelLinear * negativeGainAcqDatas.TotalAveraging / Math.Pow(10, minimumAcquisitionDelaySqrdBm / 5) * negativeGainNormalizationGainApplied);

                // The stored gains of the input Normal and Low acquisitions are rewritten relative
                // to High, and High's gain becomes 1. The output Fresnel level below uses the
                // rewritten Low gain.
                positiveGainAcqDatas.NormalizationGainAppliedForStitch  /= negativeGainAcqDatas.NormalizationGainAppliedForStitch;
                normalGainAcqDatas.NormalizationGainAppliedForStitch /=  negativeGainAcqDatas.NormalizationGainAppliedForStitch;
                negativeGainAcqDatas.NormalizationGainAppliedForStitch = 1;

                // The output takes its metadata from the High trace when one exists, otherwise
                // from Normal, and shares that trace's offset array instead of building a new one.
                returnAcqData = negativeGainAcqDatas.CloneWithoutSamples();
                returnAcqData.SummedOffsetSamples = negativeGainAcqDatas.SummedOffsetSamples;
            }
            else
            {
                returnAcqData = positiveGainAcqDatas.CloneWithoutSamples();
                returnAcqData.SummedOffsetSamples = positiveGainAcqDatas.SummedOffsetSamples;
            }
            returnAcqData.FresnelSaturationLevelLinear = normalGainAcqDatas.FresnelSaturationLevelLinear * normalGainAcqDatas.NormalizationGainAppliedForStitch;
            returnAcqData.SummedSamples = new float[positiveGainAcqDatas.SummedSamples.Length];
            float[] returnAcqDataSummedSamples = returnAcqData.SummedSamples;

            // Stitching starts on the Normal trace. nextGainMode names the trace used for the
            // current sample; each case writes sample i and may switch the trace used from the
            // next sample on.
            GainMode nextGainMode = GainMode.Normal;

            for(int i=0;i<returnAcqDataSummedSamples.Length;i++)
            {
                switch (nextGainMode)
                {
                    // Low is left only when the Low sample itself falls below the lower exit
                    // threshold. The sample where it drops is already taken from High when Normal
                    // is below the High entry threshold, otherwise from Normal.
                    case GainMode.Low:
                        if (normalGainAcqDatas.SummedSamples[i] < stichLinearThresholdForFixedGain)
                        {
                            if (positiveGainAcqDatas.SummedSamples[i] < reflectionFoundStichLinearThresholdForFixedGain)
                            {
                                nextGainMode = GainMode.High;
                                returnAcqDataSummedSamples[i] = negativeGainAcqDatas.SummedSamples[i];
                            }
                            else
                            {
                                nextGainMode = GainMode.Normal;
                                returnAcqDataSummedSamples[i] = positiveGainAcqDatas.SummedSamples[i] * staticNormalizationFactorIfReflectionFoundOnThreshold2;
                            }

                        }
                        else
                        {
                            returnAcqDataSummedSamples[i] = normalGainAcqDatas.SummedSamples[i] * staticNormalizationFactorIfReflectionFoundOnThreshold;
                        }
                        break;
                    // A Normal sample above stichLinarThreshold times the Low factor switches to
                    // Low, and one below the High entry threshold switches to High; otherwise
                    // Normal is kept. Without a High trace, the second test is against negative
                    // infinity and never passes.
                    case GainMode.Normal:
                        if (positiveGainAcqDatas.SummedSamples[i] > stichLinarThreshold * normalStitchNormalizationFactor)
                        {
                            returnAcqDataSummedSamples[i] = normalGainAcqDatas.SummedSamples[i] * staticNormalizationFactorIfReflectionFoundOnThreshold;
                            nextGainMode = GainMode.Low;
                        }
                        else
                        {
                            if (positiveGainAcqDatas.SummedSamples[i] < reflectionFoundStichLinearThresholdForFixedGain)
                            {
                                returnAcqDataSummedSamples[i] = negativeGainAcqDatas.SummedSamples[i];
                                nextGainMode = GainMode.High;
                            }
                            else
                            {
                                returnAcqDataSummedSamples[i] = positiveGainAcqDatas.SummedSamples[i] * staticNormalizationFactorIfReflectionFoundOnThreshold2;
                            }
                        }
                        break;
                    case GainMode.High:
                        // The Boosted trace is left only once the Normal sample rises above the
                        // higher entry threshold. The next trace depends on the Normal level.
                        if (positiveGainAcqDatas.SummedSamples[i] > reflectionFoundStichLinearThreshold)
                        {
                            if (positiveGainAcqDatas.SummedSamples[i] > stichLinarThreshold * normalStitchNormalizationFactor)
                            {
                                returnAcqDataSummedSamples[i] = normalGainAcqDatas.SummedSamples[i] * staticNormalizationFactorIfReflectionFoundOnThreshold;
                                nextGainMode = GainMode.Low;
                            }
                            else
                            {
                                returnAcqDataSummedSamples[i] = positiveGainAcqDatas.SummedSamples[i] * staticNormalizationFactorIfReflectionFoundOnThreshold2;
                                nextGainMode = GainMode.Normal;
                            }
                        }
                        else
                        {
                            returnAcqDataSummedSamples[i] = negativeGainAcqDatas.SummedSamples[i];
                        }
                        break;

                }

            }


            return returnAcqData;
        }

        /// <summary>
        /// Stateless variant of the stitch: each sample takes High when the Normal sample is below
        /// one threshold, Low when it is above stichThreshold, and Normal otherwise. It keeps
        /// Normal as the unscaled reference, scales High samples, offsets and noise figures up by
        /// positiveGainNormalizationGainApplied, and leaves the input gains unchanged.
        /// </summary>
        private AcquisitionData StitchHrdAcquisitionDatasOld(AcquisitionDataCollection acquisitionDatas)
        {
            AcquisitionData normalGainAcqDatas = null;
            AcquisitionData positiveGainAcqDatas = null;
            AcquisitionData negativeGainAcqDatas = null;

            foreach (AcquisitionData currentAcquisitionData in acquisitionDatas)
            {
                switch((GainMode)currentAcquisitionData.GainMode)
                {
                    case GainMode.Low:
                        normalGainAcqDatas = currentAcquisitionData;
                        break;
                    case GainMode.Normal:
                        positiveGainAcqDatas = currentAcquisitionData;
                        break;
                    case GainMode.High:
                        negativeGainAcqDatas = currentAcquisitionData;
                        break;
                }
            }
            double staticThresholddBm = 8;
            double negativeGainReflectionFoundStaticThresholddBm = double.NegativeInfinity;
            
            float normalStitchNormalizationFactor = (float)(normalGainAcqDatas.NormalizationGainAppliedForStitch * positiveGainAcqDatas.TotalAveraging / normalGainAcqDatas.TotalAveraging);
            float positiveGainNormalizationGainApplied = 1;
            AcquisitionData returnAcqData = null;

            if (negativeGainAcqDatas != null)
            {
                // The smaller of the Normal noise times 10^1.6 and half the High saturation level,
                // brought to the Normal scale by the High gain and the Normal averaging. Without a
                // High trace the value stays at negative infinity and High is never chosen.
                negativeGainReflectionFoundStaticThresholddBm = Math.Min(positiveGainAcqDatas.UnfilteredRawDataRmsNoise * Math.Pow(10, staticThresholddBm / 5),
                    0.5 * negativeGainAcqDatas.FresnelSaturationLevelLinear * negativeGainAcqDatas.NormalizationGainAppliedForStitch * positiveGainAcqDatas.TotalAveraging);

                positiveGainNormalizationGainApplied = (float)(negativeGainAcqDatas.NormalizationGainAppliedForStitch * positiveGainAcqDatas.TotalAveraging / negativeGainAcqDatas.TotalAveraging);

                returnAcqData = positiveGainAcqDatas.CloneWithoutSamples();

                returnAcqData.SummedOffsetSamples = new float[negativeGainAcqDatas.SummedOffsetSamples.Length];
                for (int i = 0; i < negativeGainAcqDatas.SummedOffsetSamples.Length; i++)
                {
                    returnAcqData.SummedOffsetSamples[i] = negativeGainAcqDatas.SummedOffsetSamples[i] * positiveGainNormalizationGainApplied;
                }

                returnAcqData.UnfilteredRawDataRmsNoise = negativeGainAcqDatas.UnfilteredRawDataRmsNoise * positiveGainNormalizationGainApplied;
                returnAcqData.HighBandwidthFilteredRawDataRmsNoise = negativeGainAcqDatas.HighBandwidthFilteredRawDataRmsNoise * positiveGainNormalizationGainApplied;
                returnAcqData.LowBandwidthFilteredRawDataRmsNoise = negativeGainAcqDatas.LowBandwidthFilteredRawDataRmsNoise * positiveGainNormalizationGainApplied;
            }
            else
            {
                returnAcqData = positiveGainAcqDatas.CloneWithoutSamples();
                returnAcqData.SummedOffsetSamples = positiveGainAcqDatas.SummedOffsetSamples;
            }
            
            // The larger of half the Normal saturation level and the Low noise times 10^1.6 at the
            // Normal scale, multiplied by the Normal averaging count; a Normal sample above it
            // takes the Low trace.
            double stichThreshold = Math.Max(0.5 * positiveGainAcqDatas.FresnelSaturationLevelLinear,
                normalGainAcqDatas.UnfilteredRawDataRmsNoise * Math.Pow(10,staticThresholddBm / 5) * normalGainAcqDatas.NormalizationGainAppliedForStitch / normalGainAcqDatas.TotalAveraging) * positiveGainAcqDatas.TotalAveraging;

            returnAcqData.FresnelSaturationLevelLinear = normalGainAcqDatas.FresnelSaturationLevelLinear * normalGainAcqDatas.NormalizationGainAppliedForStitch;
            returnAcqData.SummedSamples = new float[positiveGainAcqDatas.SummedSamples.Length];
            float[] returnAcqDataSummedSamples = returnAcqData.SummedSamples;
            for (int i = 0; i < returnAcqData.SummedSamples.Length; i++)
            {
                if (positiveGainAcqDatas.SummedSamples[i] < negativeGainReflectionFoundStaticThresholddBm)
                {
                    returnAcqDataSummedSamples[i] = negativeGainAcqDatas.SummedSamples[i] * positiveGainNormalizationGainApplied;
                }
                else
                    if (positiveGainAcqDatas.SummedSamples[i] > stichThreshold)
                    {
                        returnAcqDataSummedSamples[i] = normalGainAcqDatas.SummedSamples[i] * normalStitchNormalizationFactor;
                    }
                    else
                    {
                        returnAcqDataSummedSamples[i] = positiveGainAcqDatas.SummedSamples[i];
                    }
            }

            return returnAcqData;

        }

        /// <summary>
        /// Calibrates an acquisition against the reference event, whose position and reflectance
        /// are taken as known. The peak is searched from 1.5 distance units before the reference's
        /// time of flight to the pulse width plus 1.5 units after it, converted with the invariant
        /// fiber, and the pulse width is widened by 6 / (2π·Bandwidth). The mean around the peak,
        /// per averaging, is compared with 10^((60 + R/2)/5); for R = -40 this is 10^8.
        /// </summary>
        internal static void NormalizeHrdAcqDataWithInternalReflectance(AcquisitionData acqData, PhysicalEvent referenceElement)
        {

            PhysicalEvent endFaceReference = referenceElement;

            double pw = acqData.NominalPulseWidth + 6 * (1 / (2 * Math.PI * acqData.Bandwidth));
            double centerTimeOfFlight = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(endFaceReference.Position);
            double borderTimeOfFLight = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(1.5);        //Approximated to invariant fiber

            int borderIndexL = acqData.ConvertTraceTimeToSampleIndex(centerTimeOfFlight-borderTimeOfFLight);
            int borderIndexR = acqData.ConvertTraceTimeToSampleIndex(centerTimeOfFlight + pw + borderTimeOfFLight);

            int endFaceMaxIndex = DspTools.MaxIndex(acqData.SummedSamples, borderIndexL, borderIndexR);
            double reflectionAverage = DspTools.Mean(acqData.SummedSamples, endFaceMaxIndex - 1, endFaceMaxIndex + 1);

            double naturalLinearReflectance = Math.Pow(10, (60 + endFaceReference.Reflectance / 2) / 5);

            // Normal gain solves for the power-of-two exponent that maps the measured level onto
            // the expected one, offset by BaseSumBits. Other gains keep the exponent copied from
            // Normal and solve for NormalizationGainAppliedForStitch instead, so the Normal
            // exponent must already be set.
            if ((GainMode)acqData.GainMode == GainMode.Normal)
            {
                acqData.NormalizationExponent = Math.Log(naturalLinearReflectance / (reflectionAverage / (double)acqData.TotalAveraging / (double)acqData.NormalizationGainAppliedForStitch)) / Math.Log(2) + acqData.BaseSumBits;
            }
            else
            {
                acqData.NormalizationGainAppliedForStitch = (naturalLinearReflectance) / (reflectionAverage * Math.Pow(2, acqData.NormalizationExponent - acqData.BaseSumBits) / acqData.TotalAveraging);
            }

        }

        /// <summary>
        /// Starts from the typical APD and analog gain difference between the two acquisitions. It
        /// replaces that estimate with the median of per-sample ratios only when there are enough
        /// usable samples and the median stays close to the estimate.
        /// </summary>
        private void AdjustStitchGain(AcquisitionData normalGainAcqData, AcquisitionData acqDataToAdjust, PhysicalEvent referenceElement)
        {
            float[] normalGainSummedSamles = normalGainAcqData.SummedSamples;              
            double centerTimeOfFlight = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(referenceElement.Position);
            int centerOfFiberIndex = normalGainAcqData.ConvertTraceTimeToSampleIndex(centerTimeOfFlight);

            // 15e-9 seconds expressed in samples. With a DeltaT of 2.5e-9 this is 6, so the peak
            // is searched from 6 samples before the reference to 12 after it.
            int ponaReflectionSearchLimitsNrOfSamples = (int) (15e-9 / normalGainAcqData.DeltaT);
            int maxAmplitudeIndex = DspTools.MaxIndex(normalGainSummedSamles, centerOfFiberIndex - ponaReflectionSearchLimitsNrOfSamples, centerOfFiberIndex + 2*ponaReflectionSearchLimitsNrOfSamples); 

            int maxIndicesMinusLoopNreflectNr=0, maxIndicesPlusLoopNreflectNr=0;
            // The two walks measure how far the peak reaches on each side before a sample falls
            // below 0.45 of its height, and each count includes both the peak and the first sample
            // below. For a peak at 100 with samples 99 and 98 above the limit and 97 below it, the
            // left count is 4.
            double peakToNoiseDecision = 0.45 * normalGainSummedSamles[maxAmplitudeIndex];

            for (int i = maxAmplitudeIndex; i > 0; i--)
            {
                maxIndicesMinusLoopNreflectNr++;
                if (normalGainSummedSamles[i] < peakToNoiseDecision) break;
            }

            for (int i = maxAmplitudeIndex; i < normalGainSummedSamles.Length; i++)
            {
                maxIndicesPlusLoopNreflectNr++;
                if (normalGainSummedSamles[i] < peakToNoiseDecision) break;
            }

            // Ratio of averaging counts that brings the adjusted trace onto the Normal scale; for
            // example, 1000 over 250 gives 4.
            double numDiffTotalAveraging = (double)normalGainAcqData.TotalAveraging / (double)acqDataToAdjust.TotalAveraging;

            // Initial estimate 10^(Δ/5) from the typical gain difference; a difference of 5 gives
            // 10.
            acqDataToAdjust.NormalizationGainAppliedForStitch = Math.Pow(10, (normalGainAcqData.TypicalApdGain + normalGainAcqData.TypicalAnalogGain - acqDataToAdjust.TypicalApdGain - acqDataToAdjust.TypicalAnalogGain) / 5);

            // nonLinearitydB gives a noise factor of 10^1.2, about 15.8, and thresholddBm allows a
            // relative change of 10^0.1 - 1, about 0.259.
            double nonLinearitydB = 6;
            double thresholddBm = 0.5;

            double saturationThreshold = 0.6 * Math.Min(normalGainAcqData.FresnelSaturationLevelLinear * normalGainAcqData.TotalAveraging,
                acqDataToAdjust.FresnelSaturationLevelLinear * acqDataToAdjust.NormalizationGainAppliedForStitch * normalGainAcqData.TotalAveraging);

            double noiseThreshold = Math.Pow(10, nonLinearitydB/5) * Math.Max(normalGainAcqData.UnfilteredRawDataRmsNoise,
                acqDataToAdjust.UnfilteredRawDataRmsNoise * acqDataToAdjust.NormalizationGainAppliedForStitch * numDiffTotalAveraging);

            float[] acqToAdjustSummedSamples = acqDataToAdjust.SummedSamples;
            float[] acqToAdjustDebugData=null;
            if(this.debugDataEnable)
                acqToAdjustDebugData = new float[normalGainSummedSamles.Length];

            int consecutiveSamplesCount = 0;
            int consecutiveSamplesMaxCount = 0;

            List<double> normalizationGainCandidates = new List<double>();

            // The loop range keeps i minus the left count and i plus the right count inside the
            // array. A sample qualifies when it lies between the noise and saturation thresholds
            // and the samples one reflection width away on each side are both below 0.75 of it;
            // each qualifying sample adds the ratio of the Normal sample to the adjusted sample at
            // Normal averaging.
            for (int i = maxIndicesMinusLoopNreflectNr; i < normalGainSummedSamles.Length - maxIndicesPlusLoopNreflectNr; i++)
            {
                float noiseLimit = (float)normalGainSummedSamles[i] * 0.75f;
                if (normalGainSummedSamles[i] > noiseThreshold && normalGainSummedSamles[i] < saturationThreshold
                    && normalGainSummedSamles[i - maxIndicesMinusLoopNreflectNr] < noiseLimit
                    && normalGainSummedSamles[i + maxIndicesPlusLoopNreflectNr] < noiseLimit)
                {
                    normalizationGainCandidates.Add(normalGainSummedSamles[i] / (acqToAdjustSummedSamples[i] * numDiffTotalAveraging));
                    consecutiveSamplesCount++;
                    consecutiveSamplesMaxCount = Math.Max(consecutiveSamplesMaxCount, consecutiveSamplesCount);
                    if (acqToAdjustDebugData != null)
                    {
                        acqToAdjustDebugData[i] = acqToAdjustSummedSamples[i];
                    }
                }
                else
                {
                    // A non-qualifying sample ends the current run, and only the longest run is
                    // remembered.
                    consecutiveSamplesCount = 0;
                }
            }

            // The median is used only with more than 15 candidates or a run longer than 4 samples,
            // and it is accepted only within about 25.9% of the typical-gain estimate; otherwise
            // the estimate stays.
            if (normalizationGainCandidates.Count > 15 || consecutiveSamplesMaxCount > 4)
            {
                double normalizationGainCandidate = DspTools.Median(normalizationGainCandidates.ToArray());
                double acqToAdjustDifferenceMargin = Math.Abs((normalizationGainCandidate - acqDataToAdjust.NormalizationGainAppliedForStitch) /
                    acqDataToAdjust.NormalizationGainAppliedForStitch);
                double acqToAdjustDifferenceExpectedMargin = Math.Pow(10, thresholddBm / 5) - 1;

                if (acqToAdjustDifferenceMargin < acqToAdjustDifferenceExpectedMargin)
                {
                    acqDataToAdjust.NormalizationGainAppliedForStitch = normalizationGainCandidate;
                }
            }
            // Overwritten on every call. The debug samples are nonzero only at qualifying indices,
            // or null when debug data is off.
            this.acqDataSamplesUsed = acqDataToAdjust.CloneWithoutSamples();
            this.acqDataSamplesUsed.SummedSamples = acqToAdjustDebugData;
        }
    }
}
