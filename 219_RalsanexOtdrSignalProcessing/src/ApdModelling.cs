/*
 * Models the nonlinear gain of an avalanche photodiode (APD) receiver and builds local error
 * traces that mark or estimate distortions in OTDR acquisitions. A quadratic current model uses
 * curveConstant, vbr, rs and a voltage derived from the gain. ApplyApdGain and
 * EstimateApdCurrentAtHigherGain use it to compress samples, and LineariseApdOutputCurrent uses it
 * to expand them. Banks of first-order filters built from PonTailingCorrection poles turn an
 * excitation trace into predicted tailing and undershoot. GenerateTailingError is the main entry:
 * it stores the main, excitation and diff-gain acquisitions in fields, then runs saturation,
 * oscillation, pole, fit and undershoot steps that share those fields and poleGainTuning. Zones
 * found, and intermediate traces when KeepAllData is set, are appended to the one collection
 * returned by LocalErrorAcqDatas, which nothing here clears.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Maths;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.SignalProcessing {
    /// <summary>
    /// Instances carry state between steps: entry methods overwrite the acquisition fields and read
    /// them back in later private steps. Two calls running at once on one instance would therefore
    /// mix each other's traces. Set ModelName, KeepAllData and the APD constants before calling an
    /// entry method.
    /// </summary>
    public class ApdModelling {
        /// <summary>
        /// Trace fed into the APD-stage pole filters. It is either the target itself or a clone of
        /// the main trace with APD-current samples stitched in. CombinePoleAndApdGainDiffTailing
        /// rescales its samples in place while fitting.
        /// </summary>
        private AcquisitionData poleExcitationAcqData;

        /// <summary>
        /// Modelled tailing produced by the pole filters. The pole methods rebuild it or add to it,
        /// and every fit routine reads it as the model.
        /// </summary>
        private AcquisitionData poleTailingAcqData;

        /// <summary>
        /// Tailing measured from the difference between the main and diff-gain acquisitions. The
        /// fit routines compare it with poleTailingAcqData.
        /// </summary>
        private AcquisitionData apdDiffGainTailingAcqData;

        /// <summary>
        /// Main acquisition of the current call. The pole lists, bandwidth, DeltaT, pulse width and
        /// saturation limits used by most private steps are read from it.
        /// </summary>
        private AcquisitionData acqDataMain;

        /// <summary>
        /// Acquisition taken at another APD gain. The fits read its samples and saturation level to
        /// exclude saturated points.
        /// </summary>
        private AcquisitionData acqDataApdDiffGain;

        /// <summary>
        /// Upper clamp on the global tailing gain factor in CombinePoleAndApdGainDiffTailing; the
        /// lower clamp there is 0.4.
        /// </summary>
        public const double TailingGainAdjustmentLimit = 2.5;

        /// <summary>
        /// When true, fit zones, refined measurement samples, the diff-gain tailing, the pole
        /// tailing and the excitation trace are also appended to the local error collection.
        /// </summary>
        private bool keepAllData;

        /// <summary>
        /// Curvature constant K of the APD gain model. It enters ComputeVr as the product M·K and
        /// scales every term of the quadratic.
        /// </summary>
        private double curveConstant = 1.78;

        /// <summary>
        /// Voltage used as vbr in the gain model. The Vbr setter keeps it non-negative.
        /// </summary>
        private double vbr = 80;

        /// <summary>
        /// Series resistance of the model. Its product with the current sets how strongly large
        /// currents compress the gain; it is also the divisor in ComputeMaxLinearApdCurrent.
        /// </summary>
        private double rs = 7600;

        /// <summary>
        /// ComputeTailingFitGainSlopeValid compares this value with 107 to choose shorter fit-width
        /// limits.
        /// </summary>
        private int apdID = 100;

        /// <summary>
        /// Impedance used by ComputeLocalApdGainErrorFromVApdImpedance. The modelled steady-state
        /// voltage drop equals the capped scaled current times this value.
        /// </summary>
        private double vApdImpedance = 5e3;

        /// <summary>
        /// Time constant of the same voltage-drop accumulator, 2e-6 s by default (200e-9 × 10).
        /// </summary>
        private double vApdTau = 200e-9 * 10;

        /// <summary>
        /// Model text tested with Contains by the model-specific checks. The default empty text
        /// matches none of the tested substrings, so those steps stay off until ModelName is set.
        /// </summary>
        private string modelName = "";

        /// <summary>
        /// Output collection shared by all methods. Entries are only added, never removed in this
        /// class, so the collection grows across calls on one instance.
        /// </summary>
        private AcquisitionDataCollection localErrorAcqDatas = new AcquisitionDataCollection();
        /// <summary>
        /// Factor applied to every pole gain in the ApplyPoles calls.
        /// CombinePoleAndApdGainDiffTailing multiplies it and nothing here resets it, so a tuning
        /// found in one call carries over into later calls.
        /// </summary>
        private double poleGainTuning = 1.0;

        public ApdModelling() { }

        public double CurveConstant {
            get { return curveConstant; }
            set { curveConstant = value; }
        }

        public double Vbr {
            get { return vbr; }
            // Stores the absolute value, so -80 and 80 both give 80.
            set { vbr = Math.Abs(value); }
        }

        public double Rs {
            get { return rs; }
            set { rs = value; }
        }

        public double VApdImpedance {
            get { return vApdImpedance; }
            set { vApdImpedance = value; }
        }

        public double VApdTau {
            get { return vApdTau; }
            set { vApdTau = value; }
        }

        public AcquisitionDataCollection SaturatedZonesLevelEstimation {
            // Returns the same collection instance as LocalErrorAcqDatas.
            get { return localErrorAcqDatas; }
        }

        public AcquisitionDataCollection LocalErrorAcqDatas {
            get { return localErrorAcqDatas; }
        }

        public bool KeepAllData { 
            get { return keepAllData; } 
            set { keepAllData = value; }
        }

        public int ApdID {
            get { return apdID; }
            set { apdID = value; }
        }

        public double PoleGainTuning {
            // Read-only from outside; only CombinePoleAndApdGainDiffTailing changes it.
            get { return poleGainTuning; }
        }

        public string ModelName { 
            get { return modelName; } 
            set { modelName = value; } 
        }

        /// <summary>
        /// Applies gain M in place by taking the positive root of K·rs·I² + K·(vbr − Vr)·I − vbr·x
        /// = 0. That is the inverse of the polynomial in LineariseApdOutputCurrent with unit
        /// normalisations. Small inputs come out multiplied by about M, since vbr/(K·(vbr − Vr))
        /// equals M; larger inputs grow more slowly. With M = 10, K = 1.78 and vbr = 80, Vr ≈
        /// 75.506 and vbr − Vr ≈ 4.494.
        /// </summary>
        public void ApplyApdGain(double[] signal, double apdGain) {
            double M = apdGain;
            double K = curveConstant;
            double Vr = ComputeVr(M);
            double cte0 = 1.0 / (2 * K * rs);
            double cte1 = K * (Vr - vbr);
            double cte2 = K * K * (vbr * vbr - 2 * vbr * Vr + Vr * Vr);
            double cte3 = 4 * K * rs * vbr;
            for (int i = 0; i < signal.Length; i++) {
                // cte2 equals cte1², so an input of 0 gives cte1 + |cte1| = 0 and zero maps to
                // zero while M·K > 1. Math.Sqrt returns NaN for a negative argument, so inputs
                // below −cte2/cte3 become NaN here.
                signal[i] = cte0 * (cte1 + Math.Sqrt(cte2 + cte3 * signal[i]));
            }
        }

        public void LineariseAcqData(AcquisitionData acqData) {
            if (!acqData.ApdLinearisationApplied) {
                // Runs once per acquisition: the ApdLinearisationApplied flag stops the samples
                // from being expanded twice. Gains are read as 10^(dB/5), so a TypicalApdGain of 5
                // gives M = 10.
                double initialGain = Math.Pow(10, acqData.TypicalApdGain / 5.0);
                double norm = NormalizationGainWattToScale(acqData);
                // finalGain is initialGain/norm. The call passes it as the sample normalisation
                // and norm as the output scale, so each sample is scaled by M/norm before the
                // polynomial and by norm after it. For small samples the net factor is
                // (M/norm)·norm/M = 1, so only the rs term changes the data.
                double finalGain = 1 / (norm / initialGain);
                float[] delinearised = new float[acqData.SummedSamples.Length];
                delinearised = LineariseApdOutputCurrent(acqData.SummedSamples, initialGain, norm, finalGain);
                acqData.SummedSamples = delinearised;
                acqData.ApdLinearisationApplied = true;
            }
        }

        /// <summary>
        /// Samples are used as given, with normalisation 1.0. Small inputs come out multiplied by
        /// finalGain/initialApdGain.
        /// </summary>
        public float[] LineariseApdOutputCurrent(float[] samples, double initialApdGain, double finalGain) {
            return LineariseApdOutputCurrent(samples, initialApdGain, finalGain, 1.0);
        }

        private float[] LineariseApdOutputCurrent(float[] samples, double initialApdGain, double finalGain, double samplesNormalization) {
            double MGain = initialApdGain;
            double K = curveConstant;
            double Vr = ComputeVr(initialApdGain);
            double cte0 = vbr - Vr;
            double normI = samplesNormalization;
            double normO = finalGain;
            int nSamples = samples.Length;
            float[] output = new float[nSamples];
            for (int i = 0; i < nSamples; i++) {
                double I0 = samples[i] * normI;
                output[i] = (float)(normO * I0 * K * (cte0 + rs * I0) / vbr);
            }
            return output;
        }

        /// <summary>
        /// Overall scale from watts to summed samples: the linear APD and analog gains times the
        /// decimation count and the averages. Example: TypicalApdGain 5, TypicalAnalogGain 0,
        /// decimation 2 and 100 averages give 10 × 2 × 100 = 2000. Ratios of two such values move
        /// samples from one acquisition's scale to another's.
        /// </summary>
        private double NormalizationGainWattToScale(AcquisitionData acqData) {
            double N = Math.Pow(10.0, (acqData.TypicalApdGain + acqData.TypicalAnalogGain) / 5.0) * acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages;
            return N;
        }

        /// <remarks>
        /// The conversion formula would be:
        /// Once an acquisition data ADC samples have been converted to Watts based on current gain, summed and averaged, then removing 
        /// the offset allow conversion from Watts sample to Watts sample using the equation:
        /// 
        /// Iapd = -Vbr/(2rsK) + (Vbr - Vr)/(2rs) + sqrt( Vbr^2*[1-Vr/Vbr]^2/(4*rs^2K^2) + Vbr*[1-Vr/Vbr]/(rs*K) + (Vbr/(rs*K))*Wm/2 )
        /// where K is the APD curvature constant, Vr is the wrap around voltage, Vbr is the break down voltage for the APD
        /// </remarks>
        public void EstimateApdCurrentAtHigherGain(AcquisitionData acqDataToConvert, double targetMvalue) {
            // cte0 to cte3 use Vr for the target gain and form the same square-root solution as
            // ApplyApdGain. Vr is then recomputed for the source gain, so the order of these lines
            // matters.
            double M = targetMvalue;
            double K = curveConstant;
            double Vr = ComputeVr(targetMvalue);
            double cte0 = 1.0 / (2 * K * rs);
            double cte1 = K * (Vr - vbr);
            double cte2 = K * K * (vbr * vbr - 2 * vbr * Vr + Vr * Vr);
            double cte3 = 4 * K * rs * vbr;
            // Source gain of the stored samples. It must be read before TypicalApdGain is
            // overwritten below.
            double alter = Math.Pow(10.0, acqDataToConvert.TypicalApdGain / 5.0);
            Vr = ComputeVr(alter);
            double altervcte2 = vbr - Vr;
            // Source scale divided by source gain. Dividing a sample by it gives APD current, and
            // multiplying cte0 by it brings the results back to sample scale.
            double acqd2rauv = NormalizationGainWattToScale(acqDataToConvert) / alter;
            cte0 *= acqd2rauv;
            // Storing 5·log10(target) keeps 10^(TypicalApdGain/5) equal to the target.
            // ExpectedInjectionLinear and FresnelSaturationLevelLinear scale by target/source, for
            // example ×2 when going from gain 10 to gain 20.
            acqDataToConvert.TypicalApdGain = 5.0 * Math.Log10(targetMvalue);
            acqDataToConvert.ExpectedInjectionLinear *= (M / alter);
            acqDataToConvert.FresnelSaturationLevelLinear *= (M / alter);
            int nSamples = acqDataToConvert.SummedSamples.Length;
            float[] oldSamples = acqDataToConvert.SummedSamples;
            float[] samples = new float[oldSamples.Length];
            double I0 = 0.0;
            double iapd = 0.0;
            for (int iSample = 0; iSample < nSamples; iSample++) {
                iapd = oldSamples[iSample] / acqd2rauv;
                // Linearised samples only need the source gain divided out. Raw samples go through
                // the forward polynomial with the source Vr to recover the primary current.
                if (acqDataToConvert.ApdLinearisationApplied) {
                    I0 = iapd / alter;
                } else {
                    I0 = iapd * K * (altervcte2 + rs * iapd) / vbr;
                }
                // Negative currents are mirrored, which gives an odd response and keeps the
                // square-root argument non-negative for offset noise below zero.
                if (I0 >= 0) {
                    samples[iSample] = (float)(cte0 * (cte1 + Math.Sqrt(cte2 + cte3 * I0)));
                } else {
                    samples[iSample] = (float)(cte0 * -(cte1 + Math.Sqrt(cte2 + cte3 * (-I0))));
                }
            }

            // The output is compressed by the target gain, so the linearised flag is cleared.
            acqDataToConvert.ApdLinearisationApplied = false;
            acqDataToConvert.SummedSamples = samples;
        }

        /// <summary>
        /// Builds transimpedance undershoot zones only. It reads just its argument, poleGainTuning
        /// and the collection, so it does not depend on an earlier GenerateTailingError call.
        /// </summary>
        public void BuildLocalErrors(AcquisitionData targetAcqData) {
            ComputeTzUndershootMask(targetAcqData);
        }

        /// <summary>
        /// True only when modelName contains "715D" and at least one summed sample exceeds
        /// ElectricalSaturationLevelLinear scaled to summed counts by decimation and averages. The
        /// loop stops at the first such sample.
        /// </summary>
        public static bool CheckIfAdjustmentWithTzPolesIsRequired(string modelName, AcquisitionData acqData) {
            if (modelName.Contains("715D") == false) {
                return false;
            }
            double nw = acqData.ElectricalSaturationLevelLinear * acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages;
            for (int i = 0; i < acqData.SummedSamples.Length; i++) {
                if (acqData.SummedSamples[i] > nw) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only for model names containing "730D".
        /// </summary>
        private static bool CheckIfApdProtectionIsRequired(string modelName) {
            if (modelName.Contains("730D") == false) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Main entry point. It stores the main trace, chooses or stitches the excitation, and adds
        /// protection zones. It then adds saturation and oscillation zones and runs the pole,
        /// diff-gain and undershoot steps that the main trace's PonTailingCorrectionList asks for.
        /// It returns the pole-trace field as it stands after those steps. It returns null when the
        /// list has no APD-output, transimpedance-output or transimpedance-undershoot entry.
        /// </summary>
        public AcquisitionData GenerateTailingError(AcquisitionData apdCurrentAcqData,
            AcquisitionData apdDiffGainAcqData, AcquisitionData targetAcqData) {
            
            acqDataMain = targetAcqData;
            // Without an APD-current acquisition, the main trace drives the APD poles directly.
            if (apdCurrentAcqData == null) {
                poleExcitationAcqData = targetAcqData;
            } else {
                poleExcitationAcqData = apdCurrentAcqData;
                // Stitching replaces poleExcitationAcqData with a clone of the main trace. That
                // clone carries APD-current samples wherever the main trace is saturated; the
                // returned saturation flag is not used here.
                StitchApdCurrentAndMainTrace();
                if (CheckIfApdProtectionIsRequired(modelName)) {
                    AcquisitionDataCollection tmpCollection = GenerateApdProtectionLocalErrors(targetAcqData, apdCurrentAcqData);
                    foreach (AcquisitionData acqData in tmpCollection) {
                        localErrorAcqDatas.Add(acqData);
                    }
                }
            }
            // These two steps run before the correction check, so their zones are added even when
            // the method then returns null.
            AddSaturationRelatedErrors();
            AddReflectanceOscillationZones();

            bool hasApdGainCorrections = false;
            bool hasTzCorrections = false;
            bool hasDeadZoneCorrection = false;
            // ADC undershoot alone does not count toward the early return below; it only adds its
            // mask when one of the three other stages is present.
            bool hasAdcUndershootCorrection = targetAcqData.AdcPatch != null && targetAcqData.AdcPatch.UndershootCorrectionMode > 0;
            foreach (PonTailingCorrection pon in targetAcqData.PonTailingCorrectionList) {
                hasApdGainCorrections |= (pon.RxStage == RxStage.ApdOutputCurrent);
                hasTzCorrections |= (pon.RxStage == RxStage.TransimpedanceOutput);
                hasDeadZoneCorrection |= pon.RxStage == RxStage.TransimpedanceUndershoot;
            }

            if (!hasApdGainCorrections && !hasTzCorrections && !hasDeadZoneCorrection) {
                return null;
            }
            bool includeTzPoleForSaturationCases = false;
            if (hasApdGainCorrections) {
                // Transimpedance-output poles join the APD pole set only when a diff-gain
                // acquisition exists and the model check finds electrical saturation.
                includeTzPoleForSaturationCases = apdDiffGainAcqData != null && 
                    CheckIfAdjustmentWithTzPolesIsRequired(modelName, targetAcqData);
                // Passing true resets the pole trace, so the results of a previous call are not
                // summed in.
                ComputeApdPolesTailing(true, includeTzPoleForSaturationCases);

                if (apdDiffGainAcqData != null) {
                    acqDataApdDiffGain = apdDiffGainAcqData;

                    // The measured tailing must exist before the combine step, because its fits
                    // compare that tailing with the pole model.
                    ComputeTailingFromDiffGain();

                    CombinePoleAndApdGainDiffTailing(includeTzPoleForSaturationCases);
                }
                if (keepAllData) {
                    // Tests the parameter, not the field. The field can still hold the diff-gain
                    // acquisition of an earlier call even when the parameter is null.
                    if (apdDiffGainAcqData != null) {
                        localErrorAcqDatas.Add(apdDiffGainTailingAcqData);
                    }
                    localErrorAcqDatas.Add(poleTailingAcqData);
                    localErrorAcqDatas.Add(poleExcitationAcqData);
                }
            }
            // When Te poles were already folded into the APD pole set, running them again would
            // add their response twice. With APD poles, the Te response is summed into the APD
            // pole trace of this call; without them, the pole trace starts fresh.
            if (hasTzCorrections & !includeTzPoleForSaturationCases) {
                ComputeTzPolesTailing(!hasApdGainCorrections);
            }
            if (hasDeadZoneCorrection) {
                // The undershoot and ADC masks only add zones to the collection; they do not
                // change the returned trace.
                ComputeTzUndershootMask(targetAcqData);
            }
            if (hasAdcUndershootCorrection) {
                ComputeAdcUndershootMask(targetAcqData);
            }
            return poleTailingAcqData;
        }

        private void StitchApdCurrentAndMainTrace() {

            // The saturation result is discarded; only the replaced excitation trace matters to
            // the caller.
            StitchApdCurrentWithMainTrace(ref poleExcitationAcqData, acqDataMain);
        }

        /// <summary>
        /// Clones mainAcq into dataToStitch. A sample is replaced by the gain-corrected APD-current
        /// sample only where the APD current is above 10× its RMS noise and the main sample is
        /// above half of SaturationLevelLinear × NumberOfAverages. Scale values of 2000 and 20 give
        /// gainCorrection 100. Returns true when any APD-current sample passes half of its own
        /// saturation limit. The loop runs over the APD-current length, so the main trace must be
        /// at least as long.
        /// </summary>
        public bool StitchApdCurrentWithMainTrace(ref AcquisitionData dataToStitch, AcquisitionData mainAcq) {
            bool isApdOutputSaturated = false;
            AcquisitionData acqDataApdCurrent = (AcquisitionData)dataToStitch.Clone();
            dataToStitch = (AcquisitionData)mainAcq.Clone();
            // The stitched trace is tagged Reserved2 so it is not mistaken for one of the error
            // zone types.
            dataToStitch.LocalErrorType = AcquisitionDataLocalErrorType.Reserved2;
            float[] apdCurrentSamples = acqDataApdCurrent.SummedSamples;
            float[] samples = dataToStitch.SummedSamples;
            double gainCorrection = NormalizationGainWattToScale(mainAcq) / NormalizationGainWattToScale(acqDataApdCurrent);
            double cutOffLevelApdCurrentMeasure = 10 * acqDataApdCurrent.UnfilteredRawDataRmsNoise;
            double saturationLimit = dataToStitch.SaturationLevelLinear * dataToStitch.NumberOfAverages / 2;
            double saturationLimitApdCurrent = acqDataApdCurrent.SaturationLevelLinear * acqDataApdCurrent.NumberOfAverages / 2;
            // Saturation levels are taken from the APD-current acquisition and converted to the
            // main trace's LSB units with the WattPerLsb ratio.
            dataToStitch.FresnelSaturationLevelLinear = acqDataApdCurrent.FresnelSaturationLevelLinear * acqDataApdCurrent.WattPerLsb / mainAcq.WattPerLsb;
            dataToStitch.SaturationLevelLinear = acqDataApdCurrent.SaturationLevelLinear * acqDataApdCurrent.WattPerLsb / mainAcq.WattPerLsb;
            for (int i = 0; i < apdCurrentSamples.Length; i++) {
                // Both conditions are needed: the APD current must rise clearly above its noise,
                // and the main trace must be near saturation, where its own samples are unusable.
                if (apdCurrentSamples[i] > cutOffLevelApdCurrentMeasure && samples[i] > saturationLimit) {
                    dataToStitch.SummedSamples[i] = (float)(apdCurrentSamples[i] * gainCorrection);
                }
                if (apdCurrentSamples[i] > saturationLimitApdCurrent) {
                    isApdOutputSaturated = true;
                }
            }
            return isApdOutputSaturated;
        }

        /// <summary>
        /// This function apply pon tailing correction. It is very similar to applyPonTailingCorrections on acqClass.
        /// </summary>
        /// <param name="excitationAcqData"></param>
        /// <param name="targetAcqData"></param>
        /// <param name="tailingCorrections"></param>
        /// <param name="response"> Can be null. If not null, the passed array will contain the result and we do not create new array </param>
        /// <param name="filteredOffset"> Can be null. If not null, the passed array will contain the result and we do not create new array </param>
        internal void ApplyPoles(AcquisitionData excitationAcqData, AcquisitionData targetAcqData,
            PonTailingCorrectionCollection tailingCorrections, ref float[] response, ref float[] filteredOffset,
            double tuningGain) {

            // Each pole becomes a first-order low-pass y[n] = b·x[n] − a·y[n−1], with a =
            // −exp(−DeltaT/τ), τ = 1/(2π·Pole) and b = (1 + a)·Gain·tuningGain, so its DC gain is
            // Gain·tuningGain. Example: 100 kHz at DeltaT 10 ns gives τ ≈ 1.59 µs, a ≈ −0.99374
            // and b ≈ 0.00626·Gain. An empty collection returns first and leaves null arrays null.
            if (tailingCorrections.Count == 0) {
                return;
            }
            // Converts excitation-scale samples into the target's scale. The factor is 1 when both
            // are the same acquisition.
            float scalingFactor = (float)(NormalizationGainWattToScale(targetAcqData)
                / NormalizationGainWattToScale(excitationAcqData));
            if (excitationAcqData.SummedSamples.Length != targetAcqData.SummedSamples.Length) {
                throw new ArgumentException("Pon Tailing Excitation data must have the same length than target Acq Data");
            }
            // Arrays passed in are added to rather than replaced, because ApplyMultipleFilter
            // accumulates. A caller can therefore sum several pole sets into one response.
            if (response == null) {
                response = new float[excitationAcqData.SummedSamples.Length];
            }
            if (filteredOffset == null) {
                filteredOffset = new float[excitationAcqData.SummedOffsetSamples.Length];
            }
            float[] aList = new float[tailingCorrections.Count];
            float[] bList = new float[tailingCorrections.Count];
            for (int i = 0; i < tailingCorrections.Count; i++) {
                PonTailingCorrection pon = tailingCorrections[i];
                double tau = 1 / (2.0 * Math.PI * pon.Pole);
                aList[i] = (float) (-Math.Exp(-excitationAcqData.DeltaT / tau));
                bList[i] = (float)((1.0f + aList[i]) * pon.Gain * tuningGain);
            }

            // Signal and offset go through the same filters, so the filtered offset gives the
            // noise level of the modelled trace.
            ApplyMultipleFilter(bList, aList, scalingFactor, excitationAcqData.SummedSamples, ref response);
            ApplyMultipleFilter(bList, aList, scalingFactor, excitationAcqData.SummedOffsetSamples, ref filteredOffset);
        }

        /// <summary>
        /// Builds the APD-stage tailing model from poleExcitationAcqData into poleTailingAcqData.
        /// When resetting, or when no trace exists yet, the pole trace becomes a fresh clone
        /// without samples and ApplyPoles allocates new arrays. Otherwise the existing arrays are
        /// passed in and the new response is added to them.
        /// </summary>
        private void ComputeApdPolesTailing(bool resetExistingPoles, bool includeTzPoleForSaturationCases) {
            float[] samples = null;
            float[] offsetSamples = null;
            if ((poleTailingAcqData == null) | resetExistingPoles) {
                poleTailingAcqData = poleExcitationAcqData.CloneWithoutSamples();
            } else {
                samples = poleTailingAcqData.SummedSamples;
                offsetSamples = poleTailingAcqData.SummedOffsetSamples;
            }
            PonTailingCorrectionCollection tailingCollection = new PonTailingCorrectionCollection();
            foreach (PonTailingCorrection cor in acqDataMain.PonTailingCorrectionList) {
                // Transimpedance-output poles are included only for the saturation case chosen in
                // GenerateTailingError, which then skips ComputeTzPolesTailing so they are not
                // applied twice.
                if (cor.RxStage == RxStage.ApdOutputCurrent || (includeTzPoleForSaturationCases && cor.RxStage == RxStage.TransimpedanceOutput)) {
                    tailingCollection.Add(cor);
                }
            }
            // With no matching pole, the possibly fresh pole trace keeps no samples and no noise
            // values are set.
            if (tailingCollection.Count == 0) {
                return;
            }
            ApplyPoles(poleExcitationAcqData, acqDataMain, tailingCollection, ref samples, ref offsetSamples, poleGainTuning);
            poleTailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdGainError;
            poleTailingAcqData.SummedSamples = samples;
            poleTailingAcqData.SummedOffsetSamples = offsetSamples;
            // All three noise fields take the standard deviation of the filtered offset, so later
            // thresholds on the model follow its own noise.
            poleTailingAcqData.UnfilteredRawDataRmsNoise = DspTools.StandardDeviation(offsetSamples);
            poleTailingAcqData.HighBandwidthFilteredRawDataRmsNoise = poleTailingAcqData.UnfilteredRawDataRmsNoise;
            poleTailingAcqData.LowBandwidthFilteredRawDataRmsNoise = poleTailingAcqData.UnfilteredRawDataRmsNoise;
        }

        /// <summary>
        /// Same steps as ComputeApdPolesTailing, except that the main trace both drives and
        /// receives the transimpedance-output poles, so the scaling factor is 1. A reset clones the
        /// main trace.
        /// </summary>
        private void ComputeTzPolesTailing(bool resetExistingPoles) {
            float[] samples = null;
            float[] offsetSamples = null;
            if ((poleTailingAcqData == null) | resetExistingPoles) {
                poleTailingAcqData = acqDataMain.CloneWithoutSamples();
            } else {
                samples = poleTailingAcqData.SummedSamples;
                offsetSamples = poleTailingAcqData.SummedOffsetSamples;
            }
            PonTailingCorrectionCollection tailingCollection = new PonTailingCorrectionCollection();
            foreach (PonTailingCorrection cor in acqDataMain.PonTailingCorrectionList) {
                if (cor.RxStage == RxStage.TransimpedanceOutput) {
                    // For TzCode 65, poles above 85000 or equal to 100 are skipped, and a pole at
                    // exactly 80e3 gets gain 0.05. The loop variable is the list's own object, so
                    // this gain change remains in acqDataMain's list for later calls.
                    if (acqDataMain.TzCode == 65) {
                        if (cor.Pole > 85000 || cor.Pole == 100) {
                            continue;
                        }
                        if (cor.Pole == 80e3) {
                            cor.Gain = 0.05;
                        }
                    }            
                    tailingCollection.Add(cor);
                }
            }
            if (tailingCollection.Count == 0) {
                return;
            }
            ApplyPoles(acqDataMain, acqDataMain, tailingCollection, ref samples, ref offsetSamples, poleGainTuning);
            poleTailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdGainError;
            poleTailingAcqData.SummedSamples = samples;
            poleTailingAcqData.SummedOffsetSamples = offsetSamples;
            poleTailingAcqData.UnfilteredRawDataRmsNoise = DspTools.StandardDeviation(offsetSamples);
            poleTailingAcqData.HighBandwidthFilteredRawDataRmsNoise = poleTailingAcqData.UnfilteredRawDataRmsNoise;
            poleTailingAcqData.LowBandwidthFilteredRawDataRmsNoise = poleTailingAcqData.UnfilteredRawDataRmsNoise;
        }

        /// <summary>
        /// Appends temperature-scaled undershoot poles for one tz code. It acts only when the
        /// temperature is known, plId is 316 with the checked module family, and
        /// originalProductVersion equals "ZA", "ZB", "ZC" or "ZD" ignoring case; any other case
        /// adds nothing. Examples for the factor computed below: 43 gives 1.294, and −50 gives
        /// 0.25.
        /// </summary>
        public static void AddTemperatureCompensatedTzUndershootPole(PonTailingCorrectionCollection poleList, byte tz, double temperature,
            int plId, ModuleFamily otdrFamily, string originalProductVersion) {

            if (Double.IsNaN(temperature)) {
                return;
            }
            if (plId != 316 || otdrFamily != ModuleFamily.Ftb77xx) {
                return;
            }
            if (String.Compare(originalProductVersion, "ZA", true) != 0 && String.Compare(originalProductVersion, "ZB", true) != 0 &&
                String.Compare(originalProductVersion, "ZC", true) != 0 && String.Compare(originalProductVersion, "ZD", true) != 0) {
               
                return;
            }
            PonTailingCorrection pon = null;
            double temperatureCompensation = 1.0;
            if (!Double.IsNaN(temperature)) {
                // The factor is 1 + 0.0147·(T − 23), clamped to [0.25, 5], and every pole gain
                // below is multiplied by it.
                temperatureCompensation = Math.Min(5.0, Math.Max(0.25, 1 + 0.0147 * (temperature - 23.0)));
            }
            
            // Codes 0x11 and 0x21 add three poles each, 0x31 adds two, and other codes add none.
            // Each pole gets RxStage TransimpedanceUndershootTempCompensated. The undershoot code
            // uses that stage only when no plain TransimpedanceUndershoot entry applies.
            switch (tz) {
                case 0x11:
                    pon = new PonTailingCorrection();
                    pon.Pole = 8e3;
                    pon.Gain = 0.000015 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);

                    pon = new PonTailingCorrection();
                    pon.Pole = 50e3;
                    pon.Gain = 0.00075 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);

                    pon = new PonTailingCorrection();
                    pon.Pole = 100e3;
                    pon.Gain = 0.0015 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);
                    break;

                case 0x21:
                    pon = new PonTailingCorrection();
                    pon.Pole = 10e3;
                    pon.Gain = 0.000005 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);

                    pon = new PonTailingCorrection();
                    pon.Pole = 20e3;
                    pon.Gain = 0.00005 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);

                    pon = new PonTailingCorrection();
                    pon.Pole = 50e3;
                    pon.Gain = 0.0007 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);

                    break;

                case 0x31:
                    pon = new PonTailingCorrection();
                    pon.Pole = 50e3;
                    pon.Gain = 0.004 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);

                    pon = new PonTailingCorrection();
                    pon.Pole = 100e3;
                    pon.Gain = 0.005 * temperatureCompensation;
                    pon.RxStage = RxStage.TransimpedanceUndershootTempCompensated;
                    poleList.Add(pon);
                    break;
            }
        }

        /// <summary>
        /// AcqSignalProcessing.ApplyAdcUndershootCorrections fills the correction samples and
        /// returns their total gain. A null array or a zero gain means no mask. Zones use the ADC
        /// settings of AddUndershoootZonesToLocalErrors, and the method returns the last zone added
        /// or null.
        /// </summary>
        public AcquisitionData ComputeAdcUndershootMask(AcquisitionData targetAcqData) {
            AcquisitionData maskErrorData = null;
            float[] tempData = null;
            double totalGain = AcqSignalProcessing.ApplyAdcUndershootCorrections(targetAcqData, ref tempData);
            if (tempData != null && totalGain != 0.0) {
                AcquisitionData undershootCorrection = null;
                undershootCorrection = targetAcqData.CloneWithoutSamples();
                undershootCorrection.LocalErrorType = AcquisitionDataLocalErrorType.UndershootError;
                undershootCorrection.SummedSamples = tempData;
                maskErrorData = AddUndershoootZonesToLocalErrors(targetAcqData, undershootCorrection, totalGain, true);
            }
            return maskErrorData;
        }

        /// <summary>
        /// Builds the pole-predicted undershoot, then detects zones where it matters relative to
        /// the trace.
        /// </summary>
        public void ComputeTzUndershootMask(AcquisitionData targetAcqData) {
            AcquisitionData undershootCorrection = ComputeTzUndershootPolesCorrection(targetAcqData);
            if (undershootCorrection == null) {
                return;
            }
            // The detection gain sums the list's plain undershoot gains, or the
            // temperature-compensated ones when that sum is 0. These are the list values, not the
            // temperature-scaled copies used to build the correction.
            double totalGain = 0.0;
            foreach (PonTailingCorrection cor in targetAcqData.PonTailingCorrectionList) {
                if (cor.RxStage == RxStage.TransimpedanceUndershoot) {
                    totalGain += cor.Gain;
                }
            }
            if (totalGain == 0.0) {
                foreach (PonTailingCorrection cor in targetAcqData.PonTailingCorrectionList) {
                    if (cor.RxStage == RxStage.TransimpedanceUndershootTempCompensated) {
                        totalGain += cor.Gain;
                    }
                }
            }
            AddUndershoootZonesToLocalErrors(targetAcqData, undershootCorrection, totalGain, false);
        }

        /// <summary>
        /// Scans the target from the output connector onward. A zone opens where the predicted
        /// undershoot exceeds both a running mean of the trace times detectionGain and a noise
        /// floor. Each accepted zone becomes an UndershootError trace whose samples rise toward the
        /// zone start by a fiber-loss factor and are capped at the saturation power. Every zone is
        /// added to the collection; the return value is the last one, or null.
        /// </summary>
        private AcquisitionData AddUndershoootZonesToLocalErrors(AcquisitionData targetAcqData, AcquisitionData undershootCorrection, double totalGain, bool adcUndershoot) {
            AcquisitionData pFirstOverThresold = null;
            double marginTotalGain = 0.05;
            
            double detectionGain = totalGain * 1.02;
            double maskCorrectionReductionRatio = 1.0;
            bool useMedian = true;
            double maskThreshold = targetAcqData.UnfilteredRawDataRmsNoise * 4;
            // ADC mode uses a −10% end-level margin, the plain totalGain, no end trimming, a 1σ
            // floor and masks reduced to 17%.
            if (adcUndershoot) {
                marginTotalGain = -0.1;
                detectionGain = totalGain;
                useMedian = false;
                maskThreshold = targetAcqData.UnfilteredRawDataRmsNoise;
                maskCorrectionReductionRatio = 0.17;
            }
            int zoneStart = 0;
            int lastZoneStop = 0;
            
            // Samples before the output connector are not scanned.
            int startDeadCorrection = (int)Math.Ceiling(undershootCorrection.TimeToOutputConnector / undershootCorrection.DeltaT);
            int lastValueSampleIndex = undershootCorrection.SummedSamples.Length - 1;
            double maskAveragingDuration = 5e-6;
            // We round to 5 samples to make sure that we trim correctly starting from the end.
            int minimumDurationIndex = (int)Math.Round(maskAveragingDuration / targetAcqData.DeltaT / 5.0);
            double noiseCutIn = targetAcqData.UnfilteredRawDataRmsNoise * 2.0;
            double detectionMarginGain = 0.0;
            // we are trimming the acq, so that the start of each undershoot mask is located at the 
            // end of the dead zone or after a post tz pon end.
            double minStartTime = 0;
            // Pulse width in samples, for example 100 for 1 µs at 10 ns. It sets the required gap
            // between zones, and half of it sets the minimum zone length.
            int minimumDurationNarrowPulse = (int)Math.Ceiling(targetAcqData.NominalPulseWidth / targetAcqData.DeltaT);
            int minDurationSampleIndex = targetAcqData.ConvertTraceTimeToSampleIndex(minStartTime);
            double distancePerSample = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(targetAcqData.DeltaT);
             // number allows omitting first sample events
            int circularBufferWith = Math.Max(3, (int) Math.Round(Math.Min(minimumDurationNarrowPulse / 3.0, minimumDurationIndex / 5.0)));
            DspTools.CircularBuffer buffer = new DspTools.CircularBuffer(circularBufferWith);
            // Fill with first sample... event if delgued by first sample effects, cannot have artifact that started as a peak.
            buffer.Fill(targetAcqData.SummedSamples[startDeadCorrection]);

            // zoneStart == 0 doubles as "no zone open", so a zone cannot start at index 0.
            for (int i = startDeadCorrection; i <= lastValueSampleIndex; i++) {
                buffer.Set(targetAcqData.SummedSamples[i]);
                double bufferedMean = buffer.Mean;
                // The correction, reduced by the margin, must beat max(mean·detectionGain,
                // maskThreshold). The running mean must also stay above 2σ, so trace regions at
                // noise level never open zones.
                bool isOverThreshold = undershootCorrection.SummedSamples[i] * (1.0 - detectionMarginGain) > Math.Max(bufferedMean * detectionGain, maskThreshold)
                    && bufferedMean > noiseCutIn;
                // THRESHOLD: Determines the over theshold.
                if (zoneStart == 0 & isOverThreshold & i > lastZoneStop + minimumDurationNarrowPulse) {
                    zoneStart = i;
                    // The margin returns to 0 while a zone is open. After an accepted zone it is
                    // 0.02, so the next zone must exceed the threshold by 2%.
                    detectionMarginGain = 0.0;
                } else if (zoneStart > 0) {// tracking pass dead zone.
                    if (!isOverThreshold || i == lastValueSampleIndex) {// Below dead zone level.
                        // Zones no longer than half a pulse width are dropped. The last sample
                        // closes any zone still open.
                        if (i - zoneStart > minimumDurationNarrowPulse / 2) {
                            lastZoneStop = i;
                            // End trimming takes as reference the mean of the end sample and those
                            // of the next four that are not more than 3σ below it. The end then
                            // moves back while samples stay within 3σ of that reference, but never
                            // closer than half a pulse width to the start.
                            if (useMedian && targetAcqData.SummedSamples[lastZoneStop] > targetAcqData.UnfilteredRawDataRmsNoise * 2) {
                                double refSample = targetAcqData.SummedSamples[lastZoneStop];
                                double maxVariation = targetAcqData.UnfilteredRawDataRmsNoise * 3;
                                int usedSamples = Math.Min(5, targetAcqData.SummedSamples.Length - lastZoneStop - 1);
                                if (usedSamples > 0) {
                                    int usedData = 1;
                                    for (int ii = 1; ii < usedSamples; ii++) {
                                        if (targetAcqData.SummedSamples[ii + lastZoneStop] > targetAcqData.SummedSamples[lastZoneStop] - maxVariation) {
                                            refSample += targetAcqData.SummedSamples[ii + lastZoneStop];
                                            usedData++;
                                        }
                                    }
                                    refSample /= usedData;
                                }
                                while (lastZoneStop > zoneStart + minimumDurationNarrowPulse / 2 &&
                                    Math.Abs(targetAcqData.SummedSamples[lastZoneStop] - refSample) < maxVariation) {

                                    lastZoneStop--;
                                }
                            }

                            // Set only when a zone is accepted, so a rejected short zone does not
                            // raise the threshold for the next one.
                            detectionMarginGain = 0.02;
                            pFirstOverThresold = targetAcqData.CloneWithoutSamples();
                            pFirstOverThresold.LocalErrorType = AcquisitionDataLocalErrorType.UndershootError;
                            pFirstOverThresold.RangeStart = targetAcqData.ConvertSampleIndexToTraceTime(zoneStart);
                            pFirstOverThresold.RangeEnd = targetAcqData.ConvertSampleIndexToTraceTime(lastZoneStop);
                            // PulseSamplingDelay places the zone's first sample at zoneStart on
                            // the trace time axis; a negative delay counts as 0.
                            pFirstOverThresold.PulseSamplingDelay = Math.Max(0,targetAcqData.PulseSamplingDelay) + zoneStart * targetAcqData.DeltaT;
                            double maxPower = targetAcqData.NumberOfAverages * targetAcqData.NumberOfAddedSamplesDecimation * targetAcqData.SaturationLevelLinear;
                            double averageValue = 0.0;
                            // Example: 100 and 100 give halfWidth 50, a 101-sample window around
                            // the zone end. The divisor stays 101 even when the window is clipped
                            // at the trace end.
                            int halfWidth = Math.Max(1, (int)Math.Round( Math.Min(minimumDurationIndex, minimumDurationNarrowPulse) / 2.0));

                            for (int ii = Math.Max(0, lastZoneStop - halfWidth);
                                ii < Math.Min(targetAcqData.SummedSamples.Length, lastZoneStop + halfWidth + 1); ii++) {

                                // Mean of correction plus trace near the zone end, raised by
                                // marginTotalGain: 5% in transimpedance mode, −10% in ADC mode.
                                averageValue += (undershootCorrection.SummedSamples[ii] + targetAcqData.SummedSamples[ii]) * (1.0 + marginTotalGain);
                            }

                            averageValue /= (2*halfWidth+1);
                            float[] correctionArray = new float[(lastZoneStop - zoneStart + 1)];
                            for (int ii = 0; ii <= (lastZoneStop - zoneStart); ii++) {
                                // Distance from each sample to the zone end. The factor
                                // 10^(0.00035·L/5) raises earlier samples; for example L = 1000
                                // gives ×1.175. maxPower caps every value.
                                double fiberLength = (lastZoneStop - zoneStart - ii) * distancePerSample;
                                double fiberAttenuation = Math.Pow(10.0, (0.00035 * fiberLength /5.0));
                                correctionArray[ii] = (float)Math.Min(averageValue * fiberAttenuation * maskCorrectionReductionRatio, maxPower);
                            }
                            pFirstOverThresold.SummedSamples = correctionArray;
                            localErrorAcqDatas.Add(pFirstOverThresold);
                        }
                        zoneStart = 0;
                    }
                }
            }
            return pFirstOverThresold;
        }
                
        /// <summary>
        /// Public access to the undershoot correction trace, without detecting zones or adding
        /// anything to the collection.
        /// </summary>
        public AcquisitionData GenerateUnderschootCorrection(AcquisitionData targetAcqData) {
            return ComputeTzUndershootPolesCorrection(targetAcqData);
        }

        /// <summary>
        /// Predicts the undershoot by driving the transimpedance undershoot poles with the target
        /// itself, so the scaling factor inside ApplyPoles is 1.
        /// </summary>
        private AcquisitionData ComputeTzUndershootPolesCorrection(AcquisitionData targetAcqData) {
            // Pulses of 81 ns or less get no correction.
            if (targetAcqData.NominalPulseWidth <= 81e-9) {
                return null;
            }
            PonTailingCorrectionCollection tailingCollection = new PonTailingCorrectionCollection();
            foreach (PonTailingCorrection cor in targetAcqData.PonTailingCorrectionList) {
                if (cor.RxStage == RxStage.TransimpedanceUndershoot) {
                    // The temperature scaling below is applied to the result of Clone rather than
                    // to the list entry.
                    PonTailingCorrection newCor = (PonTailingCorrection)cor.Clone();
                    // With a known APD temperature, the gain is multiplied by 1.8^((T − 25)/10):
                    // 45 gives 3.24, and 15 gives about 0.556.
                    if (!Double.IsNaN(targetAcqData.ApdTemperature)) {
                        // This has slow temperature dependence, ~10 dB in 40 C above 25 C.
                        newCor.Gain *= Math.Pow(1.8, (targetAcqData.ApdTemperature - 25.0) / 10.0);
                    }
                    tailingCollection.Add(newCor);
                }
            }
            // A single entry with both pole and gain at 0 turns the correction off.
            if (tailingCollection.Count == 1 && tailingCollection[0].Pole == 0.0 && tailingCollection[0].Gain == 0.0) {
                return null;
            }
            // Temperature-compensated poles are used only when there is no plain undershoot entry.
            // They are not scaled here, since AddTemperatureCompensatedTzUndershootPole already
            // applied its factor.
            if (tailingCollection.Count == 0) {
                foreach (PonTailingCorrection cor in targetAcqData.PonTailingCorrectionList) {
                    if (cor.RxStage == RxStage.TransimpedanceUndershootTempCompensated) {
                        tailingCollection.Add((PonTailingCorrection)cor.Clone());
                    }
                }
            }
            
            if (tailingCollection.Count == 0) {
                return null;
            }

            float[] samples = null;
            float[] offsetSamples = null;

            ApplyPoles(targetAcqData, targetAcqData, tailingCollection, ref samples, ref offsetSamples, poleGainTuning);
            AcquisitionData undershootAcqData = targetAcqData.CloneWithoutSamples();
            undershootAcqData.LocalErrorType = AcquisitionDataLocalErrorType.NoneOrGeneric;
            undershootAcqData.SummedSamples = samples;
            undershootAcqData.SummedOffsetSamples = offsetSamples;
            undershootAcqData.UnfilteredRawDataRmsNoise = DspTools.StandardDeviation(offsetSamples);
            // The filtered-noise fields copy the target's unfiltered noise, while the unfiltered
            // field uses the spread of the filtered offset.
            undershootAcqData.HighBandwidthFilteredRawDataRmsNoise = targetAcqData.UnfilteredRawDataRmsNoise;
            undershootAcqData.LowBandwidthFilteredRawDataRmsNoise = targetAcqData.UnfilteredRawDataRmsNoise;
            return undershootAcqData;
        }

        private bool IsHighTailingApdModel() {
            // True for model names containing "735D".
            return (modelName.Contains("735D"));
        }

        /// <summary>
        /// Fits the measured tailing against the model over the whole trace with permissive
        /// settings. A gain above 10 makes the pole trace take the measured tailing array, and the
        /// method returns true.
        /// </summary>
        private bool MergeDiffTailing() {

            double gainSlope = ComputeTailingFitGainSlopeValid(0, apdDiffGainTailingAcqData.SummedSamples.Length, true, true);
            if (gainSlope > 10) {
                poleTailingAcqData.SummedSamples = apdDiffGainTailingAcqData.SummedSamples;
                return true;
            }
            return false;
        }

        /// <summary>
        /// First scales all APD poles by one global gain, fitted without low-SNR or
        /// saturated-reflection samples and clamped to [0.4, 2.5]. A fit of 3.1 becomes 2.5, 0.2
        /// becomes 0.4, and a negative fit leaves the tuning alone. Then, for each APD-current
        /// saturation event, it fits a local gain over the reflection tail, rescales that event's
        /// excitation samples and rebuilds the pole model. Later events therefore see the updated
        /// model.
        /// </summary>
        private void CombinePoleAndApdGainDiffTailing(bool includeTzPolesInAdjustment) {
            double gainSlope = ComputeTailingFitGainSlopeValid(0, apdDiffGainTailingAcqData.SummedSamples.Length, false, false);
            if (gainSlope > 0.0) {
                gainSlope = Math.Max(Math.Min(gainSlope, TailingGainAdjustmentLimit), 0.4);
                poleGainTuning *= gainSlope;
                ComputeApdPolesTailing(true, includeTzPolesInAdjustment);
            }
            
            gainSlope = 1.0;
            int saturationStart = 0;
            int tailingStart = 0;
            int reflectanceStart = 0;
            int reflectanceStop = 0;
            float[] apdCurrent = poleExcitationAcqData.SummedSamples;
            // Fresnel saturation, scaled to summed counts, marks saturated APD-current samples.
            double saturationLevel = poleExcitationAcqData.FresnelSaturationLevelLinear * poleExcitationAcqData.NumberOfAddedSamplesDecimation * poleExcitationAcqData.NumberOfAverages;

            // Scan step of a quarter pulse in samples, at least 1: a 1 µs pulse at 10 ns gives 25.
            int mayaNoise = (int)Math.Max(1.0, Math.Floor(poleExcitationAcqData.NominalPulseWidth / 4.0 / poleExcitationAcqData.DeltaT));            
            for (int saturatedIndex = 0; saturatedIndex < apdCurrent.Length - mayaNoise; saturatedIndex += mayaNoise) {
                if (apdCurrent[saturatedIndex] > saturationLevel) {
                    double previousGainCorrection = 1.0;
                    // Locates index windows around this event. On failure the event is not fitted,
                    // but the scan still moves past the last returned index.
                    bool fitSucceeded = PositionPoleTailingAdjustment(saturatedIndex, out saturationStart, out tailingStart, out reflectanceStart, out reflectanceStop);
                    bool skipDiffGain = false;
                    if (fitSucceeded) {
                        if (keepAllData) {
                            AddFitTrialsToCollection(reflectanceStart, reflectanceStop);
                        }
                        // Jumping past the window keeps one event from being fitted twice.
                        saturatedIndex = Math.Max(saturatedIndex, reflectanceStop);
                        if (reflectanceStop - reflectanceStart < 4) {
                            fitSucceeded = false;
                        }
                        // A negative result means no valid fit. Gain 1 then leaves the samples
                        // unchanged.
                        gainSlope = ComputeTailingFitGainSlopeValid(reflectanceStart, reflectanceStop, true, true);
                        if (gainSlope < 0) {
                            gainSlope = 1.0;
                            fitSucceeded = false;
                        } 
                        // Scaling the excitation itself and then rebuilding the poles makes the
                        // model tailing scale by the same factor.
                        for (int i = saturationStart; i <= tailingStart; i++) {
                            poleExcitationAcqData.SummedSamples[i] *= (float)gainSlope;
                        }
                        previousGainCorrection *= gainSlope;
                        ComputeApdPolesTailing(true, includeTzPolesInAdjustment);
                        int iter;
                        int iterations = 1;
                        // With iterations = 1, the loop refits once. The repositioning check runs
                        // only before the last pass, so it is not reached.
                        for (iter = 0; iter < iterations; iter++) {
                            if (keepAllData) {
                                AddFitTrialsToCollection(reflectanceStart, reflectanceStop);
                            }
                            gainSlope = ComputeTailingFitGainSlopeValid(reflectanceStart, reflectanceStop, true, true);
                            // A failed refit keeps the rescaling done so far but skips the
                            // renormalisation zone.
                            if (gainSlope < 0) {
                                skipDiffGain = true;
                                break;
                            } else {
                                skipDiffGain = false;
                            }
                            for (int i = saturationStart; i <= tailingStart; i++) {
                                poleExcitationAcqData.SummedSamples[i] *= (float)gainSlope;
                            }
                            previousGainCorrection *= gainSlope;
                            ComputeApdPolesTailing(true, includeTzPolesInAdjustment);

                            int start2, stop2;
                            if (iter < iterations -1 && !PositionPoleTailingAdjustment(saturatedIndex, out start2, out stop2,
                                out reflectanceStart, out reflectanceStop)) {

                                // break after updating the gain.
                                skipDiffGain = true;
                                break;
                            }
                        }
                       
                        if (!skipDiffGain) {
                            // Colllect trace and apply small gain determined in the first fit.
                            double startTime = poleTailingAcqData.ConvertSampleIndexToTraceTime(saturationStart);
                            double stopTime = poleTailingAcqData.ConvertSampleIndexToTraceTime(tailingStart);
                            AcquisitionData tailingMergeData = AcquisitionDataTools.TrimAcqData(poleExcitationAcqData, startTime, stopTime);
                            tailingMergeData.LocalErrorType = AcquisitionDataLocalErrorType.PoleTailingRenormalisationZone;
                            localErrorAcqDatas.Add(tailingMergeData);
                        }
                    }
                    saturatedIndex = Math.Max(saturatedIndex, reflectanceStop);
                }
            }
        }

        /// <summary>
        /// Simulates APD gain loss from bias drops driven by the APD current, one sample at a time.
        /// It returns ApdProtection zones where the simulated gain stays more than 1% below mGain
        /// for sampleDurationLimit samples in a row. Three first-order accumulators run: a 300 ns
        /// one on the scaled current, a 2.5 µs one scaled by 7000 that lowers the bias, and a 900
        /// ns inhibit term charged when the first exceeds 0.7e-3.
        /// </summary>
        public AcquisitionDataCollection GenerateApdProtectionLocalErrors(AcquisitionData acqDataMain, 
            AcquisitionData apdCurrentAcqData) {

            AcquisitionDataCollection output = new AcquisitionDataCollection();
            
            // Gain of the main trace, 10^(TypicalApdGain/5). Every simulated gain is compared with
            // it.
            double mGain = Math.Pow(10.0, acqDataMain.TypicalApdGain / 5.0);
            double vr = ComputeVr(mGain);
            double apdTauUs = 300e-9;
            double apdTinibitionTauUs = 900e-9;
            double apdDeadifTauUs = 2500e-9;
            double adp0PdRef = 7000.0;
            double picoamperContainmentDuration = 4e6;
            double apdDeadifThesold = 0.7e-3;
            // Linear discharge step of the inhibit term per sample: 4e6·DeltaT, for example 0.04
            // at 10 ns.
            double inhibitRelatedCurrent = picoamperContainmentDuration * acqDataMain.DeltaT;
            
            // Each discharge value is −exp(−DeltaT/τ), and each matching p value is 1 + discharge.
            // This is the same one-pole form as ApplyPoles, with unit DC gain.
            double discharge = -Math.Exp(-acqDataMain.DeltaT / apdTauUs);
            double pConstructDanger = 1.0 + discharge;

            double factorElliptoBandwidth100kHz = 100;
            double inhibitDischarge = -Math.Exp(-acqDataMain.DeltaT / apdTinibitionTauUs);
            double pNormDanger = 1.0 + inhibitDischarge;

            double deadifDischarge = -Math.Exp(-acqDataMain.DeltaT / apdDeadifTauUs);
            double pDeadifDanger = 1.0 + deadifDischarge;

            // Estimated APD-current level that replaces saturated samples. It is a level in dB
            // built from −14, the fiber's Rbs and the pulse width in ns, converted by 10^(x/10)
            // and scaled by ExpectedInjectionLinear and TotalAveraging.
            double maxPower = -14.0 - PhysicalFiberCharacteristics.InvariantFiber.Rbs - 10.0 * Math.Log10(apdCurrentAcqData.NominalPulseWidth * 1E9);
            double pAquip = Math.Pow(10.0, maxPower/10.0) * apdCurrentAcqData.ExpectedInjectionLinear*apdCurrentAcqData.TotalAveraging;

            float[] apdCurrentsamples = apdCurrentAcqData.SummedSamples;
            double apdAverageScaling = 1 / apdCurrentAcqData.TotalAveraging * apdCurrentAcqData.WattPerLsb;
            double apdCSaturationLevel = apdCurrentAcqData.FresnelSaturationLevelLinear * apdCurrentAcqData.TotalAveraging;
            List <double> detectedMgain = null;
            double lastdepassingP = 0.0;
            double lastduclearFirstInhibit = 0.0;
            double duclearFirstInhibit = 0.0;
            double lastDstDclear = 0.0;
            // Duration should be long enough, for exceptional cases..., that buildup gives us ample time to tame the laser.
            int sampleDurationLimit = (int )(((acqDataMain.NominalPulseWidth + 3d / (2 * Math.PI * acqDataMain.Bandwidth)) / acqDataMain.DeltaT));
            sampleDurationLimit = Math.Max(10, sampleDurationLimit);
            int consecutiveSamplesLowerThanGain = 0;
            AcquisitionData trimmedAcqData = null;
            for (int i = 0; i < apdCurrentsamples.Length; i++) {
                double apdvgcteA = vr - lastduclearFirstInhibit - lastDstDclear;
                // Same form as the gain M. With both bias drops at 0, apdvgcteA = vr and apdcte0
                // equals mGain; any drop lowers apdcte0.
                double apdcte0 = 1d / (curveConstant * (1 - apdvgcteA/vbr));
                double valueCurrent = apdCurrentsamples[i];
                if (valueCurrent > apdCSaturationLevel) {
                    valueCurrent = pAquip;
                }
                // Drive per sample, capped at 0.005 so one very large sample cannot push the
                // accumulators without limit.
                double dApddivAcq = Math.Min(0.005, valueCurrent * apdAverageScaling * apdcte0 * apdCurrentAcqData.ApdResponsitivity);
                double depassingP = pConstructDanger * dApddivAcq;

                depassingP -= discharge * lastdepassingP;

                double dstDclear = pDeadifDanger * dApddivAcq * adp0PdRef;
                dstDclear -= deadifDischarge * lastDstDclear;
                // Charging is allowed only while the inhibit term is below 0.75·vbr. Otherwise an
                // active term discharges by the larger of the linear-step and exponential-decay
                // results, so the slower decay wins, and it never goes below 0.
                if (depassingP > apdDeadifThesold && lastduclearFirstInhibit < 0.75 * vbr) {
                    double delta = (depassingP - apdDeadifThesold) * factorElliptoBandwidth100kHz;
                    duclearFirstInhibit = pNormDanger  * delta;
                    duclearFirstInhibit -= inhibitDischarge * lastduclearFirstInhibit;

                } else if (duclearFirstInhibit > 0)  {
                    // Discharge the accumulator.
                    duclearFirstInhibit = Math.Max(lastduclearFirstInhibit - inhibitRelatedCurrent, -inhibitDischarge * lastduclearFirstInhibit);
                    duclearFirstInhibit = Math.Max(0.0, duclearFirstInhibit);
                }
                // A loss above 1% counts consecutive samples; any sample within 1% resets the
                // count.
                double apdLossFactor = 1.0 - apdcte0/ mGain;
                if (apdLossFactor > 0.01) {
                    consecutiveSamplesLowerThanGain++;
                } else {
                    consecutiveSamplesLowerThanGain = 0;
                }
                if (detectedMgain != null) {
                    detectedMgain.Add(apdcte0);
                }
                // A zone opens once, when the count first equals the limit, and starts
                // sampleDurationLimit samples back. It closes at the first sample back within 1%.
                // A zone still open at the trace end is not added.
                if (consecutiveSamplesLowerThanGain == sampleDurationLimit && trimmedAcqData == null) {
                    trimmedAcqData = acqDataMain.CloneWithoutSamples();
                    trimmedAcqData.RangeStart = acqDataMain.ConvertSampleIndexToTraceTime(i - sampleDurationLimit);
                    trimmedAcqData.PulseSamplingDelay = Math.Max(0, acqDataMain.PulseSamplingDelay) + (i - sampleDurationLimit) * acqDataMain.DeltaT;
                } else if (consecutiveSamplesLowerThanGain == 0 && trimmedAcqData != null) {
                    trimmedAcqData.RangeEnd = acqDataMain.ConvertSampleIndexToTraceTime(i);
                    if (detectedMgain != null) {
                        trimmedAcqData.SummedSamples = new float[detectedMgain.Count];
                        int refIndex = acqDataMain.ConvertTraceTimeToSampleIndex(trimmedAcqData.RangeStart);
                        for (int j = 0; j < trimmedAcqData.SummedSamples.Length; j++) {
                            trimmedAcqData.SummedSamples[j] = (float)(acqDataMain.SummedSamples[j + refIndex] * mGain / detectedMgain[j]);
                        }
                    }
                    trimmedAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdProtection;
                    output.Add(trimmedAcqData);
                    trimmedAcqData = null;
                    detectedMgain = null;
                } 
                // Previous values feed the next sample's recursions, so this update must stay at
                // the end of the loop body.
                lastduclearFirstInhibit = duclearFirstInhibit;
                lastdepassingP = depassingP;
                lastDstDclear = dstDclear;
            }
            return output;
        }

        /// <summary>
        /// Divides samples in place by the local gain ratio modelled from the APD current. Nothing
        /// happens when that ratio never falls by 0.5%.
        /// </summary>
        public void VapdImpedanceApdGainCompensation(float[] samples, AcquisitionData apdCurrentAcqData, double apdGainToCompensate) {
            float[] compensationVector = ComputeLocalApdGainErrorFromVApdImpedance(apdCurrentAcqData, apdGainToCompensate);
            VapdImpedanceApdGainCompensation(samples, compensationVector);
        }

        /// <summary>
        /// A null vector means no compensation is needed. The vector must be at least as long as
        /// samples. Dividing by a ratio below 1 restores the compressed samples: a ratio of 0.8
        /// turns 80 into 100.
        /// </summary>
        internal void VapdImpedanceApdGainCompensation(float[] samples, float[] localApdGainError) {
            if (localApdGainError == null) {
                // Test for Case without impdance compensation term.
                return;
            }
            if (samples.Length > localApdGainError.Length) {
                throw new ArgumentException("Number of samples in Local Apd Gain vector must be longer or equal to samples to compensate.");
            }
            for (int i = 0; i < samples.Length; i++) {
                samples[i] = samples[i] / localApdGainError[i];
            }
        }

        /// <remarks>
        /// j[samples] /acq * AverageScaling(watts) * 1/(K*(1 - (Vr - df0I0)/Vbr )) = df0I0 
        /// df(0)(Apd) = MIn(df0I0 * vimped/tau)
        /// adjusted(0) = df0I0/MGain
        /// </remarks>
        internal float[] ComputeLocalApdGainErrorFromVApdImpedance(AcquisitionData apdCurrentAcqData, double apdGainToCompensate) {
            // Models the bias drop across vApdImpedance with one accumulator of time constant
            // vApdTau and outputs the gain ratio apdcte0/mGain per sample, which is 1 when there
            // is no drop. Each ratio uses the drop left by the previous sample. Returns null when
            // the largest loss is under 0.5%, for example for an all-zero APD current.
            float[] output = new float[apdCurrentAcqData.SummedSamples.Length];
            double mGain = apdGainToCompensate;
            double vr = ComputeVr(mGain);
            double dt = apdCurrentAcqData.DeltaT;
            double discharge = -Math.Exp(-dt / vApdTau);
            double pConstruct = 1.0 + discharge;
            double maxPowerTypicalApdCurrent = -14.0 - PhysicalFiberCharacteristics.InvariantFiber.Rbs - 10.0 * Math.Log10(apdCurrentAcqData.NominalPulseWidth * 1E9);
            double pAquip = Math.Pow(10.0, maxPowerTypicalApdCurrent / 10.0) * apdCurrentAcqData.ExpectedInjectionLinear * apdCurrentAcqData.TotalAveraging;

            float[] apdCurrentsamples = apdCurrentAcqData.SummedSamples;
            double apdAverageScaling = 1 / apdCurrentAcqData.TotalAveraging * apdCurrentAcqData.WattPerLsb;
            double lastDClear = 0.0;
            double dApd = 0.0;
            double maxGainCorrectionRatio = 0.0;
            for (int i = 0; i < apdCurrentsamples.Length; i++) {
                double apdvgcteA = vr - lastDClear ;
                double apdcte0 = 1d / (curveConstant * (1 - apdvgcteA / vbr));
                double valueCurrent = apdCurrentsamples[i];

                double dApddivAcq = Math.Min(0.005, valueCurrent * apdAverageScaling * apdcte0);
                // In steady state the drop equals the capped drive times vApdImpedance: at most
                // 0.005 × 5e3 = 25 with the defaults.
                dApd = pConstruct * dApddivAcq * vApdImpedance;
                dApd -= discharge * lastDClear;
                output[i] = (float)(apdcte0 / mGain);
                maxGainCorrectionRatio = Math.Max(maxGainCorrectionRatio, (double)(1f - output[i]));
                lastDClear = dApd;
            }
            if (maxGainCorrectionRatio < 0.005) {
                output = null;
            }
            return output;
        }

        private void AddFitTrialsToCollection(int start, int stop) {
            // Trims the pole model to the given window and stores it as an ApdTailingGainFitZone,
            // so the fitted range can be shown with the results.
            double startTime = poleTailingAcqData.ConvertSampleIndexToTraceTime(start);
            double stopTime = poleTailingAcqData.ConvertSampleIndexToTraceTime(stop);
            AcquisitionData tailingMergeData = AcquisitionDataTools.TrimAcqData(poleTailingAcqData, startTime, stopTime);
            tailingMergeData.LocalErrorType = AcquisitionDataLocalErrorType.ApdTailingGainFitZone;
            localErrorAcqDatas.Add(tailingMergeData);
        }
        
        /// <summary>
        /// Walks windows back from stopIndex to find where the measured/model gain stops being
        /// consistent, and moves startIndex there through the ref argument. It then fits the whole
        /// [startIndex, stopIndex] range. With τ = 200 samples the range must exceed 400, windows
        /// are 100 samples long and the step is 50. A NaN τ fails every comparison and skips the
        /// search.
        /// </summary>
        private double ComputeTailingGainFromEnd(ref int startIndex, int stopIndex) {
            double modelTau = TauApdTailingVisible(acqDataMain.Bandwidth) / acqDataMain.DeltaT;
            int fitDuration = stopIndex - startIndex;
            double fitGain = 0.0;
            if (fitDuration > Math.Max(30.0, 2 * modelTau)) {
                int fitGainWidth = (int)Math.Max(10.0, modelTau / 2.0);
                int step = (int)Math.Max(4.0, (double)fitGainWidth / 2.0);
                int numberOfAcquisition = fitDuration / step;
                double[] lastMeasuredGains = new double[numberOfAcquisition];
                int nStableImage = 3;
                int numberOfDivergentPoints = 0;
                int numberOfUsedPointForMean = 0;
                // We should stop when the gain measurement has an acceptable deviation to 
                // the previous fits
                for (int i = 0; i < numberOfAcquisition; i++) {
                    int currentStopIndex = -i * step + stopIndex;
                    double currentTry = ComputeTailingFitGain(currentStopIndex - fitGainWidth, currentStopIndex);
                    double deviationThesholdMultiplier = 4.0;
                    double deviationThesold = deviationThesholdMultiplier * fitGain;
                    // A window counts as divergent when its gain exceeds 4× the running estimate,
                    // once at least two windows are stored. Three in a row move startIndex to the
                    // stop index of the last accepted window.
                    if (currentTry > deviationThesold && numberOfUsedPointForMean >= 2) {
                        numberOfDivergentPoints++;
                    } else {
                        lastMeasuredGains[numberOfUsedPointForMean] = currentTry;
                        numberOfDivergentPoints = 0;
                        numberOfUsedPointForMean++;
                    }
                    if (numberOfDivergentPoints >= nStableImage) {
                        startIndex = currentStopIndex + nStableImage * step;
                        break;
                    }
                    // Running estimate: the median once four gains are stored, the mean before
                    // that.
                    if (numberOfUsedPointForMean >= 4) {
                        fitGain = DspTools.Median(lastMeasuredGains, 0, numberOfUsedPointForMean);
                    } else {
                        fitGain = DspTools.Mean(lastMeasuredGains, 0, numberOfUsedPointForMean);
                    }                    
                }
            }
            // The final gain is refit over the whole range, shortened or not.
            fitGain = ComputeTailingFitGain(startIndex, stopIndex);
            return fitGain;
        }

        /// <summary>
        /// RMS difference between the measured and modelled tailing over the inclusive range.
        /// </summary>
        private double ComputeTailingFitError(int startIndex, int stopIndex) {
            int numPoints = stopIndex - startIndex + 1;
            double err = 0.0;
            for (int i = startIndex; i <= stopIndex; i++) {
                double local = (apdDiffGainTailingAcqData.SummedSamples[i] - poleTailingAcqData.SummedSamples[i]);
                err += local * local;
            }
            err = Math.Sqrt(err / numPoints);
            return err;
        }


        /// <summary>
        /// Least-squares gain Σ(y·m)/Σ(m²) over samples where neither acquisition is saturated and
        /// the measurement is below 1.2·gain·model plus 10σ; that bound drops points far above the
        /// model. With no qualifying sample the result is 0/0, which is NaN.
        /// </summary>
        private double RefineTailingFitGain(double gain, int startIndex, int stopIndex) {
            float[] model = poleTailingAcqData.SummedSamples;
            float[] measured = apdDiffGainTailingAcqData.SummedSamples;
            double thresold = apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise * 10;
            double refined = 0.0;
            double norm = 0.0;
            double saturationApdGain = acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.NumberOfAverages * acqDataApdDiffGain.NumberOfAddedSamplesDecimation;
            double saturation = acqDataMain.SaturationLevelLinear * acqDataMain.NumberOfAverages * acqDataMain.NumberOfAddedSamplesDecimation;
            for (int i = startIndex; i <= stopIndex; i++) {
                double over100 = model[i] * gain * 1.2 + thresold;
                if (acqDataApdDiffGain.SummedSamples[i] < saturationApdGain && acqDataMain.SummedSamples[i] < saturation && measured[i] < over100) {
                    refined += measured[i] * model[i];
                    norm += model[i] * model[i]; 
                }
            }
            return refined / norm;
        }


        /// <summary>
        /// Plain least-squares gain of measured over model on unsaturated samples. Example:
        /// measured 2 and 4 against model 1 and 2 give 10/5 = 2.
        /// </summary>
        private double ComputeTailingFitGain(int startIndex, int stopIndex) {
            float[] model = poleTailingAcqData.SummedSamples;
            float[] measured = apdDiffGainTailingAcqData.SummedSamples;
            double computedExtinction = ComputeExpectedTailingExtinction(0.0, (stopIndex - startIndex) * acqDataMain.DeltaT);         
            double refined = 0.0;
            double norm = 0.0;
            double saturationApdGain = acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.NumberOfAverages * acqDataApdDiffGain.NumberOfAddedSamplesDecimation;
            double saturation = acqDataMain.SaturationLevelLinear * acqDataMain.NumberOfAverages * acqDataMain.NumberOfAddedSamplesDecimation;
            for (int i = startIndex; i <= stopIndex; i++) {
                if (acqDataApdDiffGain.SummedSamples[i] < saturationApdGain && acqDataMain.SummedSamples[i] < saturation) {
                    refined += measured[i] * model[i];
                    norm += model[i] * model[i];
                }
            }
            return refined / norm;
        }

        /// <summary>
        /// Slope-checked fit. A sample far above noise counts only if the measurement falls by the
        /// same ratio, within 10% and 6σ, over the span where the model drops to 10^−0.1 of its
        /// value. Samples under 40σ count without that check. The accepted samples are always
        /// appended as an ApdGainError trace.
        /// </summary>
        private double ComputeTailingFitGainSlopeValidOld(int startIndex, int stopIndex) {
            float[] model = poleTailingAcqData.SummedSamples;
            float[] measured = apdDiffGainTailingAcqData.SummedSamples;
            
            double refined = 0.0;
            double norm = 0.0;
            double saturationApdGain = acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.NumberOfAverages *
                acqDataApdDiffGain.NumberOfAddedSamplesDecimation;
            double saturation = acqDataMain.SaturationLevelLinear * acqDataMain.NumberOfAverages * 
                acqDataMain.NumberOfAddedSamplesDecimation;
            double noiseLevel = apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise;
            double noiseThesold = 40 * apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise;
            double upperLevelSlope = Math.Pow(10.0, -0.1);
            double slopeAdjustment = GetMinApdTailingSlope;
            int surveyEnd = startIndex;
            float[] refinedapd = new float[measured.Length];
            AcquisitionData refinedSignalAcqData;
            for (int i = startIndex; i <= stopIndex; i++) {
                surveyEnd = Math.Max(surveyEnd, i + 1);
                if (surveyEnd >= stopIndex) {
                    break;
                }
                while (model[surveyEnd] > model[i] * upperLevelSlope && surveyEnd <= stopIndex) {
                    surveyEnd++;
                }
                double modelDifference = model[surveyEnd] / model[i];
                // Points are skipped when the model's drop ratio exceeds 0.75 times the slowest
                // pole's decay over the same span.
                double modelRackAttenuation = Math.Pow(slopeAdjustment, surveyEnd - i) * 0.75;
                if (modelDifference > modelRackAttenuation) {
                    i++;
                    continue;
                }
                double modelDifferenceMax = modelDifference * 1.1;
                modelDifference *= 0.9;
                double measuredDiffgainAtUpperLevel = measured[i] * modelDifference - 6 * noiseLevel;
                double measuredDiffgainAtLowerLevel = measured[i] * modelDifferenceMax + 6 * noiseLevel;
                if (acqDataApdDiffGain.SummedSamples[i] < saturationApdGain && acqDataMain.SummedSamples[i] < saturation) {
                    if (measured[i] < noiseThesold) {
                        refined += measured[i] * model[i];
                        norm += model[i] * model[i];
                    } else if (measured[surveyEnd] < measuredDiffgainAtLowerLevel && measured[surveyEnd] > measuredDiffgainAtUpperLevel) {
                        refinedapd[i] = measured[i];
                        refined += measured[i] * model[i];
                        norm += model[i] * model[i];
                    }
                }
            }
            refinedSignalAcqData = poleTailingAcqData.CloneWithoutSamples();
            refinedSignalAcqData.SummedSamples = refinedapd;
            refinedSignalAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdGainError;
            localErrorAcqDatas.Add(refinedSignalAcqData);
            return refined / norm;
        }

        /// <summary>
        /// Returns a gain for the pole model against the measured tailing, or −1 when too few
        /// consistent points exist. Strong points give ratio samples whose median must agree within
        /// ±25% for enough points. If not, moderate-SNR points give a least-squares gain. Saturated
        /// APD current starts a reflection zone whose points are skipped, unless
        /// allowSaturatedReflTailingMeasurement is true.
        /// </summary>
        private double ComputeTailingFitGainSlopeValid(int startIndex, int stopIndex, 
            bool allowLowSnrMeasurement, bool allowSaturatedReflTailingMeasurement) {

            float[] model = poleTailingAcqData.SummedSamples;
            float[] measured = apdDiffGainTailingAcqData.SummedSamples;
            float[] saturationFlag = poleExcitationAcqData.SummedSamples;

            int numberOfGoodMeasure = 0;
            double refined = 0.0;
            double norm = 0.0;
            double saturationApdGain = acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.NumberOfAverages *
                acqDataApdDiffGain.NumberOfAddedSamplesDecimation;
            double saturation = acqDataMain.SaturationLevelLinear * acqDataMain.NumberOfAverages *
                acqDataMain.NumberOfAddedSamplesDecimation;
            double apdCurrentSaturation = poleExcitationAcqData.FresnelSaturationLevelLinear * poleExcitationAcqData.NumberOfAverages *
                poleExcitationAcqData.NumberOfAddedSamplesDecimation;
            double noiseLevel = apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise;
            // The thresholds 35σ, 10σ and 0.33·35σ ≈ 11.55σ split points into weak, moderate and
            // strong.
            double noiseThesold = 35 * apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise;
            double noiseThesold2 = 10 * apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise;
            double noiseThesold3 = 0.33 * noiseThesold;
            double upperLevelSlope = Math.Pow(10.0, -0.1);
            double slopePrediction = GetMinApdTailingSlope;
            // Samples the slowest APD pole takes to fall to 10^−0.1 ≈ 0.794. For τ = 100 samples,
            // ln(0.794)/ln(exp(−1/100)) ≈ 23.
            int modelUpperlevelSlope = (int)((Math.Log(upperLevelSlope) / Math.Log(slopePrediction)) + 0.5);
            double minimumValidFitRatio = -1.0;
            bool isReflectanceZone = false;
            float poleStep = float.PositiveInfinity;
            List<double> meanGainList = new List<double>(Math.Min(stopIndex - startIndex, (int)(20e-6/acqDataMain.DeltaT)));
            float[] refinedApdSamples = new float[measured.Length];
            int surveyStart = startIndex;
            int surveyEnd = surveyStart;
            while (surveyStart < stopIndex) {
                if (saturationFlag[surveyStart] > apdCurrentSaturation) {
                    // Each saturated APD-current sample resets the reflection-zone state.
                    isReflectanceZone = !allowSaturatedReflTailingMeasurement;
                    poleStep = float.PositiveInfinity;
                    minimumValidFitRatio = -1.0;
                    surveyStart++;
                    continue;
                } else if (acqDataApdDiffGain.SummedSamples[surveyStart] > saturationApdGain || acqDataMain.SummedSamples[surveyStart] > saturation) {
                    surveyStart++;
                    continue;
                }
                if (isReflectanceZone) {
                    // The first sample under 35σ sets the exit level at model/350. The zone also
                    // ends when the model rises 10× above its lowest value, which marks a new
                    // event.
                    if (measured[surveyStart] < noiseThesold && minimumValidFitRatio < 0.0) {
                        minimumValidFitRatio = model[surveyStart] / (noiseThesold / noiseLevel) / 10.0;
                    }
                    poleStep = Math.Min(poleStep, model[surveyStart]);
                    if (model[surveyStart] < minimumValidFitRatio || model[surveyStart] > poleStep * 10.0) {
                        // exit reflectance zone.
                        isReflectanceZone = false;
                        surveyStart++;
                        continue;
                    }
                } else {
                    // A low measurement with a small model is skipped unless low SNR is allowed.
                    if (measured[surveyStart] < noiseThesold && model[surveyStart] < noiseThesold3 && !allowLowSnrMeasurement) {
                        surveyStart++;
                        continue;
                    }
                    // Because | binds tighter than &&, this reads: measured < 35σ && (measured >
                    // 10σ || allowLowSnrMeasurement).
                    if (measured[surveyStart] < noiseThesold && measured[surveyStart] > noiseThesold2 | allowLowSnrMeasurement) {
                        refined += measured[surveyStart] * model[surveyStart];
                        norm += model[surveyStart] * model[surveyStart];
                        numberOfGoodMeasure++;
                        if (keepAllData) {
                            refinedApdSamples[surveyStart] = measured[surveyStart];
                        }
                    } else {
                        // Strong point: look 1.2× the decay span ahead. Skip if the model has not
                        // yet fallen to 0.794 there; otherwise step back to the first sample below
                        // it.
                        surveyEnd = surveyStart + (int)(modelUpperlevelSlope * 1.2);
                        if (surveyEnd >= measured.Length) {
                            break;
                        }
                        if (model[surveyEnd] / model[surveyStart] > upperLevelSlope) {
                            surveyStart++;
                            continue;
                        }
                        while (surveyEnd > surveyStart && (model[surveyEnd] / model[surveyStart]) < upperLevelSlope) {
                            surveyEnd--;
                        }
                        surveyEnd++;
                        double modelDifference = model[surveyEnd] / model[surveyStart];
                        double modelDifferenceMax = modelDifference * 1.1;
                        modelDifference *= 0.9;
                        double measuredDiffgainAtUpperLevel = measured[surveyStart] * modelDifference - 6 * noiseLevel;
                        double measuredDiffgainAtLowerLevel = measured[surveyStart] * modelDifferenceMax + 6 * noiseLevel;
                        // The measurement at that sample must match the model ratio within
                        // −10%/+10% and ±6σ before its gain ratio is kept.
                        if (measured[surveyEnd] < measuredDiffgainAtLowerLevel && measured[surveyEnd] > measuredDiffgainAtUpperLevel) {
                            meanGainList.Add(measured[surveyStart] / model[surveyStart]);
                            if (keepAllData) {
                                refinedApdSamples[surveyStart] = measured[surveyStart];
                            }
                        }
                    }
                }
                surveyStart++;
            }
            // Example: 1 MHz bandwidth and 10 ns sampling give 600 and 1200 samples.
            int validFitWidth = (int)(6.0 / acqDataMain.Bandwidth / acqDataMain.DeltaT);
            int minimumValidFitEnd = (int)(12.0 / acqDataMain.Bandwidth / acqDataMain.DeltaT);
            // For APD 107 away from the trace start, both limits shrink to the samples the model
            // needs to drop 3 and 5.5 on its 5·log10 scale.
            if (apdID == 107 && startIndex != 0) {
                int alternValidFitEnd = GetTailingModelAttenuationLength(startIndex, 3.0);
                validFitWidth = Math.Min(alternValidFitEnd, validFitWidth);
                alternValidFitEnd = GetTailingModelAttenuationLength(startIndex, 5.5);
                minimumValidFitEnd = Math.Min(alternValidFitEnd, minimumValidFitEnd);
            }
            double dataToLook4910 = -1.0;
            if (meanGainList.Count > validFitWidth) {
                double[] mean = meanGainList.ToArray();
                dataToLook4910 = DspTools.Median(mean, 0, mean.Length);
                int measurementsGood = 0;
                // The median is accepted only when at least validFitWidth ratios lie within ±25%
                // of it.
                double intervalStart = dataToLook4910 * 0.75;
                double intervalEnd = dataToLook4910 * 1.25;
                for (int i = 0; i < mean.Length; i++) {
                    if (mean[i] > intervalStart && mean[i] < intervalEnd) {
                        measurementsGood++;
                    }
                }
                if (measurementsGood < validFitWidth) {
                    dataToLook4910 = -1.0;
                }
            }
            // The least-squares fallback needs more than minimumValidFitEnd moderate points, so
            // the sums are never empty when it is used.
            if (numberOfGoodMeasure > minimumValidFitEnd && dataToLook4910 < 0) {
                dataToLook4910 = refined / norm;
            }
            if (keepAllData && dataToLook4910 > 0.0) {
                AcquisitionData refinedSignalAcqData = poleTailingAcqData.CloneWithoutSamples();
                refinedSignalAcqData.SummedSamples = refinedApdSamples;
                refinedSignalAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdGainError;
                localErrorAcqDatas.Add(refinedSignalAcqData);
            }
            return dataToLook4910;
        }

        /// <summary>
        /// Counts samples from startIndex until the model falls below 10^(−attenuation/5) of its
        /// start value; an attenuation of 5 means a tenth. Returns the length to the trace end when
        /// the model never falls that far.
        /// </summary>
        private int GetTailingModelAttenuationLength(int startIndex, double attenuation) {
            float[] model = poleTailingAcqData.SummedSamples;
            
            double modelAttenuation = model[startIndex] * Math.Pow(10.0, -attenuation / 5.0);
            int ii = startIndex;         
            for (; ii < model.Length; ii++) {
                if (model[ii] < modelAttenuation) {
                    break;
                }               
            }
            return ii - startIndex;
        }

        /// <summary>
        /// After a saturated APD-current index, locates the reflection window, from the APD-current
        /// peak down to a third of its value. It also locates the tailing window, from where the
        /// main trace's fall flattens to where the measured tailing reaches noise. Returns false
        /// when the tailing model is undefined, the trace ends first, the peak is under 10× the
        /// recovered level, or the tailing window is shorter than headNoise.
        /// </summary>
        private bool PositionPoleTailingAdjustment(int saturatedIndex, out int reflectanceStart, out int reflectanceStop,
            out int tailingStart, out int tailingStop) {

            reflectanceStart = 0;
            reflectanceStop = 0;
            tailingStart = saturatedIndex;
            double dt = acqDataMain.DeltaT;
            int pw = (int)(poleExcitationAcqData.NominalPulseWidth / dt); 
            tailingStop = saturatedIndex + pw;
            float[] apdCurrentSamples = poleExcitationAcqData.SummedSamples;
            float[] signalSamples = acqDataMain.SummedSamples;
            // Trace bandwidth should be the minimum 20 times largert that high pass filter.
            // We don't want to dispose of more than 0.1 dB of signal level.
            double tauFit = 1 / (2 * Math.PI * acqDataMain.Bandwidth) / dt;
            double tauModel = TauApdTailingVisible(acqDataMain.Bandwidth);
            if (double.IsNaN(tauModel)) {
                return false;
            }
            double tauModelSample = TauApdTailingVisible(acqDataMain.Bandwidth) / dt;
            // Number of samples the APD current must stay below saturation to count as recovered:
            // ten receiver time constants plus one model time constant.
            int headNoise = (int)(10.0 * tauFit + tauModelSample);
            double tauApd =  1 / (2* Math.PI * poleExcitationAcqData.Bandwidth) / dt;
            // Three APD-bandwidth time constants in samples, at least 1, used as a guard band
            // around the reflection.
            int danceDuractionIndex = (int)(3 * tauApd + 0.5);
            danceDuractionIndex = Math.Max(1, danceDuractionIndex);
            double fresnelLevel = poleExcitationAcqData.FresnelSaturationLevelLinear * poleExcitationAcqData.TotalAveraging;
            double saturationLevel = poleExcitationAcqData.SaturationLevelLinear * poleExcitationAcqData.TotalAveraging;
            int pulseReturnedToNormal = 0;
            int ii = saturatedIndex;
            // Any saturated sample restarts the count, and reaching the array end fails.
            while (pulseReturnedToNormal < headNoise) {
                if (apdCurrentSamples[ii] < saturationLevel) {
                    pulseReturnedToNormal++;
                } else {
                    pulseReturnedToNormal = 0;
                }
                ii++;
                if (ii == apdCurrentSamples.Length) {
                    tailingStop = ii - 1;
                    return false;
                }
            }
            tailingStop = ii;
            int pulseReturnedtoNormalIndex = ii;
            int rebtheFirstSampleZoneIndex = ii - headNoise;
            int tailingMinimumStart = Math.Max(0, rebtheFirstSampleZoneIndex - headNoise);
            // Peak of the APD current within headNoise samples before recovery began.
            int dampedPeakIndex = DspTools.MaxIndex(apdCurrentSamples, tailingMinimumStart, rebtheFirstSampleZoneIndex);

            float maxDampedApdCurrent = apdCurrentSamples[dampedPeakIndex];
            // 5·log10(ratio) < 5 means the peak is less than 10× the sample at ii.
            if (5.0 * Math.Log10(maxDampedApdCurrent / apdCurrentSamples[ii]) < 5) {
                return false;
            }
            reflectanceStop = dampedPeakIndex;
            // The reflection ends at the first sample below a third of the peak.
            while (apdCurrentSamples[reflectanceStop] > maxDampedApdCurrent / 3) {
                reflectanceStop++;
                if (reflectanceStop == apdCurrentSamples.Length) {
                    tailingStop = reflectanceStop-1;
                    return false;
                }
            }
            // The start is the later of two points. One is 1.5 pulse widths plus the guard before
            // the end. The other is the first sample below a third of the peak going backward,
            // minus the guard.
            reflectanceStart = Math.Max(0, reflectanceStop - (int)(1.5*pw) - danceDuractionIndex);
            ii = dampedPeakIndex;
            for (; ii >= reflectanceStart; ii--) {
                if (apdCurrentSamples[ii] < maxDampedApdCurrent / 3) {
                    break;
                }
            }
            reflectanceStart = Math.Max(reflectanceStart, ii - danceDuractionIndex);
            float[] apdDiffGainSamples = acqDataApdDiffGain.SummedSamples;

            double maxSaturationLevel = acqDataMain.SaturationLevelLinear*acqDataMain.TotalAveraging;
            double maxSaturationLevelApd = acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.TotalAveraging;
            // Line fits span centee = max(3, 2·τ) samples and advance by about half of that.
            int centee = (int)Math.Max(3, 2 * tauFit);
            ii = reflectanceStop;
            int minReflSlopeWidth = Math.Max((int)tauModelSample, pw);
            // We check if we have overshoot terms to design upper limit.
            int numberOfValidSamples = pulseReturnedtoNormalIndex - minReflSlopeWidth;
            Lsa fitConstructor = new Lsa();
            double lastMeasure = acqDataMain.UnfilteredRawDataRmsNoise;
            int subDivision = (int)Math.Max(1, ((double)centee / 2) + 0.5);
            double maxSlopeRatio= 0.0;
            int numberOfSlopeZero = 0;
            // The scan stops at the main trace's noise level. Saturated windows and windows that
            // do not fall are skipped.
            while (ii < numberOfValidSamples) {
                if (signalSamples[ii] > maxSaturationLevel || apdDiffGainSamples[ii] > maxSaturationLevelApd) {
                    ii += subDivision;
                    continue;
                }
                if (signalSamples[ii] < lastMeasure) {
                    break;
                }
                fitConstructor.Fit(ii, ii + centee - 1, signalSamples);
                double fit0 = fitConstructor.ValueFit(0);
                double fitEnd = fitConstructor.ValueFit(centee - 1);
                // Relative fall across the window. Once it stays under a third of the steepest
                // fall seen for more than minReflSlopeWidth samples, tailing starts that far back
                // plus half a step.
                double fitSlope = (fit0 - fitEnd) / fit0;
                if (fitSlope <= 0) {
                    ii += subDivision;
                    continue;
                }
                maxSlopeRatio = Math.Max(fitSlope, maxSlopeRatio);
                if (fitSlope < maxSlopeRatio / 3.0) {
                    numberOfSlopeZero += subDivision;
                } else {
                    numberOfSlopeZero = 0;
                }
                if (numberOfSlopeZero > minReflSlopeWidth) {
                    ii -= minReflSlopeWidth;
                    ii += (int)Math.Ceiling((double)subDivision / 2.0 );
                    break;
                }
                ii += subDivision;
            }
            tailingStart = ii;
            int trendEndThesold = (int)Math.Max(3, 5 * tauFit);
            subDivision = (int)(trendEndThesold / 2 + 0.5);
            ii = pulseReturnedtoNormalIndex - subDivision;
            int numberOff = 0;
            // Tailing ends after more than three consecutive windows whose mean measured tailing
            // is under 5σ/√width, stepped back three windows.
            double levelDetectorRampa = 5 * apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise / Math.Sqrt(trendEndThesold);
            for (; ii < signalSamples.Length - subDivision; ii += subDivision) {
                double fit0 = DspTools.Mean(apdDiffGainTailingAcqData.SummedSamples, ii, ii + trendEndThesold);
                if (fit0 < levelDetectorRampa) {
                    numberOff++;
                } else {
                    numberOff = 0;
                }
                if (numberOff > 3) {
                    ii = ii - subDivision * 3;
                    break;
                }
            }
            tailingStop = ii;
            // A tailing window that is too short fails, with tailingStop kept at least three
            // samples past tailingStart.
            if (tailingStop - tailingStart < headNoise) {
                tailingStop = Math.Max(tailingStop, tailingStart+3);
                return false;
            }
            tailingStop = ii;
            return true;
        }

        /// <summary>
        /// Per-sample decay exp(−DeltaT/τ) of the slowest APD pole; for example, 100 kHz at 10 ns
        /// gives 0.99374. Without any APD-stage pole, τ stays 0 and the result is 0.
        /// </summary>
        double GetMinApdTailingSlope {
            get {
                double minTau = 0;
                foreach (PonTailingCorrection pon in acqDataMain.PonTailingCorrectionList) {
                    if (pon.RxStage == RxStage.ApdOutputCurrent) {
                        double tau = 1 / (2*Math.PI*pon.Pole);
                        minTau = Math.Max(minTau, tau);
                    }
                }
                return Math.Exp(-acqDataMain.DeltaT / minTau);
            }
        }

        /// <summary>
        /// Relative fall of the summed pole response between t1 and t2, skipping undershoot poles.
        /// One pole with t1 = 0 and t2 = τ gives 1 − e^−1 ≈ 0.632.
        /// </summary>
        private double ComputeExpectedTailingExtinction(double t1, double t2) {
            double initial = 0.0;
            double computedTail = 0.0;
            foreach (PonTailingCorrection pon in acqDataMain.PonTailingCorrectionList) {
                if (pon.RxStage != RxStage.TransimpedanceUndershoot) {
                    // We do not use TZ as correction is neither that effecience or quality. We only see it in the undershoot.
                    double tau = 1 / (2 * Math.PI * pon.Pole);
                    double expectedTail = Math.Exp(-t1 / tau);
                    initial += pon.Gain * expectedTail;
                    expectedTail = Math.Exp(-t2 / tau);
                    computedTail += pon.Gain * expectedTail;
                }
            }
            return (initial - computedTail) / initial;
        }

        /// <summary>
        /// Fastest time constant among APD poles below a third of the receiver bandwidth, or NaN
        /// when none qualifies. At 1 MHz, only poles under about 333 kHz count.
        /// </summary>
        private double TauApdTailingVisible(double rxBandwidth) {
            double tauModel = double.PositiveInfinity;
            foreach (PonTailingCorrection pon in acqDataMain.PonTailingCorrectionList) {
                if (pon.RxStage == RxStage.ApdOutputCurrent && pon.Pole < rxBandwidth/3.0) {
                    tauModel = Math.Min((1 / (2 * Math.PI * pon.Pole)), tauModel);
                }
            }
            if (Double.IsPositiveInfinity(tauModel)) {
                tauModel = Double.NaN;
            }
            return tauModel;
        }

        /// <summary>
        /// Estimates the APD tailing as (diff·normalization − main)/(gainRatio − 1) on
        /// median-filtered traces, so the two acquisitions need different TypicalApdGain values.
        /// Before that, normalization is corrected by the mean or median ratio of the two traces,
        /// taken where both are clear of saturation and of the offset noise.
        /// </summary>
        private void ComputeTailingFromDiffGain() {
            double normalization = NormalizationGainWattToScale(acqDataMain) / NormalizationGainWattToScale(acqDataApdDiffGain);
            bool mainLargerThanDiffGain = acqDataMain.TypicalApdGain > acqDataApdDiffGain.TypicalApdGain;
            int nData = acqDataMain.SummedSamples.Length;
            // gainRatio is 10^(Δ/5): a difference of 1.5 gives about 2, and then a factor of about
            // 1.
            double gainRatio = Math.Pow(10.0, (acqDataMain.TypicalApdGain - acqDataApdDiffGain.TypicalApdGain) / 5.0);
            double factor = 0.0;
            double tau = 1.0 / (2 * Math.PI * acqDataMain.Bandwidth) / acqDataMain.DeltaT;
            // Median width: eight receiver time constants, at least 5 samples.
            int width = (int)(8.0 * tau + 0.49);
            width = Math.Max(5, width);
            float[] samplesDiff = acqDataApdDiffGain.SummedSamples;
            float[] filteredSamplesDiff = new float[nData];
            float[] filteredOffsetDiff = new float[acqDataApdDiffGain.SummedOffsetSamples.Length];
            DspTools.FastMedianSliding(acqDataApdDiffGain.SummedSamples, 0, nData, width, filteredSamplesDiff);
            DspTools.FastMedianSliding(acqDataApdDiffGain.SummedOffsetSamples, 0, filteredOffsetDiff.Length, width, filteredOffsetDiff);
            
            float[] samplesMain = acqDataMain.SummedSamples;
            float[] filteredSamplesMain = new float[nData];
            float[] filteredOffsetMain = new float[acqDataMain.SummedOffsetSamples.Length];
            DspTools.FastMedianSliding(acqDataMain.SummedSamples, 0, nData, width, filteredSamplesMain);
            DspTools.FastMedianSliding(acqDataMain.SummedOffsetSamples, 0, filteredOffsetMain.Length, width, filteredOffsetMain);

            double maxSaturationOffsetCutoffLevel = Math.Min(acqDataMain.SaturationLevelLinear * acqDataMain.NumberOfAverages * acqDataMain.NumberOfAddedSamplesDecimation,
                acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.NumberOfAverages * acqDataApdDiffGain.NumberOfAddedSamplesDecimation * normalization);

            float[] rawDataMain, refinedData3rd = new float[nData];
            // Only the offset used for the larger-gain side changes between the branches; that
            // side keeps its raw offset samples.
            if (mainLargerThanDiffGain) {
                factor = gainRatio - 1;
                samplesMain = acqDataMain.SummedSamples;
                filteredOffsetMain = acqDataMain.SummedOffsetSamples;
                rawDataMain = samplesDiff;
            } else {
                factor = gainRatio - 1;
                samplesDiff = acqDataApdDiffGain.SummedSamples;
                filteredOffsetDiff = acqDataApdDiffGain.SummedOffsetSamples;
                rawDataMain = samplesMain;
            }
            int halfRangeMeasure = Math.Min(filteredOffsetMain.Length, filteredOffsetDiff.Length);
            float[] filteredOffset = new float[halfRangeMeasure];
            for (int i = 0; i < halfRangeMeasure; i++) {
                // Residual of the two scaled offsets. Its spread sets the noise of the tailing
                // trace and the 20σ lower limit.
                filteredOffset[i] = (float)(filteredOffsetDiff[i] * normalization - filteredOffsetMain[i]);
            }
            double offsetRms = DspTools.StandardDeviation(filteredOffset);
            double saturationLimitOffset = 20 * offsetRms;
            double[] refinedData = new double[samplesMain.Length]; 
            int validSamples = 0;
            for (int i = 0; i < filteredSamplesMain.Length; i++) {
                double remoteSample = Math.Max((double)samplesMain[i], samplesDiff[i] * normalization);
                double closerSample = Math.Min((double)samplesMain[i], samplesDiff[i] * normalization);
                if (remoteSample < maxSaturationOffsetCutoffLevel && closerSample > saturationLimitOffset) {
                    double refinedValue = (double)filteredSamplesDiff[i] * normalization/ filteredSamplesMain[i];
                    // Ratios more than 8% away from 1 are ignored, since tailing or saturation
                    // would bias them.
                    if (Math.Abs(refinedValue - 1.0) < 0.08) {
                        refinedData[validSamples] = refinedValue;
                        validSamples++;
                    }
                }
            }
            // Long agreement uses the mean, shorter agreement the median, and too few points leave
            // normalization unchanged. Example: width 10 with a 1 µs pulse at 10 ns needs over
            // 2000 points for the mean and over 400 for the median.
            if (validSamples > Math.Max(200 * (double)width, 20*acqDataMain.NominalPulseWidth / acqDataMain.DeltaT)) {
                normalization /= DspTools.Mean(refinedData, 0, validSamples - 1);
            } else if (validSamples > Math.Max(20 * (double)width, 4*acqDataMain.NominalPulseWidth / acqDataMain.DeltaT)) {
                normalization /= DspTools.Median(refinedData, 0, validSamples - 1);
            }
            for (int i = 0; i < samplesMain.Length; i++) {
                double difference = filteredSamplesDiff[i] * normalization - filteredSamplesMain[i];
                refinedData3rd[i] = (float)(difference / factor);
            }
            
            apdDiffGainTailingAcqData = acqDataMain.CloneWithoutSamples();
            apdDiffGainTailingAcqData.SummedOffsetSamples = filteredOffset;
            apdDiffGainTailingAcqData.SummedSamples = refinedData3rd;
            apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise = offsetRms;
            apdDiffGainTailingAcqData.HighBandwidthFilteredRawDataRmsNoise = offsetRms;
            apdDiffGainTailingAcqData.LowBandwidthFilteredRawDataRmsNoise = offsetRms;
            apdDiffGainTailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdDiffGainTailing;
        }

        /// <summary>
        /// Sets the main and diff-gain fields and returns the tailing computed by
        /// ComputeTailingFromDiffGain2.
        /// </summary>
        public AcquisitionData MeasureTailingFromDiffGain(AcquisitionData mainAcqData, AcquisitionData diffAcqData) {
            acqDataMain = mainAcqData;
            acqDataApdDiffGain = diffAcqData;
            ComputeTailingFromDiffGain2();
            return apdDiffGainTailingAcqData;
        }

        /// <summary>
        /// Uses the first acquisition of each trace.
        /// </summary>
        private void ComputeTailingFromDiffGain2(SinglePulseTrace mainTrace, SinglePulseTrace apdDiffGainTrace) {
            acqDataMain = mainTrace.AcquisitionDatas[0];
            acqDataApdDiffGain = apdDiffGainTrace.AcquisitionDatas[0];

            ComputeTailingFromDiffGain2();
        }
        /// <summary>
        /// Same tailing estimate as ComputeTailingFromDiffGain, but each scale is first divided by
        /// its NormalizationGainAppliedForStitch, and no ratio-based normalization correction is
        /// made.
        /// </summary>
        private void ComputeTailingFromDiffGain2() {
            double normalization = NormalizationGainWattToScale(acqDataMain) 
                / acqDataMain.NormalizationGainAppliedForStitch
                / (NormalizationGainWattToScale(acqDataApdDiffGain) / acqDataApdDiffGain.NormalizationGainAppliedForStitch);
            bool mainLargerThanDiffGain = acqDataMain.TypicalApdGain > acqDataApdDiffGain.TypicalApdGain;
            int nData = acqDataMain.SummedSamples.Length;
            double gainRatio = Math.Pow(10.0, (acqDataMain.TypicalApdGain - acqDataApdDiffGain.TypicalApdGain) / 5.0);
            double factor = 0.0;
            double tau = 1.0 / (2 * Math.PI * acqDataMain.Bandwidth) / acqDataMain.DeltaT;
            int width = (int)(8.0 * tau + 0.49);
            width = Math.Max(5, width);
            float[] samplesDiff = acqDataApdDiffGain.SummedSamples;
            float[] filteredSamplesDiff = new float[nData];
            float[] filteredOffsetDiff = new float[acqDataApdDiffGain.SummedOffsetSamples.Length];
            DspTools.FastMedianSliding(acqDataApdDiffGain.SummedSamples, 0, nData, width, filteredSamplesDiff);
            DspTools.FastMedianSliding(acqDataApdDiffGain.SummedOffsetSamples, 0, filteredOffsetDiff.Length, width, filteredOffsetDiff);

            float[] samplesMain = acqDataMain.SummedSamples;
            float[] filteredSamplesMain = new float[nData];
            float[] filteredOffsetMain = new float[acqDataMain.SummedOffsetSamples.Length];
            DspTools.FastMedianSliding(acqDataMain.SummedSamples, 0, nData, width, filteredSamplesMain);
            DspTools.FastMedianSliding(acqDataMain.SummedOffsetSamples, 0, filteredOffsetMain.Length, width, filteredOffsetMain);

            double maxSaturationOffsetCutoffLevel = Math.Min(acqDataMain.SaturationLevelLinear * acqDataMain.NumberOfAverages * acqDataMain.NumberOfAddedSamplesDecimation,
                acqDataApdDiffGain.SaturationLevelLinear * acqDataApdDiffGain.NumberOfAverages * acqDataApdDiffGain.NumberOfAddedSamplesDecimation * normalization);

            float[] rawDataMain, refinedData3rd = new float[nData];
            if (mainLargerThanDiffGain) {
                factor = gainRatio - 1;
                samplesMain = acqDataMain.SummedSamples;
                filteredOffsetMain = acqDataMain.SummedOffsetSamples;
                rawDataMain = samplesDiff;
            } else {
                factor = gainRatio - 1;
                samplesDiff = acqDataApdDiffGain.SummedSamples;
                filteredOffsetDiff = acqDataApdDiffGain.SummedOffsetSamples;
                rawDataMain = samplesMain;
            }
            int halfRangeMeasure = Math.Min(filteredOffsetMain.Length, filteredOffsetDiff.Length);
            float[] filteredOffset = new float[halfRangeMeasure];
            for (int i = 0; i < halfRangeMeasure; i++) {
                filteredOffset[i] = (float)(filteredOffsetDiff[i] * normalization - filteredOffsetMain[i]);
            }
            double offsetRms = DspTools.StandardDeviation(filteredOffset);
            double saturationLimitOffset = 20 * offsetRms;
            double[] refinedData = new double[samplesMain.Length];
            for (int i = 0; i < samplesMain.Length; i++) {
                double difference = filteredSamplesDiff[i] * normalization - filteredSamplesMain[i];
                refinedData3rd[i] = (float)(difference / factor);
            }

            apdDiffGainTailingAcqData = acqDataMain.CloneWithoutSamples();
            apdDiffGainTailingAcqData.SummedOffsetSamples = filteredOffset;
            apdDiffGainTailingAcqData.SummedSamples = refinedData3rd;
            apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise = offsetRms;
            apdDiffGainTailingAcqData.HighBandwidthFilteredRawDataRmsNoise = offsetRms;
            apdDiffGainTailingAcqData.LowBandwidthFilteredRawDataRmsNoise = offsetRms;
            apdDiffGainTailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdDiffGainTailing;
        }

        /// <summary>
        /// Histogram-based gain. Median-filtered target samples divided by the tailing error give
        /// per-sample ratios. The peak of a 200-bin histogram is returned when enough ratios sit
        /// near it; otherwise the result is 1.0.
        /// </summary>
        private double MeasureApdTailingGainAdjustment(AcquisitionData targetAcqData, 
            float[] tailingError, int startIndex, int stopIndex) {

            // The transient and pole should stabilize after a few time constants.
            double modelTau = double.NegativeInfinity;
            double modelSlowestTau = double.PositiveInfinity;
            foreach (PonTailingCorrection pon in targetAcqData.PonTailingCorrectionList) {
                if (pon.RxStage == RxStage.ApdOutputCurrent) {
                    double tau = 1 / (2 * Math.PI * pon.Pole);
                    modelTau = Math.Max(modelTau, tau);
                    modelSlowestTau = Math.Min(modelSlowestTau, tau);
                }
            }

            // The largest APD τ is capped at 2.3 µs. The smallest is raised to at least two
            // receiver time constants and half the pulse width.
            modelTau = Math.Min(modelTau, 2.3e-6);
            double minimumRange = 1 / (2 * Math.PI * targetAcqData.Bandwidth);
            modelSlowestTau = Math.Max(modelSlowestTau, minimumRange*2);
            modelSlowestTau = Math.Max(modelSlowestTau, targetAcqData.NominalPulseWidth/2);
            float[] samples = targetAcqData.SummedSamples;
            double noiseLevel = targetAcqData.HighBandwidthFilteredRawDataRmsNoise*3;
            int windowWidth = Math.Max(2, (int)((modelSlowestTau / targetAcqData.DeltaT) + 0.49));
            int step = Math.Max(3, (int)(modelSlowestTau / 5 / targetAcqData.DeltaT + 0.49));
            int stepFinal = Math.Max(3, windowWidth / 5);
            int range = stopIndex - startIndex;
            double tolerance = modelTau / 5.0 ;
            double[] slopeDiscovery = new double[range];
            DspTools.FastMedianSliding(targetAcqData.SummedSamples, startIndex, stopIndex - startIndex, 
                step, slopeDiscovery);
            for (int ii = 0; ii < slopeDiscovery.Length; ii++) {
                slopeDiscovery[ii] /= tailingError[ii + startIndex];
            }
            Histogram stat = new Histogram(slopeDiscovery, slopeDiscovery.Length);
            double lowerEnd = stat.DataSorted[slopeDiscovery.Length/2];
            // Histogram range around the median m: [max(0.5, m/5), min(5m, 80)].
            double histoStart = Math.Max(0.5, lowerEnd/5.0);
            double histoEnd = Math.Min(lowerEnd * 5, 80.0);
            int nBins = 200;
            double histoStep = (histoEnd - histoStart) / nBins;
            stat.DoHistogram(histoStart, histoEnd, nBins);
            double max = stat.PeakMassCenter();
            int[] histo = stat.DataHistogram;
            int maxValue = 0;
            // Counts ratios within max(one bin, 8%) of the peak.
            double minEnd = Math.Min(max - histoStep, 0.92 * max);
            double maxEnd = Math.Max(max + histoStep, 1.08 * max);
            for (int ii = 0; ii < histo.Length; ii++) {
                double value = histoStart + ii * histoStep;
                if (value > minEnd && value - histoStep < maxEnd) {
                    maxValue += histo[ii];
                }
            }

            // Example: τ = 1 µs at 10 ns needs more than 300 ratios near the peak.
            if (maxValue > 3*modelSlowestTau/targetAcqData.DeltaT + 0.49) {
                // At least 3 slopes must pass the limit to be considered plausible.
                return max;
            }
            return 1.0;
        }

        /// <summary>
        /// This function apply pon tailing correction. It is very similar to applyPonTailingCorrections on acqClass.
        /// </summary>
        /// <param name="excitationAcqData"></param>
        /// <param name="targetAcqData"></param>
        /// <param name="tailingCorrections"></param>
        /// <param name="response"> Can be null. If not null, the passed array will contain the result and we do not create new array </param>
        /// <param name="filteredOffset"> Can be null. If not null, the passed array will contain the result and we do not create new array </param>
        private void ApplyPolesOld(AcquisitionData excitationAcqData, AcquisitionData targetAcqData, 
            PonTailingCorrectionCollection tailingCorrections, ref float[] response, ref float[] filteredOffset) {

            // Gives the same kind of result as ApplyPoles, but filters each pole separately
            // through DspTools.ApplyFilter and adds the scaled outputs. It uses the poleGainTuning
            // field instead of a tuning parameter.
            if (tailingCorrections.Count == 0) {
                return;
            }
            float scalingFactor = (float)(NormalizationGainWattToScale(targetAcqData)
                / NormalizationGainWattToScale(excitationAcqData));
            if (excitationAcqData.SummedSamples.Length != targetAcqData.SummedSamples.Length) {
                throw new ArgumentException("Pon Tailing Excitation data must have the same length than target Acq Data");
            }
            if (response == null) {
                response = new float[excitationAcqData.SummedSamples.Length];
            }
            if (filteredOffset == null) {
                filteredOffset = new float[excitationAcqData.SummedOffsetSamples.Length];
            }
            foreach (PonTailingCorrection pon in tailingCorrections) {
                double tau = 1 / (2 * Math.PI * pon.Pole);
                float[] aList = {1.0f, (float)-Math.Exp(-excitationAcqData.DeltaT/tau)};

                float[] bList = { (float)((1.0f + aList[1]) * pon.Gain * poleGainTuning) };

                float[] sample1 = DspTools.ApplyFilter(bList, aList, excitationAcqData.SummedSamples);
                float[] offset1 = DspTools.ApplyFilter(bList, aList, excitationAcqData.SummedOffsetSamples);
                for (int i = 0; i < response.Length; i++) {
                    response[i] = response[i] + sample1[i] * scalingFactor;
                }
                for (int i = 0; i < offset1.Length; i++) {
                    filteredOffset[i]= filteredOffset[i] + offset1[i] * scalingFactor;
                }
            }
        }

        /// <summary>
        /// Single first-order recursion output[i] = b·data[i] − a·output[i − 1], starting at index
        /// 1. output[0] stays 0 and data[0] is never read.
        /// </summary>
        private float[] ApplyFilter(float[] numCoef, float[] denomCoef, float[] data) {
            float[] output = new float[data.Length];
            float cte1 = numCoef[0];
            float cte2 = denomCoef[1];
            for (int i = 1; i < output.Length; i++) {
                output[i] += cte1 * data[i] - cte2 * output[i - 1];
            }
            return output;
        }

        /// <summary>
        /// Runs a bank of first-order filters in parallel and adds their scaled sum into output.
        /// Each filter's state for sample ii is written one step later, into output[ii − 1], and
        /// the final states go into the last element. So output[k] receives the sum of states for
        /// sample k. Every state starts at 0 and data[0] is never read, so output[0] gets nothing.
        /// </summary>
        internal static void ApplyMultipleFilter(float[] bList, float[] aList, float scaling, float[] data, ref float[] output) {
            int nFilter = bList.Length;
            float[] bData = new float[nFilter];
            float[] aData = new float[nFilter];
            if (output == null) {
                output = new float[data.Length];
            }
            for (int ii = 1; ii < output.Length; ii++) {
                for (int ff = 0; ff < nFilter; ff ++) {
                    bData[ff] = bList[ff] * data[ii] - aList[ff] * aData[ff];
                    output[ii - 1] += aData[ff] * scaling;
                    aData[ff] = bData[ff];
                }
            }
            for (int ff = 0; ff < nFilter; ff++) {
                output[output.Length - 1] += bData[ff] * scaling;
            }                   
        }

        /// <summary>
        /// Finds runs of main samples above the Fresnel saturation level that last at least a
        /// quarter pulse. After each run it adds a SaturationMasking trace of
        /// SaturationMaskingRatio times the run's largest excitation sample, lasting
        /// SaturationMaskingDuration. When the excitation saturates higher in watts than the main
        /// trace, that run's excitation samples are also stored. Samples inside a mask are not
        /// scanned again.
        /// </summary>
        private void AddSaturationRelatedErrors() {
            double maskingDurationTime = acqDataMain.SaturationMaskingDuration;
            int maskingDurationIndex = (int)((maskingDurationTime / acqDataMain.DeltaT) + 0.5);
            // Normally closer to reflectances, but become the same in most cases, so we use the slower one.
            int saturationMinimumDurationIndex = (int)Math.Max(2.0, acqDataMain.NominalPulseWidth/4/acqDataMain.DeltaT + 0.5);
            int nSamples = 0;
            double saturationLevel = acqDataMain.FresnelSaturationLevelLinear * acqDataMain.TotalAveraging;
            float[] samples = acqDataMain.SummedSamples;
            float[] fresnelAttenuationSaturation = poleExcitationAcqData.SummedSamples;
            AcquisitionData saturationTrace = null;
            AcquisitionData saturationDeltaTrace = null;
            int endZoneIndex = 0;
            int sampleIndex = 0;
            float smaxAuquip = float.MinValue;
            while (sampleIndex < samples.Length) {
                if (sampleIndex < endZoneIndex) {
                    sampleIndex++;
                    continue;
                }
                bool isCandidate = samples[sampleIndex] > saturationLevel;
                if (isCandidate) {
                    nSamples++;
                    if (fresnelAttenuationSaturation[sampleIndex] > smaxAuquip) {
                        smaxAuquip = fresnelAttenuationSaturation[sampleIndex];
                    }
                } else {
                    nSamples = 0;
                }
                // Traces open once the run reaches the minimum length; the next non-saturated
                // sample closes them.
                if (nSamples == saturationMinimumDurationIndex && saturationTrace == null) {
                    // Here we should enter the data generation and create couple objects.
                    saturationTrace = acqDataMain.CloneWithoutSamples();
                    saturationTrace.LocalErrorType = AcquisitionDataLocalErrorType.SaturationMasking;
                    if (poleExcitationAcqData.FresnelSaturationLevelLinear * poleExcitationAcqData.WattPerLsb >
                        acqDataMain.FresnelSaturationLevelLinear * acqDataMain.WattPerLsb) {

                        saturationDeltaTrace = poleExcitationAcqData.CloneWithoutSamples();
                        saturationDeltaTrace.LocalErrorType = AcquisitionDataLocalErrorType.SaturationApdPulseWidthZonePower;
                        saturationDeltaTrace.RangeStart = acqDataMain.ConvertSampleIndexToTraceTime(sampleIndex - nSamples);
                        saturationDeltaTrace.PulseSamplingDelay = Math.Max(0, acqDataMain.PulseSamplingDelay) + (sampleIndex - nSamples) * acqDataMain.DeltaT;
                    }
                }
                // A run still saturated at the trace end never closes and adds nothing.
                if (saturationTrace != null && nSamples == 0) {
                    saturationTrace.RangeStart = acqDataMain.ConvertSampleIndexToTraceTime(sampleIndex);
                    // The mask runs from the first non-saturated sample for maskingDurationIndex
                    // samples, clipped to the last index.
                    endZoneIndex = Math.Min(sampleIndex + maskingDurationIndex, samples.Length-1);
                    
                    saturationTrace.RangeEnd = acqDataMain.ConvertSampleIndexToTraceTime(endZoneIndex);
                    saturationTrace.PulseSamplingDelay = Math.Max(0, acqDataMain.PulseSamplingDelay) + sampleIndex * acqDataMain.DeltaT;
                    float smax = (float)acqDataMain.SaturationMaskingRatio * smaxAuquip;
                    int nSamplesInTail = endZoneIndex - sampleIndex + 1;
                    float[] masked = new float[nSamplesInTail];
                    for (int ii = 0; ii < nSamplesInTail; ii++) {
                        masked[ii] = (smax);
                    }
                    saturationTrace.SummedSamples = masked;
                    localErrorAcqDatas.Add(saturationTrace);
                    saturationTrace = null;
                    smaxAuquip = float.MinValue;
                    // The stored excitation runs from the recorded start index up to, but not
                    // including, the closing index.
                    if (saturationDeltaTrace != null) {
                        int initZero = Math.Max(0, acqDataMain.ConvertTraceTimeToSampleIndex(saturationDeltaTrace.RangeStart));
                        saturationDeltaTrace.RangeEnd = acqDataMain.ConvertSampleIndexToTraceTime(sampleIndex);
                        saturationDeltaTrace.SummedSamples = new float[sampleIndex - initZero];
                        Buffer.BlockCopy(poleExcitationAcqData.SummedSamples, initZero * sizeof(float), 
                            saturationDeltaTrace.SummedSamples, 0, saturationDeltaTrace.SummedSamples.Length * sizeof(float));
                        localErrorAcqDatas.Add(saturationDeltaTrace);
                    }
                }
                sampleIndex++;
            }
        }

        /// <summary>
        /// Flags zones after a reflection where the trace, maskingDurationIndex samples later, is
        /// positive but below ReflectanceOscillationRatio times the reference. For each, it adds a
        /// constant mask at the ratio times the local peak. Either setting at 0 turns this off.
        /// </summary>
        private void AddReflectanceOscillationZones() {
            if (acqDataMain.ReflectanceOscillationDuration == 0.0 || acqDataMain.ReflectanceOscillationRatio == 0.0) {
                return;
            }
            double ratioAboveThesold = acqDataMain.ReflectanceOscillationRatio;
            int maskingDurationIndex = (int)((acqDataMain.ReflectanceOscillationDuration / acqDataMain.DeltaT) + 0.5);
            float[] samples = acqDataMain.SummedSamples;
            AcquisitionData oscilationData = null;
            for (int sampleIndex = 0; sampleIndex < samples.Length; sampleIndex++) {
                double refValue = samples[sampleIndex];
                int refSampleIndex = sampleIndex;
                float ratioThesold = (float)(ratioAboveThesold * Math.Abs(refValue));
                bool isCandidate = false;
                int initialCandidateZone = Math.Min(refSampleIndex + maskingDurationIndex, samples.Length - 1);
                // Example: ratio 0.1 and 200 samples. A sample of 1000 is a candidate when the
                // sample 200 later lies in (0, 100) and 1000 exceeds 2σ.
                if (samples[initialCandidateZone] > 0 && samples[initialCandidateZone] < ratioThesold
                    && samples[refSampleIndex] > 2 * acqDataMain.UnfilteredRawDataRmsNoise) {

                    isCandidate = true;
                }
                if (isCandidate) {
                    // The reference moves to the highest sample within the duration, and the
                    // threshold is rebuilt from it.
                    int endZone = Math.Min(refSampleIndex + maskingDurationIndex, samples.Length - 1);
                    for (int ii = sampleIndex; ii <= endZone; ii++) {
                        if (samples[ii] > refValue) {
                            refValue = samples[ii];
                            refSampleIndex = ii;
                        }
                    }
                    ratioThesold = (float)(ratioAboveThesold * refValue);
                    // The mask length is the duration or what remains up to the window end,
                    // whichever is shorter.
                    int maskSamples = Math.Min(maskingDurationIndex, endZone - refSampleIndex);
                    float[] correctionArray = new float[maskSamples];
                    bool trailingStarting = false;
                    int firstLow = refSampleIndex + maskingDurationIndex;
                    bool validStarting = true;
                    // firstLow is the first sample that climbs back above the threshold after
                    // dipping below it. Scanning resumes there, or a full duration after the peak
                    // when no sample does.
                    for (int ii = 0; ii < maskSamples; ii++) {
                        correctionArray[ii] = ratioThesold;
                        if (validStarting && ii + refSampleIndex < samples.Length ) {
                            if (samples[ii + refSampleIndex] < ratioThesold) {
                                trailingStarting = true;
                            }
                            if (trailingStarting && samples[ii + refSampleIndex] > ratioThesold) {
                                firstLow = refSampleIndex + ii;
                                validStarting = false;
                            }
                        }
                    }
                    oscilationData = acqDataMain.CloneWithoutSamples();
                    oscilationData.LocalErrorType = AcquisitionDataLocalErrorType.ReflectanceOscillation;
                    oscilationData.RangeStart = acqDataMain.ConvertSampleIndexToTraceTime(refSampleIndex);
                    sampleIndex = Math.Min(firstLow, samples.Length - 1);
                    oscilationData.RangeEnd = acqDataMain.ConvertSampleIndexToTraceTime(refSampleIndex + maskSamples);
                    oscilationData.PulseSamplingDelay = Math.Max(0, acqDataMain.PulseSamplingDelay) + refSampleIndex * acqDataMain.DeltaT;
                    oscilationData.SummedSamples = correctionArray;
                    localErrorAcqDatas.Add(oscilationData);
                    oscilationData = null;
                }
            }
        }

        /// <summary>
        /// For OTDR cases, when calculating the maximum linear APD current, we want to allow the raw data to be
        /// compressed by the maxRawGainCompressionRatio%. By default, this ratio is 0.2%.
        /// </summary>
        /// <param name="apdGain">Typical APD gain.</param>
        /// <param name="maxRawGainCompressionRatio">Allowed compression given as a ratio (0.002 = 0.2%).</param>
        /// <returns></returns>
        public double ComputeMaxLinearApdCurrent(double apdGain, double maxRawGainCompressionRatio) {
            // Solves rs·I/(vbr − Vr + rs·I) = r, the share of the forward polynomial due to rs,
            // giving I = r·(vbr − Vr)/(rs·(1 − r)). With M = 10 and the defaults:
            // 0.002·4.494/(7600·0.998) ≈ 1.19e-6. Ratios below 0.0002 are raised to that value.
            maxRawGainCompressionRatio = Math.Max(0.0002, maxRawGainCompressionRatio);
            double Vr = ComputeVr(apdGain);
            double iApdMax = -maxRawGainCompressionRatio * (vbr - Vr) / (rs * (maxRawGainCompressionRatio - 1));
            return iApdMax;
        }

        /// <summary>
        /// For OTDR cases, when calculating the maximum linear APD current, we want to allow the raw data to be
        /// compressed by the maxRawGainCompressionRatio%. This compression will not result in a significant increase
        /// in dynamic range of the acquisition unit. By default, this ratio is 0.2%.
        /// </summary>
        /// <param name="apdGain">Typical APD gain.</param>
        /// <returns>Maximum APD current to remain in the linear region.</returns>
        public double ComputeMaxLinearApdCurrent(double apdGain) {
            return ComputeMaxLinearApdCurrent(apdGain, 0.002);
        }

        /// <summary>
        /// Vr = vbr·(1 − 1/(M·K)), so vbr − Vr = vbr/(M·K) and K·(vbr − Vr)/vbr = 1/M. M = 10, K =
        /// 1.78 and vbr = 80 give Vr ≈ 75.506.
        /// </summary>
        private double ComputeVr(double apdGain) {
            return vbr * (apdGain*curveConstant - 1) / (apdGain * curveConstant);
        }

        public AcquisitionData CompensateMutlimodeTailing(AcquisitionData lowGainAcqData,
            AcquisitionData mainAcqData, AcquisitionData apdDiffGainAcqData) {
            
            // tempSignalAcqData is the same object as mainAcqData, so the pole list cleared here
            // is the caller's main list, and the subtraction below works on arrays read from that
            // same object.
            AcquisitionData tempSignalAcqData = mainAcqData;
            tempSignalAcqData.PonTailingCorrectionList.Clear(); 

            // Passing true turns off the final smoothing in ComputeMultimodeTailingFromDiffGain.
            AcquisitionData reconstructedPon = GenerateMultimodeTailingError(lowGainAcqData, tempSignalAcqData, apdDiffGainAcqData, true);
            float[] tempSignal = tempSignalAcqData.SummedSamples;
            float[] signal = mainAcqData.SummedSamples;
            float[] arrayTailingError = reconstructedPon.SummedSamples;
            for (int ii = 0; ii < signal.Length; ii++) {
                // Only positive error is subtracted; negative parts leave the signal unchanged.
                tempSignal[ii] = signal[ii] - Math.Max(0.0f, arrayTailingError[ii]);
            }
            // Just to make it graphically better and more visible
            float correctionRatioForTrace = 0.1f;
            // Scaling happens after the subtraction, so the correction used the full error, while
            // the returned trace and its noise fields show 10% of it.
            for (int ii = 0; ii < arrayTailingError.Length; ii++) {
                arrayTailingError[ii] *= correctionRatioForTrace;
            }
            reconstructedPon.UnfilteredRawDataRmsNoise *= correctionRatioForTrace;
            reconstructedPon.HighBandwidthFilteredRawDataRmsNoise *= correctionRatioForTrace;
            reconstructedPon.LowBandwidthFilteredRawDataRmsNoise *= correctionRatioForTrace;
            LocalErrorAcqDatas.Add(reconstructedPon);
            return reconstructedPon;
        }

        public AcquisitionData GenerateMultimodeTailingError(AcquisitionData lowGainAcqData,
            AcquisitionData mainAcqData, AcquisitionData apdDiffGainAcqData) {
            return GenerateMultimodeTailingError(lowGainAcqData, mainAcqData, apdDiffGainAcqData, false);
        }

        /// <summary>
        /// Throws when the two pulse widths differ by more than 1 ns. Runs GenerateTailingError
        /// first, which also adds saturation, oscillation and protection zones. Then it returns the
        /// multimode tailing when a diff-gain acquisition is given, and the pole trace otherwise.
        /// </summary>
        public AcquisitionData GenerateMultimodeTailingError(AcquisitionData lowGainAcqData, 
            AcquisitionData mainAcqData, AcquisitionData apdDiffGainAcqData, bool disableFinalFilter) {
            
            if (apdDiffGainAcqData != null && Math.Abs(mainAcqData.NominalPulseWidth - apdDiffGainAcqData.NominalPulseWidth) > 1e-9) {
                throw new InvalidDataException("Pulse width differ.");
            }
            GenerateTailingError(lowGainAcqData, apdDiffGainAcqData, mainAcqData);            
            if (apdDiffGainAcqData != null) {
                ComputeMultimodeTailingFromDiffGain(mainAcqData, apdDiffGainAcqData, disableFinalFilter);
                return apdDiffGainTailingAcqData;
            } else {
                return poleTailingAcqData;
            }
        }

        /// <summary>
        /// Tailing = (diff·wattPerRaw − main)/dValue, with dValue = (stitch-gain ratio − 1)/factor;
        /// a ratio of 4 at 850 nm gives 3/1.5 = 2. Saturated samples hold the last computed value,
        /// which starts at 0.
        /// </summary>
        private void ComputeMultimodeTailingFromDiffGain(AcquisitionData mainAcqData, AcquisitionData apdDiffGainAcqData, bool disableFinalFilter) {
            
            double normalization = apdDiffGainAcqData.NormalizationGainAppliedForStitch / mainAcqData.NormalizationGainAppliedForStitch;
            double wattPerRaw = apdDiffGainAcqData.NormalizationFactor / mainAcqData.NormalizationFactor;
            int width = (int)Math.Max(5, Math.Round(mainAcqData.NominalPulseWidth / mainAcqData.DeltaT));
            int nDataSamples = apdDiffGainAcqData.SummedSamples.Length;
            float[] samples = apdDiffGainAcqData.SummedSamples;
            float[] samplesMain = mainAcqData.SummedSamples;
            // Median filtering, one pulse wide and at least 5 samples, runs only when there are
            // more than two widths of samples.
            if (nDataSamples > width * 2) {
                samples = new float[nDataSamples];
                DspTools.FastMedianSliding(apdDiffGainAcqData.SummedSamples, 0, nDataSamples, 
                    width, samples);
                samplesMain = new float[nDataSamples];
                DspTools.FastMedianSliding(mainAcqData.SummedSamples, 0, nDataSamples, width, samplesMain);
            }

            double factor = 1.0;
            if (Math.Abs(mainAcqData.NominalWavelength - 850e-9) < 1e-9) {
                factor = 1.5; // Experimentaly 1.2, Ideally 1.73 to 2.17.
            }
            double dValue = (normalization - 1.0) / factor;
            float[] refinedData3rd = new float[nDataSamples];
            double saturationLimit = (mainAcqData.SaturationLevelLinear * mainAcqData.TotalAveraging);
            double saturationLimitApdGain = (apdDiffGainAcqData.SaturationLevelLinear * apdDiffGainAcqData.TotalAveraging);
            float em = 0.0f;
            for (int ii = 0; ii < nDataSamples; ii++) {
                if (apdDiffGainAcqData.SummedSamples[ii] < saturationLimitApdGain && mainAcqData.SummedSamples[ii] < saturationLimit) {
                    double computedTailingRaw = (samples[ii] * wattPerRaw - samplesMain[ii]) / dValue;
                    em = (float)(computedTailingRaw);
                }
                refinedData3rd[ii] = em;
            }

            float[] offsetDiff = apdDiffGainAcqData.SummedOffsetSamples;
            float[] offsetMain = mainAcqData.SummedOffsetSamples;
            if (2 * width < apdDiffGainAcqData.SummedOffsetSamples.Length) {
                offsetDiff = new float[apdDiffGainAcqData.SummedOffsetSamples.Length];
                DspTools.FastMedianSliding(apdDiffGainAcqData.SummedOffsetSamples, 0, apdDiffGainAcqData.SummedOffsetSamples.Length, width, offsetDiff);
            }
            if (2 * width < mainAcqData.SummedOffsetSamples.Length) {
                offsetMain = new float[mainAcqData.SummedOffsetSamples.Length];
                DspTools.FastMedianSliding(mainAcqData.SummedOffsetSamples, 0, mainAcqData.SummedOffsetSamples.Length, width, offsetMain);
            }
            float[] filteredOffset = new float[offsetMain.Length];
            for (int ii = 0; ii < filteredOffset.Length; ii++) {
                filteredOffset[ii] = (float)((offsetDiff[ii] * wattPerRaw - offsetMain[ii]) / dValue);
            }
            
            width = 1;
            // A final centered mean over half a pulse in samples runs unless disabled; a width of
            // 1 or less means no smoothing.
            if (!disableFinalFilter) {
                double risetimeMain = apdDiffGainAcqData.NominalPulseWidth / 2;
                width = (int)Math.Round(risetimeMain / apdDiffGainAcqData.DeltaT);
            }
            if (width > 1 && 2 * width < nDataSamples) {
                float[] rawDataFiltered = new float[nDataSamples];
                float[] offsetFiltered = new float[filteredOffset.Length];
                DspTools.MeanSlidingCentered(refinedData3rd, 0, nDataSamples, width, rawDataFiltered);
                DspTools.MeanSlidingCentered(filteredOffset, 0, filteredOffset.Length , width, offsetFiltered);
                refinedData3rd = rawDataFiltered;
                filteredOffset = offsetFiltered;
            }
            double offsetRms = DspTools.StandardDeviation(filteredOffset);
            
            // When a pole trace exists, that object becomes the result and the arrays computed
            // above are not stored.
            if (poleTailingAcqData != null) {
                apdDiffGainTailingAcqData = poleTailingAcqData;
            } else {
                apdDiffGainTailingAcqData = mainAcqData.CloneWithoutSamples();
                apdDiffGainTailingAcqData.SummedOffsetSamples = filteredOffset;
                apdDiffGainTailingAcqData.SummedSamples = refinedData3rd;
                apdDiffGainTailingAcqData.UnfilteredRawDataRmsNoise = offsetRms;
                apdDiffGainTailingAcqData.HighBandwidthFilteredRawDataRmsNoise = offsetRms;
                apdDiffGainTailingAcqData.LowBandwidthFilteredRawDataRmsNoise = offsetRms;
                apdDiffGainTailingAcqData.LocalErrorType = AcquisitionDataLocalErrorType.ApdGainError;
            }
        }

        /// <summary>
        /// Reports false for any input.
        /// </summary>
        private bool NormalizeOnInternalFiber(SinglePulseTrace traceMain, SinglePulseTrace traceDiffGain) {
            double mainPw = traceMain.PulseWidth;
            return false;
        }

        /// <summary>
        /// An unmeasurable level (NaN) is treated as saturated.
        /// </summary>
        private bool CheckInternalFiberSaturation(AcquisitionData acqData) {
            double noiseThesold;
            double levelGot = GetInternalFiberLevel(acqData, out noiseThesold);
            double saturationlevel = acqData.SaturationLevelLinear * acqData.NormalizationFactor * acqData.TotalAveraging;
            if (Double.IsNaN(levelGot) || levelGot > saturationlevel) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Averages the trace from minus (the flight time of 22 m less 1.5 pulse widths) up to time
        /// 0, scaled by NormalizationFactor. mainNoiseThreshold is 10σ/√n for that window. The
        /// result is NaN, with a NaN threshold, when the window is no longer than one sample
        /// period.
        /// </summary>
        private double GetInternalFiberLevel(AcquisitionData acqData, out double mainNoiseThreshold) {
            mainNoiseThreshold = Double.NaN;
            double tofStart = acqData.TimeToOutputConnector - acqData.NominalPulseWidth * 1.5;
            const double distanceGuessedInternalFibber = 22.0; //meters
            tofStart = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(distanceGuessedInternalFibber)
                - acqData.NominalPulseWidth * 1.5;
            if (tofStart > acqData.DeltaT) {
                int sampleIndex = acqData.ConvertTraceTimeToSampleIndex(-tofStart);
                int refIndex = acqData.ConvertTraceTimeToSampleIndex(0);
                mainNoiseThreshold = 10 * acqData.UnfilteredRawDataRmsNoise / Math.Sqrt(refIndex - sampleIndex);
                return DspTools.Mean(acqData.SummedSamples, sampleIndex, refIndex) * acqData.NormalizationFactor;
            }
            return Double.NaN;
        }

        /// <summary>
        /// Computes the diff-gain tailing from the first acquisitions of both traces and returns
        /// it. The main and diff-gain fields stay set afterward.
        /// </summary>
        public AcquisitionData GenerateDiffGainTailingError(SinglePulseTrace traceMain, SinglePulseTrace traceDiffGain) {
            ComputeTailingFromDiffGain2(traceMain, traceDiffGain);
            return apdDiffGainTailingAcqData;
        }

        /// <summary>
        /// True for nine local error types. Any other type, including ApdDiffGainTailing, Reserved2
        /// and NoneOrGeneric, gives false.
        /// </summary>
        public static bool IsLocalErrorTypeUsedByIolmAnalysis(AcquisitionDataLocalErrorType localErrorType) {
            switch (localErrorType) {
                case AcquisitionDataLocalErrorType.ApdGainError:
                case AcquisitionDataLocalErrorType.ApdUndershootError:
                case AcquisitionDataLocalErrorType.PoleTailingRenormalisationZone:
                case AcquisitionDataLocalErrorType.ApdProtection:
                case AcquisitionDataLocalErrorType.ApdTailingGainFitZone:
                case AcquisitionDataLocalErrorType.SaturationMasking:
                case AcquisitionDataLocalErrorType.ReflectanceOscillation:
                case AcquisitionDataLocalErrorType.SaturationApdPulseWidthZonePower:
                case AcquisitionDataLocalErrorType.UndershootError:
                    return true;
                default:
                    return false;
            }
        }
    }
}
