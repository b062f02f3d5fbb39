/*
 * Wraps one single-pulse OTDR trace for event analysis. The constructor turns raw ushort samples
 * into level values by dividing by RawSamplesFactor, and the code treats these levels as 5·log10
 * of power, since it converts them back with 10^(x/5). VerifyTrace is the main entry: it finds the
 * first sample over noise and the analysis start, takes the global speckle and attenuation from
 * ComputeTraceCharacteristics, then calls EstimateFloor to build a non-increasing floor and the
 * end-of-analysis index. ChangeGainMode sets acquisitionData, which the Fresnel-based sizes and
 * the per-sample error vectors read, so it must run before them. InsertEvent keeps physicalEvents
 * sorted by CursorAIndex, and SubCursors and ValidateSubEvents then refine single events.
 */
using System;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds the per-trace state that the analysis reads and updates: converted samples, floor
    /// estimates, global noise figures, the acquisition block for the current gain mode with its
    /// per-sample error and mask vectors, and the ordered event list.
    /// </summary>
    internal class TraceLayerForAnalysis
    {
        private SinglePulseTrace trace;
        /// <summary>
        /// One level value per trace sample (raw / RawSamplesFactor), filled once in the
        /// constructor and read by the sub-cursor fit and the sub-event checks.
        /// </summary>
        private float[] samples;
        /// <summary>
        /// Sliding mean of the reflectance-flattened raw data, forced non-increasing in
        /// EstimateFloor; traceFloorLinear holds 10^(floor/5) for the same indices.
        /// </summary>
        private float[] traceFloor;
        private float[] traceFloorLinear;

        /// <summary>
        /// Set by FirstSampleOverNoise; it stays at the last index when no window rises over the
        /// noise threshold, and VerifyTrace treats that as failure.
        /// </summary>
        private int firstPointOverNoise;
        private int analysisStartPosition;

        private double speckelSpliceSensibility;
        /// <summary>
        /// Window length in samples of the floor's sliding mean; EstimateFloor also uses it to
        /// offset the end-of-fiber search.
        /// </summary>
        private int meanTraceFloor;
        /// <summary>
        /// Global speckle taken from ComputeTraceCharacteristics in VerifyTrace; it stays 0 until
        /// then, which affects the two-argument GetNoiseLevelAtIndex and ValidateSubEvents.
        /// </summary>
        private double noiseSpeckle;
        private double attenuationSec;
        private int endAnalysisPosition;
        /// <summary>
        /// Set to true only inside FirstConnectorCheck, when the trace starts before the output
        /// connector and the pulse or delay conditions hold.
        /// </summary>
        private bool bWorkWithInternalFiber;
        private bool verifyMergedAfterEof;

        /// <summary>
        /// Block whose GainMode was selected by ChangeGainMode; null until that call or when no
        /// block matches.
        /// </summary>
        private AcquisitionData acquisitionData;
        private EventAnalysisSettings eventAnalysisSettings = new EventAnalysisSettings();
        /// <summary>
        /// Kept in ascending CursorAIndex order, because InsertEvent places each event at the index
        /// that FindNextEventIndex returns.
        /// </summary>
        private readonly PhysicalEventCollection physicalEvents = new PhysicalEventCollection();
        /// <summary>
        /// The six arrays below are indexed like acquisitionData.SummedSamples and are rebuilt on
        /// each ChangeGainMode call.
        /// </summary>
        private float[] tailingError;
        private float[] adcPatchError;
        private bool[] apdProtection;
        private bool[] maskVector;
        private float[] saturationMaskThresholdVector;
        private float[] reflectanceOscillationMaskThresholdVector;

        private bool isShortLinkCloseEvents;
        private bool isFastShortLinkCloseEvents;
        private bool shortLinkDemergeReflectance;

        /// <summary>
        /// Chooses the speckle sensitivity, converts the raw samples and classifies the sequence
        /// type. It reads nothing that depends on acquisitionData.
        /// </summary>
        internal TraceLayerForAnalysis(SinglePulseTrace trace)
        {
            // A splice-loss threshold under 0.02 selects the finer speckle sigma;
            // IsAggressiveAnalysisSmallPulse later compares this choice against SigmaNoiseSpeckle.
            if (trace.EventDetectionThresholds.SpliceLoss < .02)
            {
                speckelSpliceSensibility = eventAnalysisSettings.SigmaNoiseSpeckleFineForSplice;
            }
            else
            {
                speckelSpliceSensibility = eventAnalysisSettings.SigmaNoiseSpeckle;
            }
            this.trace = trace;
            samples = new float[this.trace.NumberOfSamples];
            ushort[] pData = this.trace.RawSamples;
            // Example: a raw value of 12000 with a factor of 1000 becomes a level of 12.
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (float)(pData[i] / this.trace.RawSamplesFactor);
            }

            isShortLinkCloseEvents = IsShortLinkCloseEventsMeasurement();
            isFastShortLinkCloseEvents = IsFastShortLinkCloseEventsMeasurement();
            
            // Reflectance demerging applies only to the short-link sequence families and only when
            // the pulse is shorter than 120 ns.
            shortLinkDemergeReflectance = (isShortLinkCloseEvents || isFastShortLinkCloseEvents) && (this.trace.Pulse < 120*1e-9);
        }

        internal EventAnalysisSettings Settings
        {
            get { return eventAnalysisSettings; }
        }
        
        internal SinglePulseTrace Trace
        {
            get { return trace; }
        }

        internal float[] TraceFloorLinear
        {
            get { return traceFloorLinear; }
        }

        internal PhysicalEventCollection PhysicalEvents
        {
            get { return physicalEvents ; }
        }

        internal double NoiseSpeckle
        {
            get { return noiseSpeckle; }
        }
        
        internal bool WorkWithInternalFiber
        {
            get { return bWorkWithInternalFiber; }
        }

        internal double AttenuationSec
        {
            get { return attenuationSec; }
        }

        internal double AttenuationPerPoint
        {
            // Multiplies the per-second attenuation by the sampling period to give attenuation per
            // sample.
            get { return attenuationSec * trace.SamplingPeriod; }
        }

        /// <summary>
        /// EstimateFloor writes this value; the setter lets later steps move the end of analysis.
        /// </summary>
        internal int EndAnalysisPosition
        {
            get { return endAnalysisPosition; }

            set
            {
                endAnalysisPosition = value;
            }
        }

        /// <summary>
        /// Picks the first acquisition block with the requested gain mode, then rebuilds every
        /// per-sample error and mask vector from it. The Get* helpers all read acquisitionData, so
        /// the assignment has to come first.
        /// </summary>
        internal void ChangeGainMode(int gainMode)
        {
            // Cleared first so that, when no block matches, the block from a previous gain mode is
            // not kept.
            acquisitionData = null;
            foreach (AcquisitionData data in trace.AcquisitionDatas)
            {
                if (data.GainMode == gainMode)
                {
                    acquisitionData = data;
                    break;
                }
            }
            adcPatchError = GetAdcPatchError();
            tailingError = GetTailingError();
            apdProtection = GetApdProtection();
            maskVector = GetMaskVector();
            saturationMaskThresholdVector = GetSaturationMaskThresholdVector();
            reflectanceOscillationMaskThresholdVector = GetReflectanceOscillationMaskThresholdVector();
        }

        internal AcquisitionData AcquisitionData
        {
            get { return acquisitionData; }
        }

        internal int AnalysisStartPosition
        {
            get { return analysisStartPosition; }
        }

        internal float[] TraceFloor
        {
            get { return traceFloor; }
        }

        internal double SpeckelSpliceSensibility
        {
            get { return speckelSpliceSensibility; }
        }

        internal bool VerifyMergedAfterEof
        {
            get { return verifyMergedAfterEof; }
            set { verifyMergedAfterEof = value; }
        }

        internal float[] Samples
        {
            get { return samples; }
        }
        
        internal float[] TailingError
        {
            get { return tailingError; }
        }

        internal float[] AdcPatchError
        {
            get { return adcPatchError; }
        }

        internal bool[] ApdProtection
        {
            get { return apdProtection; }
        }

        internal bool[] MaskVector
        {
            get { return maskVector; }
        }

        internal float[] SaturationMaskThresholdVector
        {
            get { return saturationMaskThresholdVector; }
        }

        internal float[] ReflectanceOscillationMaskThresholdVector
        {
            get { return reflectanceOscillationMaskThresholdVector; }
        }

        internal bool IsShortLinkCloseEvents
        {
            get
            {
                return isShortLinkCloseEvents;
            }
        }

        internal bool IsFastShortLinkCloseEvents
        {
            get
            {
                return isFastShortLinkCloseEvents;
            }
        }

        internal bool ShortLinkDemergeReflectance
        {
            get
            {
                return shortLinkDemergeReflectance;
            }
        }


        /// <summary>
        /// Number of points for a least-squares fit at filter level nFilter, scaled by the Fresnel
        /// width. Example: a Fresnel of 10 samples at nFilter 2 gives 2^(2-3+1)·10 = 10. At nFilter
        /// 0 it gives 2^-2·10 = 2.5, which truncates to 2 and is then clamped between 1 and the
        /// Fresnel rise-time sample count. A Fresnel of 64 samples gives 64/32 = 2 at level 0 and
        /// 64/4 = 16 at any other level.
        /// </summary>
        internal int GetNptsLSAFromFresnelSize(int nFilter)
        {
            int nPulseInFresnel = GetNbrSamplesInFresnel(acquisitionData);
            int nPtsLSA;
            if (nPulseInFresnel < 32)
            {
                int facteurini = 3;
                nPtsLSA = (int)(Math.Pow(2, nFilter - facteurini + 1) * nPulseInFresnel );

                // Only level 0 is clamped, because the negative exponent can truncate the product
                // to 0.
                if (nFilter == 0)
                {
                    nPtsLSA = Math.Max(1, nPtsLSA);
                    nPtsLSA = Math.Min(nPtsLSA, GetNbrSamplesInFresnelRiseTime(acquisitionData));
                }
            }
            else if (nFilter == 0)
            {
                nPtsLSA = Math.Max(1, (nPulseInFresnel / 32));
            }
            else
            {
                nPtsLSA = Math.Max(1, (nPulseInFresnel / 4));
            }
            return nPtsLSA;
        }

        /// <summary>
        /// Fit length for splice detection: 2^(nFilter - min)·Fresnel samples, where min grows with
        /// the Fresnel size. Example: a Fresnel of 10 samples (min 2) at nFilter 3 gives 2^1·10 =
        /// 20; a Fresnel of 3 samples (min 0) at nFilter 0 gives 3.
        /// </summary>
        internal int GetNptsLSAForSpliceFromFresnelSize(int nFilter)
        {
            int nPulseInFresnel = GetNbrSamplesInFresnel(acquisitionData);

            int min;
            if (nPulseInFresnel < 4)
            {
                min = 0;
            }
            else if (nPulseInFresnel < 8)
            {
                min = 1;
            }
            else
            {
                min = 2;
            }

            int nPtsLSA = (int)(Math.Pow(2, nFilter - min) * nPulseInFresnel);
            return nPtsLSA;
        }

        /// <summary>
        /// Returns 1 when the Fresnel spans fewer than 4 samples and 2 in every other case.
        /// </summary>
        internal int GetNumberOfFilterReflect()
        {
            int nPulseInFresnel = GetNbrSamplesInFresnel(acquisitionData);
            int nFilter;
            if (nPulseInFresnel < 4)
            {
                nFilter = 1;
            }
            else if (nPulseInFresnel < 8)
            {
                nFilter = 2;
            }
            else
            {
                nFilter = 2;
            }
            return nFilter;
        }

        /// <summary>
        /// Takes the nominal pulse width from the acquisition block that covers the given sample
        /// index.
        /// </summary>
        internal double GetPulseWidthSec(int indexInFilteredTrace)
        {
            double pulseWidth;
            AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(indexInFilteredTrace);
            pulseWidth = acqData.NominalPulseWidth;
            return pulseWidth;
        }

        /// <summary>
        /// Returns the block with the largest GainMode; on a tie the first one found stays. It
        /// returns null when the trace has no blocks.
        /// </summary>
        private AcquisitionData FindHighestGainAcquisitionData()
        {
            AcquisitionData acqData = null;
            foreach (AcquisitionData acqDataTemp in trace.AcquisitionDatas)
            {
                if (acqData is null)
                {
                    acqData = acqDataTemp;
                }
                else if (acqDataTemp.GainMode > acqData.GainMode)
                {
                    acqData = acqDataTemp;
                }
            }
            return acqData;
        }

        /// <summary>
        /// Fresnel width in samples, rounded with Math.Round's default to-even rule and never below
        /// 1. Example: 30 ns at 4 ns sampling is 7.5, which rounds to 8, while 6.5 would round to
        /// 6.
        /// </summary>
        internal int GetNbrSamplesInFresnel(AcquisitionData acqData)
        {
            int nInFresnel = (int)(Math.Round(GetFresnelWidthSec(acqData) / trace.SamplingPeriod));
            if (nInFresnel <= 0)
            {
                nInFresnel = 1;
            }
            return nInFresnel;
        }

        internal int GetNbrSamplesInFresnelForSampleIndex(int index)
        {
            AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(index);
            return GetNbrSamplesInFresnel(acqData);
        }

        /// <summary>
        /// Same rounding and the same floor of 1 as the Fresnel count, applied to the nominal pulse
        /// width.
        /// </summary>
        internal int GetNbrSamplesInpulse(AcquisitionData acqData)
        {
            int nInpulse = (int)(Math.Round(acqData.NominalPulseWidth / trace.SamplingPeriod)); 
            if (nInpulse <= 0)
            {
                nInpulse = 1;
            }
            return nInpulse;
        }

        internal static double GetAnalogFilterTranscient(AcquisitionData acqData)
        {
            // Time constant 1/(2πB) of the analog bandwidth; for example, B = 10 MHz gives about
            // 15.9 ns.
            double val = 1.0 / (2.0 * Math.PI * acqData.Bandwidth);
            return val; 
        }

        internal int GetNbrSamplesInFresnelRiseTime(AcquisitionData acqData)
        {
            double fresnelRisetime = GetFresnelRiseTime(acqData);
            // Adding 0.5 before truncating rounds halves upward for positive times, unlike
            // Math.Round in GetNbrSamplesInFresnel; the result is at least 1.
            int res = (int)((fresnelRisetime / trace.SamplingPeriod) + .5);
            res = Math.Max(res, 1);
            return res;
        }

        /// <summary>
        /// Sums the digital filter term, the analog time constant and the pulse rise time, and caps
        /// the sum at the nominal pulse width, so a short pulse bounds the rise time.
        /// </summary>
        internal static double GetFresnelRiseTime(AcquisitionData acqData)
        {
            double leTfiltreAna = GetAnalogFilterTranscient(acqData);
            double LeTfiltreNum = GetHighBandwidthFilterHzENBW(acqData);
            double leTfiltreTotal = LeTfiltreNum + leTfiltreAna + acqData.PulseRiseTime;
            leTfiltreTotal = Math.Min(leTfiltreTotal, acqData.NominalPulseWidth);
            return leTfiltreTotal;
        }

        /// <summary>
        /// Fresnel width = pulse + (rise + fall)/2 + 2·analog time constant + 2·high-bandwidth
        /// filter term. Example before the filter terms: a 10 ns pulse with 2 ns rise and 4 ns fall
        /// gives 13 ns.
        /// </summary>
        internal static double GetFresnelWidthSec(AcquisitionData acqData)
        {
            double largFresnel = acqData.NominalPulseWidth;
            largFresnel += (acqData.PulseRiseTime + acqData.PulseFallTime) / 2.0;
            largFresnel += 2 * GetAnalogFilterTranscient(acqData);
            largFresnel += 2 * GetHighBandwidthFilterHzENBW(acqData);
            return largFresnel;
        }

        internal double GetFresnelWidthSecForSampleIndex(int index)
        {
            AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(index);
            return GetFresnelWidthSec(acqData);
        }

        internal static double GetAnalogFilterENBW(AcquisitionData acqData) //equivalen noise bandwidth
        {
            // Same form as the analog time constant, multiplied by √2.
            double ENBWAna = Math.Sqrt(2.0) / (2.0 * Math.PI * acqData.Bandwidth);
            return ENBWAna;
        }

        internal static double GetHighBandwidthFilterHzENBW(AcquisitionData acqData)
        {
            double ENBWTrace = Math.Sqrt(2.0) / (2.0 * Math.PI * acqData.HighBandwidthFilter);
            return ENBWTrace;
        }

        internal static double GetLowBandwidthFilterHzENBW(AcquisitionData acqData)
        {
            double val = Math.Sqrt(2.0) / (2.0 * Math.PI * acqData.LowBandwidthFilter);
            return val;
        }

        /// <summary>
        /// Noise contribution at a sample: both levels go to linear with 10^(x/5), and the result
        /// is 5·log10(1 + noise/signal), capped at the RMS noise level. Example: signal 10 and
        /// noise 5 give 100 and 10, so 5·log10(1.1) ≈ 0.207, which is below 5 and is kept. A zero
        /// level returns the RMS noise directly.
        /// </summary>
        internal double GetNoiseLevelAtIndex(int index)
        {
            AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(index);
            double rmsNoise = GetRMSNoiseLevel(acqData);
            rmsNoise = Math.Max(0, rmsNoise);

            double s = trace.RawSamples[index] / trace.RawSamplesFactor;
            if (s == 0)
            {
                return rmsNoise; 
            }

            double signalPw = Math.Pow(10.0, (s / 5.0));
            double noisePw = Math.Pow(10.0, (rmsNoise / 5.0));
            double dist = 5.0 * Math.Log10(1.0 + (noisePw / signalPw));
            dist = Math.Min(rmsNoise, dist);
            return dist ;
        }

        /// <summary>
        /// Like the one-argument overload, but it adds the global speckle (10^(noiseSpeckle/5)) to
        /// the linear noise, scales the sum by marginCoefficient and applies no cap. It needs
        /// VerifyTrace to have set noiseSpeckle first.
        /// </summary>
        internal double GetNoiseLevelAtIndex(int index, double marginCoefficient)
        {
            AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(index);

            //noise at this index
            double rmsNoise = GetRMSNoiseLevel(acqData);
            rmsNoise = Math.Max(0, rmsNoise);

            //Signal at this index
            double s = trace.RawSamples[index] / trace.RawSamplesFactor;

            // If the signal has a level of -80 or lower, then the ratio will produce an 
            // erro message.  We return immediatly witht the RMS noise level which should be
            // -80 in most cases.
            if (s == 0)
            {
                return rmsNoise;
            }

            double speckleLinear = Math.Pow(10.0, noiseSpeckle / 5.0);
            double signalPw = Math.Pow(10.0, s / 5.0);
            double noisePw = Math.Pow(10.0, rmsNoise / 5.0);

            double noiseLevel = noisePw + speckleLinear;
            double ratio = 5.0 * Math.Log10(1 + (marginCoefficient * noiseLevel) / signalPw);

            return ratio;
        }

        public static double GetNoiseLevelAtIndex(int index, SinglePulseTrace trace)
        {
            return GetNoiseLevelAtIndex(index, trace, 1.0);
        }

        /// <summary>
        /// Static variant for a bare trace. It falls back to the first acquisition block when none
        /// covers the index and uses fixed speckle constants instead of the measured speckle. The
        /// result is capped at the RMS noise, as in the one-argument instance overload.
        /// </summary>
        public static double GetNoiseLevelAtIndex(int index, SinglePulseTrace trace, double marginFactor)
        {
            AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(index);
            if (acqData == null)
            {
                acqData = trace.AcquisitionDatas[0];
            }

            //noise at this index
            double rmsNoise = GetRMSNoiseLevel(acqData);
            rmsNoise = Math.Max(0, rmsNoise);

            //Signal at this index
            double s = trace.RawSamples[index] / trace.RawSamplesFactor;

            // If the signal has a level of -80 or lower, then the ratio will produce an 
            // erro message.  We return immediatly witht the RMS noise level which should be
            // -80 in most cases.
            if (s == 0)
            {
                return rmsNoise;
            }

            double noiseSpeckle = 0;
            double noiseFloor = 0;
            // The block's SpeckleNoiseFor10nsPulse value selects one of two fixed speckle and
            // floor constant pairs.
            if (acqData.SpeckleNoiseFor10nsPulse > 0.0501)
            {   
                noiseSpeckle = 0.0471;
                noiseFloor = 0.0046;
            }
            else
            {   
                noiseSpeckle = 0.0183;
                noiseFloor = 0.00277;
            }

            // The speckle scales with 1/√(pulse/10 ns). Example: a 100 ns pulse with the first
            // pair gives 0.0471/√10 ≈ 0.0149, plus 0.0046 ≈ 0.0195.
            noiseSpeckle /= Math.Sqrt((acqData.NominalPulseWidth / 0.00000001));
            noiseSpeckle += noiseFloor;

            double signalPw = Math.Pow(10.0, s / 5.0);
            double noisePw = Math.Pow(10.0, rmsNoise / 5.0);
            double noiseLevel = noisePw + noiseSpeckle;
            double ratio = 5.0 * Math.Log10(1 + (marginFactor * noiseLevel) / signalPw);
            ratio = Math.Min(rmsNoise, ratio);

            return ratio;
        }

        /// <summary>
        /// The noise level is the measured filtered RMS noise in level units, but never lower than
        /// ExpectedInjection minus AnalysisDynamicRange.
        /// </summary>
        internal static double GetRMSNoiseLevel(AcquisitionData acqData)
        {
            double a = 5.0 * Math.Log10(acqData.NormalizationFactor * acqData.HighBandwidthFilteredRawDataRmsNoise);
            double b = acqData.ExpectedInjection - acqData.AnalysisDynamicRange;
            return Math.Max(a, b);
        }
       
        internal double RmsNoiseDbOtdr
        {
            // Never below one raw quantization step (1 / RawSamplesFactor), so the thresholds
            // built on it keep a positive base.
            get { return Math.Max(trace.RmsNoise, 1 / trace.RawSamplesFactor); }
        }

        /// <summary>
        /// Largest filter length in samples: the larger of the averaging distance and a whole
        /// number of Fresnels, capped at a quarter of the trace. Example: Fresnel 8 with a setting
        /// of 10 gives 80, the averaging length is 50, and a 200-sample trace caps the result at
        /// min(50, 80) = 50.
        /// </summary>
        internal int NbrSamplesMaxInFilter
        {
            get
            {
                int nPiInFres = GetNbrSamplesInFresnel(acquisitionData);
                int nMaxSamplesAverage = (int)(eventAnalysisSettings.AverageDistSec / trace.SamplingPeriod);
                int maxSamples = nPiInFres * eventAnalysisSettings.NumberOfFreneslMinInSpliceFilter;
                maxSamples = Math.Max(nMaxSamplesAverage, maxSamples);
                maxSamples = Math.Min(trace.Samples.Length / 4, maxSamples);
                return maxSamples;
            }
        }

        internal int NumberOfFilterSplice
        {
            get
            {
                int nFilterMin = GetNumberOfFilterReflect();
                int filterSizeMax = SizeFilterSpliceMax;
                // floor(log2(size)) counts the doublings that fit in the largest filter; for
                // example, a size of 10 gives 3, and with 2 reflect filters the result is 3 + 2 -
                // 1 = 4.
                int nfilterDLThin = (int)(Math.Log(filterSizeMax) / Math.Log(2));
                return nfilterDLThin + nFilterMin - 1;
            }
        }

        internal int SizeFilterSpliceMax
        {
            get
            {
                int nMaxSamples = NbrSamplesMaxInFilter;
                int nPiInFres = GetNbrSamplesInFresnel(acquisitionData);
                // Integer division, so 50 samples over a Fresnel of 8 gives 6 Fresnels.
                return nMaxSamples / nPiInFres;
            }
        }

        /// <summary>
        /// Shortest fit length: the largest of MinLSANpts scaled by the analog ENBW term, twice
        /// that term plus a third of the Fresnel width, and MinLSANpts itself.
        /// </summary>
        internal int NptsLSAMinimum
        {
            get
            {
                double analogfilterENBW = GetAnalogFilterENBW(acquisitionData);
                int nMin = (int)(eventAnalysisSettings.MinLSANpts * analogfilterENBW / trace.SamplingPeriod);
                double fresnelWidth = GetFresnelWidthSec(acquisitionData);
                int nCheck = (int)((2.0 * analogfilterENBW + (fresnelWidth / 3.0)) / trace.SamplingPeriod);
                nMin = Math.Max(nMin, nCheck);
                return Math.Max(nMin, eventAnalysisSettings.MinLSANpts);
            }
        }

        internal int NptsLSAMaximum
        {
            get
            {
                // Longest fit length: the sub-cursor limit, but never less than two Fresnel
                // widths.
                int nMax = NumberOfSamplesMaxForSubCursor;
                int nFresPL = GetNbrSamplesInFresnel(acquisitionData);
                return Math.Max(nMax, 2 * nFresPL);
            }
        }

        /// <summary>
        /// End-of-fiber threshold from the block covering the last sample: in gain mode 2 it is
        /// noise + EndofAnalysisThresholddB, otherwise 0.75·noise + 0.5 (for example, noise 4 gives
        /// 3.5).
        /// </summary>
        internal double EndOfFiberLevel
        {
            get
            {
                AcquisitionData acqData = trace.FindAcquisitionDataForSampleIndex(trace.Samples.Length - 1);
                double endOfFiberLevel = RmsNoiseDbOtdr;
                if (acqData.GainMode == 2)
                {
                    endOfFiberLevel += eventAnalysisSettings.EndofAnalysisThresholddB;
                }
                else
                {
                    endOfFiberLevel = (RmsNoiseDbOtdr * .75) + .5; 
                }
                return endOfFiberLevel;
            }
        }

        /// <summary>
        /// Sub-cursor reach in samples: twice the pulse, held between 10 µs and 20 µs, or a fixed 5
        /// µs (2 µs below 851 nm) on multimode fiber. Example: a 1 µs pulse gives 10 µs, which is
        /// 1000 samples at 10 ns sampling, and an 8 µs pulse gives 16 µs.
        /// </summary>
        internal int NumberOfSamplesMaxForSubCursor
        {
            get
            {
                double maxSubCursorSizeSec = Math.Max(10e-6, 2 * trace.Pulse);
                maxSubCursorSizeSec = Math.Min(maxSubCursorSizeSec, 20e-6);

                // Only the first physical fiber characteristic decides multimode handling.
                if (trace.PhysicalFiberCharacteristics[0].IsMultiMode == true)
                {
                    maxSubCursorSizeSec = 5e-6;
                    if (trace.Wavelength < 851e-9)
                    {
                        maxSubCursorSizeSec = 2e-6;
                    }
                }

                return (int)(maxSubCursorSizeSec / trace.SamplingPeriod);

            }
        }

                    
        /// <summary>
        /// Copies the raw data, then flattens steep rises so that reflection peaks do not lift the
        /// floor's sliding mean. Both thresholds are in raw units; with a factor of 1000 a rise
        /// counts when it reaches 1500 over one Fresnel rise time.
        /// </summary>
        private void RemoveStrongReflectance(ushort[] pData, ushort[] pDataReflectanceRemoved)
        {
            ushort maxLevelAfterReflectanceRemoved = (ushort)((5.0 + trace.RmsNoise) * trace.RawSamplesFactor);
            ushort criterToRemoveReflectance = (ushort)(1.5 * trace.RawSamplesFactor);
            int nbrSampleInFresnelRiseTime = GetNbrSamplesInFresnelRiseTime(trace.AcquisitionDatas[0]);
            int nbrSampleInFresnel = GetNbrSamplesInFresnel(trace.AcquisitionDatas[0]);           
            
            Buffer.BlockCopy(pData, 0, pDataReflectanceRemoved, 0, (trace.RawSamples.Length * sizeof(ushort)));

            // The scan starts one Fresnel past the analysis start and stops one rise time before
            // the end, so i + rise time stays inside the array.
            for (int i = analysisStartPosition + nbrSampleInFresnel; i < (trace.RawSamples.Length - nbrSampleInFresnelRiseTime); ++i)
            {
                if (pData[i] < maxLevelAfterReflectanceRemoved) // end of fiber reached.
                {
                    break;
                }

                // The slope is read from the copy being edited, so a rise that has already been
                // flattened cannot trigger again further along the same peak.
                int slope = pDataReflectanceRemoved[i + nbrSampleInFresnelRiseTime] - pDataReflectanceRemoved[i];
                if (slope >= criterToRemoveReflectance)
                {
                    ushort valToWrite = pDataReflectanceRemoved[i];
                    // Holds the level from the start of the rise over a Fresnel plus one rise
                    // time, clipped at the trace end.
                    int endToren = Math.Min(i + nbrSampleInFresnel + nbrSampleInFresnelRiseTime, trace.RawSamples.Length);
                    for (int j = i; j < endToren; ++j)
                    {
                        pDataReflectanceRemoved[j] = valToWrite;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the floor, then finds the end of analysis in three passes: on the floor, forward
        /// on the raw data, and backward on the raw data. It needs firstPointOverNoise from
        /// FirstSampleOverNoise, which VerifyTrace runs first.
        /// </summary>
        internal void EstimateFloor()
        {
            AcquisitionData acqDataHighestGain =  FindHighestGainAcquisitionData();

            ushort[] pData = trace.RawSamples;
            int nRawDataSize = pData.Length;
            ushort[] pDataReflectanceRemoved = new ushort[nRawDataSize];
            traceFloor = new float[nRawDataSize];
            traceFloorLinear = new float[nRawDataSize];	

            RemoveStrongReflectance(pData, pDataReflectanceRemoved);
            
            // Window clamps run in order: EofMaxAverage, at least one Fresnel and at most five
            // Fresnels of the highest-gain block, then at least EofMinAverage, so the minimum wins
            // over the five-Fresnel cap, and finally at most size - 1.
            meanTraceFloor = (int)(eventAnalysisSettings.EofMaxAverage / trace.SamplingPeriod);
            meanTraceFloor = Math.Max(meanTraceFloor, GetNbrSamplesInFresnel(acqDataHighestGain));
            meanTraceFloor = Math.Min(meanTraceFloor, GetNbrSamplesInFresnel(acqDataHighestGain) * 5);
            meanTraceFloor = Math.Max(meanTraceFloor, (int)(eventAnalysisSettings.EofMinAverage / trace.SamplingPeriod));
            meanTraceFloor = Math.Min(meanTraceFloor, nRawDataSize - 1);

            float[] tabTemp = new float[pDataReflectanceRemoved.Length];
            for (int i = 0; i < tabTemp.Length; ++i)
            {
                tabTemp[i] = (float)(pDataReflectanceRemoved[i] / trace.RawSamplesFactor);
            }
            DspTools.MeanSliding(tabTemp, 0, nRawDataSize, meanTraceFloor, traceFloor);

            // Each floor value is clipped to the one before it, so the floor never rises after a
            // reflection or noise bump.
            for(int i = 0; i < traceFloor.Length; ++i )
	        {
                if (i > 0)
                {
                    if (traceFloor[i] > traceFloor[i - 1])
                    {
                        traceFloor[i] = traceFloor[i - 1];
                    }
                }
                traceFloorLinear[i] = (float)Math.Pow(10.0, traceFloor[i] / 5.0);
            }

            // When the noise exceeds the expected injection there is no usable signal, so the end
            // position becomes 0 and the floor arrays stay filled.
            if (RmsNoiseDbOtdr > trace.ExpectedInjection)
            {
                endAnalysisPosition = 0;
                return;
            }


            // Defaults to the last sample when the floor never drops to the end-of-fiber level.
            int idxEof = nRawDataSize - 1;
            double levelEof = EndOfFiberLevel;
            for (int i = meanTraceFloor + firstPointOverNoise; i < traceFloor.Length; ++i)
            {
                if (traceFloor[i] <= levelEof)
                {
                    // The crossing found on the floor is moved back by the averaging window
                    // length.
                    idxEof = i - meanTraceFloor;
                    break;
                }
            }

            endAnalysisPosition = idxEof;
            // Moves forward on the unsmoothed data to the first sample below the end-of-fiber
            // level.
            for (int i = endAnalysisPosition; i < pData.Length; ++i)
            {
                float sPower = (float)(pData[i] / trace.RawSamplesFactor);
                if (sPower < levelEof)
                {
                    endAnalysisPosition = i;
                    break;
                }
            }
            // Backward pass from one window past the floor crossing: the highest index at or after
            // the forward result whose level is under noise + EndofAnalysisReflectanceThresholddB
            // becomes the end. When none qualifies, the forward result stays.
            int nIdx = Math.Min(idxEof + meanTraceFloor, nRawDataSize - 1);

            float minReflectance = (float)(RmsNoiseDbOtdr + eventAnalysisSettings.EndofAnalysisReflectanceThresholddB);
            for (int i = nIdx; i >= endAnalysisPosition; --i)
            {
                float s = (float)(pData[i] / trace.RawSamplesFactor);
                if (s < minReflectance)
                {
                    endAnalysisPosition = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns false for traces under 100 samples or when no sample rises over noise. Otherwise
        /// it sets the speckle and attenuation and runs EstimateFloor, which depends on
        /// firstPointOverNoise from FirstConnectorCheck.
        /// </summary>
        internal bool VerifyTrace()
        {
            int size = trace.Samples.Length;
            if (size < 100)
            {
                return false;
            }

            double largFresnel = GetFresnelWidthSec(trace.AcquisitionDatas[0]);
            FirstConnectorCheck();

            if (firstPointOverNoise == size - 1)
            {
                return false;
            }
            // Resets the start to 0 after FirstConnectorCheck, so RemoveStrongReflectance in
            // EstimateFloor scans from one Fresnel into the trace.
            analysisStartPosition = 0;

            ComputeTraceCharacteristics computerCaracTrace = new ComputeTraceCharacteristics(largFresnel, trace);
            computerCaracTrace.Compute(trace, firstPointOverNoise);
            noiseSpeckle = computerCaracTrace.GlobalSpeckle;
            attenuationSec = (double)computerCaracTrace.GlobalAttenuationSec;

            EstimateFloor();
            return true;
        }

        /// <summary>
        /// Finds the first sample over noise, then, only when the trace range starts before -one
        /// sampling period, sets the analysis start past the internal section.
        /// </summary>
        internal void FirstConnectorCheck()
        {
            FirstSampleOverNoise();
            if (trace.RangeStart < -trace.SamplingPeriod)
            {
                analysisStartPosition = firstPointOverNoise;

                // For short pulses or a negative pulse sampling delay, it looks inside the
                // internal fiber for the first spot where the level changes by less than
                // InteralFiberAmplitudeVariationdB across InternalBackscatterLenghtus. If none is
                // found, the start stays at firstPointOverNoise, and bWorkWithInternalFiber is set
                // either way.
                if ((trace.Pulse < eventAnalysisSettings.MinPulseForInternalConnectorCheckSec) ||
                    (trace.AcquisitionDatas[0].PulseSamplingDelay < 0))
                {
                    int stepInInternalBackscatter = (int)(eventAnalysisSettings.InternalBackscatterLenghtus / trace.SamplingPeriod);
                    // The search window covers the time from the laser to the output connector,
                    // minus its offset, measured from the first point over noise and clipped to
                    // the trace length.
                    int searchEnd = (int)((trace.AcquisitionDatas[0].TimeFromLaserToOutputConnector - trace.AcquisitionDatas[0].TimeToOutputConnectorOffset)  / trace.SamplingPeriod);
                    searchEnd += firstPointOverNoise;
                    searchEnd = Math.Min(searchEnd, trace.RawSamples.Length);
                    for (int i = firstPointOverNoise; i < searchEnd; ++i)
                    {
                        if ((i + stepInInternalBackscatter) < trace.RawSamples.Length)
                        {
                            double diff = Math.Abs(trace.RawSamples[i + stepInInternalBackscatter] - trace.RawSamples[i]) / trace.RawSamplesFactor;
                            if (diff < eventAnalysisSettings.InteralFiberAmplitudeVariationdB)
                            {
                                analysisStartPosition = i;
                                break;
                            }
                        }
                    }
                    bWorkWithInternalFiber = true;
                }
            }
        }

        /// <summary>
        /// True only for pulses under 99 ns when the finer splice sensitivity was chosen in the
        /// constructor.
        /// </summary>
        internal bool IsAggressiveAnalysisSmallPulse()
        {
            if (trace.Pulse < 99 * 1e-9 && speckelSpliceSensibility < eventAnalysisSettings.SigmaNoiseSpeckle)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A sample counts only if both it and the mean of the window starting at it exceed noise +
        /// SignalOverNoiseThresholddB; the reported point is the middle of that window. Example: 1
        /// ns sampling gives max(5, 10) = 10, a 30-sample Fresnel raises it to 15, and a hit at 200
        /// reports 207.
        /// </summary>
        private void FirstSampleOverNoise()
        {
            int nPtsFind = (int)(5e-9 / trace.SamplingPeriod);
            nPtsFind = Math.Max(nPtsFind, 10);
            nPtsFind = Math.Max(nPtsFind, GetNbrSamplesInFresnel(trace.AcquisitionDatas[0]) / 2);
            double rmsNoiseDb = RmsNoiseDbOtdr;

            double levelStop = rmsNoiseDb + eventAnalysisSettings.SignalOverNoiseThresholddB;
            firstPointOverNoise = trace.Samples.Length - 1;
            for (int i = 0; i < (trace.Samples.Length - nPtsFind); ++i)
            {
                double s = trace.RawSamples[i] / trace.RawSamplesFactor;
                if (s > levelStop)
                {
                    s =  DspTools.Mean(trace.RawSamples, i, i + nPtsFind) / trace.RawSamplesFactor;
                    if (s > levelStop)
                    {
                        firstPointOverNoise = i + (nPtsFind / 2);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clamps the cursors into [0, N-1] with B ≥ A, then finds the sorted slot. Loss,
        /// reflection and reflective-threshold events are checked against their neighbours; other
        /// types are always inserted. A rejected event can still replace a neighbour that
        /// VerifyInsert nominates, and the method returns true only when the event was inserted.
        /// </summary>
        internal bool InsertEvent(PhysicalEvent eventToInsert)
        {
            bool bInsert = true;
            PhysicalEvent eventToReplace = null;

            eventToInsert.CursorAIndex = Math.Min(eventToInsert.CursorAIndex, trace.NumberOfSamples - 1);
            eventToInsert.CursorAIndex = Math.Max(0, eventToInsert.CursorAIndex);
            eventToInsert.CursorBIndex = Math.Min(eventToInsert.CursorBIndex, trace.NumberOfSamples - 1);
            eventToInsert.CursorBIndex = Math.Max(eventToInsert.CursorBIndex, eventToInsert.CursorAIndex);

            int index = FindNextEventIndex(eventToInsert);

            if (eventToInsert.Type == EventType.NoReflectiveLoss || eventToInsert.Type == EventType.Reflection || eventToInsert.Type == EventType.ReflectiveThreshold)
            {
                // At slot 0 only the following event is checked, and an empty list accepts the
                // event directly.
                if (index == 0)
                {
                    if (physicalEvents.Count > 0)
                    {
                        bInsert = VerifyInsert(0, eventToInsert, out eventToReplace);
                    }
                }
                else if (index == physicalEvents.Count)
                {
                    bInsert = VerifyInsert(physicalEvents.Count - 1, eventToInsert, out eventToReplace);
                }
                else
                {
                    // In the middle the previous event is checked first; only if it accepts is the
                    // following one checked, and its result decides.
                    bInsert = VerifyInsert(index - 1, eventToInsert, out eventToReplace);

                    if (bInsert)
                    {
                        bInsert = VerifyInsert(index, eventToInsert, out eventToReplace);
                    }
                    else if ((index - 1) >= 0)
                    {
                        // When the previous event rejects, its end is trimmed so it does not pass
                        // the start of the following event.
                        physicalEvents[index - 1].CursorBIndex = Math.Min(physicalEvents[index - 1].CursorBIndex, physicalEvents[index].CursorAIndex);
                    }
                }
            }
            if (bInsert)
            {
                EventParamsForAnalysis infoParamEvent = (EventParamsForAnalysis)eventToInsert.Tag; ;
                // Fills the peak amplitude from the floor only when it is still 0, so a value that
                // is already computed is kept.
                if (infoParamEvent != null && infoParamEvent.AmplitudeMaxFromFloor == 0)
                {
                    infoParamEvent.SetMax(this, eventToInsert);
                    eventToInsert.Tag = infoParamEvent;
                }
                physicalEvents.Insert(index, eventToInsert);
            }
            else if (eventToReplace != null)
            {
                physicalEvents[physicalEvents.IndexOf(eventToReplace)] = eventToInsert;
            }
            return bInsert;
        }

        /// <summary>
        /// Compares the new event with one existing event and returns true only when none of the
        /// overlap rules applies. The rules can lengthen the existing event in place even while
        /// returning false.
        /// </summary>
        private bool VerifyInsert(int eventIndexToVerify, PhysicalEvent eventToInsert, out PhysicalEvent eventToReplace)
        {
            eventToReplace = null;
            if (eventIndexToVerify < 0)
            {
                return false;
            }

            PhysicalEvent detectedEvent = physicalEvents[eventIndexToVerify];
            EventParamsForAnalysis eventParamToVerify = (EventParamsForAnalysis)detectedEvent.Tag;
            EventParamsForAnalysis eventParamToInsert = (EventParamsForAnalysis)eventToInsert.Tag;
            double distEvent = Math.Abs(detectedEvent.CursorAIndex - eventToInsert.CursorAIndex);
            double minCompWindow = Math.Min(eventParamToInsert.FilterDetectSize, eventParamToVerify.FilterDetectSize);

            // An event at (0,0) gets a zero window, so it is never treated as a duplicate by
            // distance.
            if (detectedEvent.CursorAIndex == 0 && detectedEvent.CursorBIndex == 0)
            {
                minCompWindow = 0;
            }

            // Same type within the smaller detection window counts as a duplicate. It is replaced
            // only when farther apart than max(rise, window - 1.5·rise) and weaker by more than 3.
            // Example: window 20 and rise 4 give a limit of 14, so a distance of 15 with
            // amplitudes 10 versus 14 leads to a replacement.
            if (detectedEvent.Type == eventToInsert.Type && distEvent < minCompWindow)
            {
                int nbrSamplesInFresnelRiseTime = GetNbrSamplesInFresnelRiseTime(AcquisitionData);
                if (distEvent > Math.Max((double)nbrSamplesInFresnelRiseTime, minCompWindow - 1.5 * nbrSamplesInFresnelRiseTime)
                    && eventParamToVerify.AmplitudeMaxFromFloor < eventParamToInsert.AmplitudeMaxFromFloor - 3)
                {
                    eventToReplace = detectedEvent;
                }
                return false;
            }
            else if (eventToInsert.CursorAIndex >= detectedEvent.CursorAIndex && eventToInsert.CursorBIndex <= detectedEvent.CursorBIndex)
            {
                return false; // event is completely covered by the verified event
            }
            else if (eventToInsert.CursorAIndex < detectedEvent.CursorAIndex && eventToInsert.CursorBIndex > detectedEvent.CursorAIndex)
            {
                if (detectedEvent.Type == EventType.NoReflectiveLoss ||
                    detectedEvent.Type == EventType.Reflection)
                {
                    detectedEvent.CursorAIndex = eventToInsert.CursorAIndex; //extend detected event
                }
                else if (eventToInsert.Type != EventType.ReflectiveThreshold)
                {
                    detectedEvent.CursorAIndex = eventToInsert.CursorAIndex; //extend detected event
                    detectedEvent.CursorBIndex = eventToInsert.CursorBIndex;
                }
                return false;
            }
            else if (eventToInsert.CursorAIndex < detectedEvent.CursorBIndex && eventToInsert.CursorBIndex > detectedEvent.CursorBIndex)
            {
                if (eventToInsert.Type == EventType.ReflectiveThreshold)
                {
                    return false;
                }
                detectedEvent.CursorBIndex = eventToInsert.CursorBIndex; //extend detected event
                return false;
            }
            return true;
        }

        /// <summary>
        /// Linear scan for the first event starting strictly after the given start; an equal start
        /// is placed after the existing one, and the count is returned when none follows.
        /// </summary>
        internal int FindNextEventIndex(PhysicalEvent eventToCheck)
        {
            int i = 0;
            for (i = 0; i < physicalEvents.Count; ++i)
            {
                if (physicalEvents[i].CursorAIndex > eventToCheck.CursorAIndex)
                {
                    break;
                }
            }
            return i;
        }

        internal PhysicalEvent FindNextEvent(int cursorA)
        {
            for (int i = 0; i < physicalEvents.Count; ++i)
            {
                if (physicalEvents[i].CursorAIndex > cursorA)
                {
                    return physicalEvents[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Index of the last event starting at or before cursorA, or -1 when there is none.
        /// </summary>
        internal int FindPreviousEventIndex(int cursorA)
        {
            int i = 0;
            for (i = 0; i < physicalEvents.Count; ++i)
            {
                if (physicalEvents[i].CursorAIndex > cursorA)
                {
                    break;
                }
            }
            return (i - 1);
        }

        internal PhysicalEvent FindPreviousEvent(int cursorA)
        {
            int i = 0;
            for (i = 0; i < physicalEvents.Count; ++i)
            {
                if (physicalEvents[i].CursorAIndex > cursorA)
                {
                    break;
                }
            }
            if (i > 0)
            {
                return physicalEvents[i - 1];
            }
            return null;
        }

        /// <summary>
        /// Sets the sub-cursors around one event, limited by its neighbours and by
        /// NumberOfSamplesMaxForSubCursor. posMax lets the right sub-cursor reach at least that
        /// index before the caps apply.
        /// </summary>
        internal void SubCursors(int eventIdx, int posMax)
        {
            PhysicalEvent currentEvent = physicalEvents[eventIdx];
            int nMaxSizeSubCursor = NumberOfSamplesMaxForSubCursor;

            currentEvent.SubCursorAIndex = 0;
            if (eventIdx > 0)
            {
                // Starts from the previous event's end when that lies before this event's start,
                // and is then limited to one sub-cursor reach back. Example: start 5000, previous
                // end 3000 and reach 1000 give 4000.
                currentEvent.SubCursorAIndex = Math.Min(currentEvent.CursorAIndex, physicalEvents[eventIdx - 1].CursorBIndex);
            }
            currentEvent.SubCursorAIndex = Math.Max(currentEvent.SubCursorAIndex, currentEvent.CursorAIndex - nMaxSizeSubCursor);

            if (eventIdx > 0)
            {
                // After a strong previous event with more than 50 samples of span, a line is
                // fitted over the span and the first third is walked while consecutive residuals
                // keep the same sign. The sub-cursor ends one past the first sign change, or at
                // the end of that third.
                if (physicalEvents[eventIdx - 1].Loss > EventAnalysisSettings.StrongEventThreshold ||
                    physicalEvents[eventIdx - 1].Reflectance > EventAnalysisSettings.StrongEventThreshold)
                {
                    if ((currentEvent.CursorAIndex - currentEvent.SubCursorAIndex) > 50)
                    {
                        // le sous curseur correspond au debut du changement de signe de la pente 
                        int nSizeTest = (currentEvent.CursorAIndex - currentEvent.SubCursorAIndex);
                        Ralsanex.Otdr.SignalProcessing.Lsa tempLsa = new Ralsanex.Otdr.SignalProcessing.Lsa();
                        tempLsa.Fit(currentEvent.SubCursorAIndex, currentEvent.CursorAIndex, samples);
                        int nStartTest = currentEvent.SubCursorAIndex;
                        int iTest = nStartTest;
                        bool bSameSign = true;
                        for (; (iTest < (currentEvent.SubCursorAIndex + (nSizeTest / 3))) && bSameSign; ++iTest)
                        {
                            bSameSign = (int)Math.Sign(tempLsa.ValueFit(iTest + 1 - nStartTest) - samples[iTest + 1])
                                == (int)Math.Sign(tempLsa.ValueFit(iTest - nStartTest) - samples[iTest]);
                        }
                        currentEvent.SubCursorAIndex = iTest;
                    }
                }
            }

            currentEvent.SubCursorBIndex = Math.Max(currentEvent.CursorBIndex, posMax);

            if (eventIdx < (physicalEvents.Count - 1))
            {
                currentEvent.SubCursorBIndex = Math.Min(currentEvent.SubCursorBIndex, physicalEvents[eventIdx + 1].CursorAIndex);
                currentEvent.SubCursorBIndex = Math.Max(currentEvent.CursorBIndex, physicalEvents[eventIdx + 1].CursorAIndex);
            }

            currentEvent.SubCursorBIndex = Math.Min(currentEvent.SubCursorBIndex, currentEvent.CursorBIndex + nMaxSizeSubCursor);
            // Near the noise, a minimum that is exactly zero and more than 50 samples past the
            // event end pulls the right sub-cursor to just before it.
            if (trace.Samples[currentEvent.SubCursorBIndex] < (RmsNoiseDbOtdr + eventAnalysisSettings.EndofAnalysisReflectanceThresholddB))
            {
                int iIndexmin = DspTools.MinIndex(trace.Samples, currentEvent.CursorBIndex, currentEvent.SubCursorBIndex);
                if (trace.Samples[iIndexmin] == 0 && (iIndexmin - currentEvent.CursorBIndex) > 50)
                {
                    currentEvent.SubCursorBIndex = iIndexmin - 1;
                }
            }
        }

        /// <summary>
        /// Prunes sub-events of a reflective-threshold event. The loop runs from the last sub-event
        /// down so that RemoveAt never shifts an index not yet visited, and a single survivor is
        /// removed too.
        /// </summary>
        internal void ValidateSubEvents(int eventIdx)
        {
            PhysicalEvent events = physicalEvents[eventIdx];
            if (events.Type == EventType.ReflectiveThreshold && events.SubEvents.Count > 0)
            {
                for (int i = events.SubEvents.Count - 1; i >= 0; --i)
                {
                    bool bToRemove = false;
                    SubEvent subEvent = events.SubEvents[i];
                    EventParamsForAnalysis eventParam = (EventParamsForAnalysis)events.Tag;
                    EventParamsForAnalysis subEventParam = (EventParamsForAnalysis)subEvent.Tag;

                    double dAmplitudeMerge = (eventParam.AmplitudeMaxFromFloor - subEventParam.AmplitudeMaxFromFloor);

                    // The first sub-event (when another follows) is dropped if the level between
                    // it and the next one varies by less than 10× the global speckle; with a
                    // single sub-event only the last-sub check below runs.
                    if (i == 0 && i + 1 < events.SubEvents.Count)
                    {
                        int index = subEvent.PositionIndex;
                        int indexTemp = events.SubEvents[i + 1].PositionIndex;
                        double minForMerge = Double.MaxValue;
                        double maxForMerge = Double.MinValue;
                        for (int j = index; j < indexTemp; ++j)
                        {
                            if (samples[j] < minForMerge)
                            {
                                minForMerge = samples[j];
                            }
                            if (samples[j] > maxForMerge)
                            {
                                maxForMerge = samples[j];
                            }
                        }
                        if ((maxForMerge - minForMerge) < 10 * NoiseSpeckle)
                        {
                            bToRemove = true;
                        }
                    }

                    if (i == events.SubEvents.Count - 1)
                    {
                        int index = subEvent.PositionIndex;
                        int indexTemp = events.CursorBIndex;
                        double minForMerge = Double.MaxValue;
                        double maxForMerge = Double.MinValue;
                        for (int j = index; j < indexTemp; ++j)
                        {
                            if (samples[j] < minForMerge)
                            {
                                minForMerge = samples[j];
                            }
                            if (samples[j] > maxForMerge)
                            {
                                maxForMerge = samples[j];
                            }
                        }
                        if ((maxForMerge - minForMerge) < 10 * NoiseSpeckle)
                        {
                            bToRemove = true;
                        }
                    }


                    // When the main peak exceeds this one by more than MergeDiffPeakAmplitude_dB,
                    // the sub-event is dropped below max((main - MergePeakMaxDifference_dB)/2,
                    // MergeRemovePeakAmplitudeThreshold_dB).
                    if (dAmplitudeMerge > eventAnalysisSettings.MergeDiffPeakAmplitude_dB)
                    {
                        // Fix for artifact when signal less the 2dB and reflectance < -50 dB
                        double maxLocatedMergTwoEvent = Math.Max((eventParam.AmplitudeMaxFromFloor - eventAnalysisSettings.MergePeakMaxDifference_dB) / 2, eventAnalysisSettings.MergeRemovePeakAmplitudeThreshold_dB);

                        if (subEventParam.AmplitudeMaxFromFloor < maxLocatedMergTwoEvent)
                        {
                            bToRemove = true;
                        }
                    }

                    if ((i - 1) >= 0)
                    {
                        
                        SubEvent prevSub = events.SubEvents[i-1];

                        int endOfSub = events.CursorBIndex;
                        if ((i + 1) < events.SubEvents.Count)
                        {
                            endOfSub = events.SubEvents[i + 1].PositionIndex;
                        }

                        // When the sub-event ends within 3 of the noise, its end is cut at the
                        // first sample under the noise.
                        if (samples[endOfSub] < RmsNoiseDbOtdr + 3)
                        {
                            for (int j = subEvent.PeakPositionIndex; j <= endOfSub; ++j)
                            {
                                if (samples[j] < RmsNoiseDbOtdr)
                                {
                                    endOfSub = j;
                                    break;
                                }
                            }
                        }
                        // Drops a sub-event that starts within 0.8 pulse of the previous one, ends
                        // within one pulse (or belongs to a round-trip trace) and has a peak
                        // within 1 of the previous peak. For example, with a 10-sample pulse the
                        // starts must be under 8 samples apart.
                        if (((subEvent.PositionIndex - prevSub.PositionIndex) < (0.8 * GetNbrSamplesInpulse(AcquisitionData)))
                            && (((endOfSub - subEvent.PositionIndex) < GetNbrSamplesInpulse(AcquisitionData)) || trace.TraceType == OtdrTraceType.RoundTripModeWithAttenuatorOn || trace.TraceType == OtdrTraceType.RoundTripModeWithAttenuatorOff))
                        {
                            if ( Math.Abs(Samples[prevSub.PeakPositionIndex] - Samples[subEvent.PeakPositionIndex]) < 1)
                            {
                                bToRemove = true;
                            }
                           
                        }
                       
                    }

                    if (bToRemove)
                    {
                        events.SubEvents.RemoveAt(i);
                        // When the first sub-event is removed, the new first one is moved to the
                        // event start so the sub-events still cover it.
                        if (i == 0 && events.SubEvents.Count > 0)
                        {
                            events.SubEvents[0].PositionIndex = events.CursorAIndex;
                            events.SubEvents[0].Position = events.CursorA;
                        }
                    }
                }
                if (events.SubEvents.Count == 1)
                {
                    events.SubEvents.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// First event flagged FiberEnd, or of type EndOfFiber or Unknown, scanning in position
        /// order; null when there is none.
        /// </summary>
        internal PhysicalEvent FiberEndEvent
        {
            get
            {
                for (int i = 0; i < physicalEvents.Count; ++i)
                {
                    PhysicalEvent phyEventtemp = physicalEvents[i];
                    if (phyEventtemp != null)
                    {
                        if ((phyEventtemp.Status & ClosedEventStatus.FiberEnd) == ClosedEventStatus.FiberEnd ||
                            phyEventtemp.Type == EventType.EndOfFiber || phyEventtemp.Type == EventType.Unknown)
                        {
                            return phyEventtemp;
                        }
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Sums all tailing error blocks onto the main sample grid, each scaled by the ratio of
        /// averages × decimation × 10^(gain/5) between the main block and the error block. Example:
        /// main 1000·1·100 against error 100·1·100 gives a scale of 10. Samples that fall outside
        /// the main grid are skipped.
        /// </summary>
        private float[] GetTailingError() 
        {
            AcquisitionData mainData = acquisitionData;
            double mainGainPw = Math.Pow(10, ((mainData.TypicalApdGain + mainData.TypicalAnalogGain) / 5));
            double mainNAvg = mainData.NumberOfAverages * mainData.NumberOfAddedSamplesDecimation * mainGainPw;
            double coef = 1.0;
            
            float[] errArray = new float[mainData.SummedSamples.Length];
            for (int i = 0; i < trace.TraceLocalErrors.Count; ++i)
            {
                AcquisitionData errorData = trace.TraceLocalErrors[i];
                if (errorData.LocalErrorType == AcquisitionDataLocalErrorType.Tailing)
                {
                    double errorGainPw = Math.Pow(10, ((errorData.TypicalApdGain + errorData.TypicalAnalogGain) / 5));
                    coef = mainNAvg / (errorData.NumberOfAverages * errorData.NumberOfAddedSamplesDecimation * errorGainPw);
                    int k = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeStart);
                    // The read starts at the error block's own index for its RangeStart, and the
                    // write starts at the main index k for the same time.
                    for (int j = errorData.ConvertTraceTimeToSampleIndex(errorData.RangeStart), l = 0; (l + j) < errorData.SummedSamples.Length; ++l)
                    {
                        if ((k + l) >= 0 && (k + l) < errArray.Length)
                        {
                            errArray[(k + l)] += (float)coef * errorData.SummedSamples[l + j];
                        }
                    }
                }
            }

            return errArray;
        }

        /// <summary>
        /// Same scaling as the tailing error, for adjoint-channel patches, placed at the error
        /// start's offset from the main RangeStart.
        /// </summary>
        private float[] GetAdcPatchError()
        {
            AcquisitionData mainData = acquisitionData;
            float[] errArray = new float[mainData.SummedSamples.Length];
            double mainGainPw = Math.Pow(10, ((mainData.TypicalApdGain + mainData.TypicalAnalogGain) / 5));
            double mainNAvg = mainData.NumberOfAverages * mainData.NumberOfAddedSamplesDecimation * mainGainPw;
            double coef = 1.0;
            for (int i = 0; i < trace.TraceLocalErrors.Count; ++i)
            {
                AcquisitionData errorData = trace.TraceLocalErrors[i];
                if (errorData.LocalErrorType == AcquisitionDataLocalErrorType.AdjointChannelPatch)
                {
                    double errorGainPw = Math.Pow(10, ((errorData.TypicalApdGain + errorData.TypicalAnalogGain) / 5));
                    coef = mainNAvg / (errorData.NumberOfAverages * errorData.NumberOfAddedSamplesDecimation * errorGainPw);
                    int k = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeStart) - mainData.ConvertTraceTimeToSampleIndex(mainData.RangeStart);
                    for (int j = 0; j < errorData.SummedSamples.Length; ++j)
                    {
                        if ((k + j) >= 0)
                        {
                            errArray[(k + j)] += (float)coef * errorData.SummedSamples[j];
                        }
                    }
                }
            }
            
            return errArray;
        }

        /// <summary>
        /// Marks every main index from the start to the end of each APD-protection range, both ends
        /// included.
        /// </summary>
        private bool[] GetApdProtection()
        {
            AcquisitionData mainData = acquisitionData;
            bool[] apdArray = new bool[mainData.SummedSamples.Length];
            for (int i = 0; i < trace.TraceLocalErrors.Count; ++i)
            {
                AcquisitionData errorData = trace.TraceLocalErrors[i];
                int rangeStartidx = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeStart);
                int rangeEndidx = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeEnd);
                if (errorData.LocalErrorType == AcquisitionDataLocalErrorType.ApdProtection)
                {
                    for (int j = rangeStartidx; j <= rangeEndidx; ++j)
                    {
                        apdArray[j] = true;
                    }
                }
            }

            return apdArray;
        }

        /// <summary>
        /// Marks every main index from the start to the end of each mask-zone range, both ends
        /// included.
        /// </summary>
        private bool[] GetMaskVector()
        {
            AcquisitionData mainData = acquisitionData;
            bool[] maskArray = new bool[mainData.SummedSamples.Length];
            for (int i = 0; i < trace.TraceLocalErrors.Count; ++i)
            {
                AcquisitionData errorData = trace.TraceLocalErrors[i];
                int rangeStartidx = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeStart);
                int rangeEndidx = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeEnd);

                if (errorData.LocalErrorType == AcquisitionDataLocalErrorType.MaskZone)
                {
                    for (int j = rangeStartidx; j <= rangeEndidx; ++j)
                    {
                        maskArray[j] = true;
                    }
                }
            }

            return maskArray;
        }

        /// <summary>
        /// Keeps the per-sample maximum over all overlapping saturation entries of both types;
        /// samples with no entry stay 0.
        /// </summary>
        private float[] GetSaturationMaskThresholdVector()
        {
            AcquisitionData mainData = acquisitionData;
            float[] saturationMaskArray = new float[mainData.SummedSamples.Length];

            for (int i = 0; i < trace.TraceLocalErrors.Count; ++i)
            {
                AcquisitionData errorData = trace.TraceLocalErrors[i];
                if (errorData.LocalErrorType == AcquisitionDataLocalErrorType.SaturationIndicatorDynamic ||
                    errorData.LocalErrorType == AcquisitionDataLocalErrorType.SaturationMaskThreshold)
                {
                    int rangeStartidx = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeStart) - mainData.ConvertTraceTimeToSampleIndex(mainData.RangeStart);

                    for (int j = 0; j < errorData.SummedSamples.Length; ++j)
                    {
                        if ((rangeStartidx  + j) >= 0)
                        {
                            saturationMaskArray[(rangeStartidx + j)] = Math.Max(saturationMaskArray[(rangeStartidx + j)], errorData.SummedSamples[j]);
                        }
                    }
                }
            }

            return saturationMaskArray;
        }

        /// <summary>
        /// Copies the reflectance-oscillation thresholds onto the main grid; where ranges overlap,
        /// the later entry overwrites the earlier one.
        /// </summary>
        private float[] GetReflectanceOscillationMaskThresholdVector()
        {
            AcquisitionData mainData = acquisitionData;
            float[] saturationMaskArray = new float[mainData.SummedSamples.Length];

            for (int i = 0; i < trace.TraceLocalErrors.Count; ++i)
            {
                AcquisitionData errorData = trace.TraceLocalErrors[i];
                if (errorData.LocalErrorType == AcquisitionDataLocalErrorType.ReflectanceOscillationMaskThreshold)
                {
                    int rangeStartidx = mainData.ConvertTraceTimeToSampleIndex(errorData.RangeStart) - mainData.ConvertTraceTimeToSampleIndex(mainData.RangeStart);

                    for (int j = 0; j < errorData.SummedSamples.Length; ++j)
                    {
                        if ((rangeStartidx + j) >= 0)
                        {
                            saturationMaskArray[(rangeStartidx + j)] = errorData.SummedSamples[j];
                        }
                    }
                }
            }

            return saturationMaskArray;
        }

        /// <summary>
        /// Ordinal prefix match on the sequence type, so matching is case- and culture-exact.
        /// </summary>
        private bool IsShortLinkCloseEventsMeasurement()
        {
            return (trace.SequenceType.StartsWith("ShortLinkCloseEventsStep", StringComparison.Ordinal) ||
                    trace.SequenceType.StartsWith("ShortSpanHiResRRHStep", StringComparison.Ordinal));
        }

        private bool IsFastShortLinkCloseEventsMeasurement()
        {
            return (trace.SequenceType.StartsWith("FastShortLinkStep", StringComparison.Ordinal));
        }
    }
}
