/*
 * Carries one end-of-fiber computation. The constructors store the A and B traces, build the
 * weighted sum tXFactor × A + B and record raw maxima. The FiberEndCalculation methods then fill
 * the convolved arrays, peak times, end times, maxima and dEP. Peak times are absolute because
 * dEPOfInputData gives the time of sum sample 0.
 */
using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// hold intermedieate data to calculate end of fiber time
    /// </summary>
    public class FiberEndIntermediateData
    {
        public float[] AcquisitionA { get; set; }
        public float[] AcquisitionB { get; set; }
        /// <summary>
        /// Weighted sum of A and B. With the windowed constructor it covers only the window, so its
        /// indices do not line up with AcquisitionA and AcquisitionB, which keep the full arrays.
        /// </summary>
        public float[] AcquisitionPolSum { get; set; }
        /// <summary>
        /// acquisition from APD1 or high precision R1U after convolution operation
        /// </summary>
        public float[] AcquisitionConvolutedA { get; set; }
        /// <summary>
        /// acquisition from APD2 or high precision R1L after convolution operation
        /// </summary>
        public float[] AcquisitionConvolutedB { get; set; }

        public float[] AcquisitionConvolutedPolSum { get; set; }

        /// <summary>
        /// pulse recipe information
        /// </summary>
        public PulseRecipeObject PulseRecipe { get; set; }
        /// <summary>
        /// time resolution of the acquisition
        /// </summary>
        public double TimeResolution { get; set; }
        public float AveragePowerInMultipulseA { get; set; }
        public float AveragePowerInMultipulseB { get; set; }
        public double EndOfFiberTimeA { get; set; }
        public double EndOfFiberTimeB { get; set; }
        public double EndOfFiberTimePolSum { get; set; }
        /// <summary>
        /// These start as the raw maxima, floored at 0, so an all-negative trace gives 0. The
        /// three-convolution path overwrites them with the convolved maxima.
        /// </summary>
        public double MaxAmplitudeA { get; set; }
        public double MaxAmplitudeB { get; set; }
        public double MaxAmplitudePolSum { get; set; }
        public double TimeToOutputCorrection { get; set; }
        public double EndOfFiberTimePolSumCorrected { get; set; }
        public double FiberLengthA { get; set; }
        public double FiberLengthB { get; set; }
        public double FiberLengthPolSum { get; set; }
        public double FiberLengthPolSumCorrected { get; set; }
        public double dEP { get; set; }
        public double FirstPeakCenterTimeA { get; set; }
        public double FirstPeakCenterTimeB { get; set; }
        public double FirstPeakCenterTimePolSum { get; set; }
        /// <summary>
        /// Absolute time of the first sum sample; each peak time is this value plus the fractional
        /// index times TimeResolution.
        /// </summary>
        public double dEPOfInputData { get; set; }
        public double SNR { get; set; }
        public bool SNRIsGood { get; set; }


        /// <summary>
        /// B must be at least as long as A, since both are read over A's length; the sum takes A's
        /// length.
        /// </summary>
        public FiberEndIntermediateData(float[] acquisitionA, float[] acquisitionB, PulseRecipeObject pulseRecipe, double timeResolution,
            double inputdEP, float tXFactor)
        {
            AcquisitionA = acquisitionA;
            AcquisitionB = acquisitionB;
            PulseRecipe = pulseRecipe;
            TimeResolution = timeResolution;
            dEPOfInputData = inputdEP;
            AcquisitionPolSum = new float[acquisitionA.Length];
            MaxAmplitudeA = 0;
            MaxAmplitudeB = 0;
            for (int i = 0; i < acquisitionA.Length; i++)
            {
                MaxAmplitudeA = Math.Max(acquisitionA[i], MaxAmplitudeA);
                MaxAmplitudeB = Math.Max(acquisitionB[i], MaxAmplitudeB);
                AcquisitionPolSum[i] = tXFactor * (acquisitionA[i]) + acquisitionB[i];
            }
        }

        /// <summary>
        /// Same as the full-trace constructor, but only over [analysisStart, analysisEnd),
        /// converted to samples with rounding. The input delay moves by the rounded start so that peak
        /// times stay absolute.
        /// </summary>
        public FiberEndIntermediateData(float[] acquisitionA, float[] acquisitionB, PulseRecipeObject pulseRecipe, double timeResolution,
            double inputdEP, double analysisStart, double analysisEnd, float tXFactor)
        {
            AcquisitionA = acquisitionA;
            AcquisitionB = acquisitionB;
            PulseRecipe = pulseRecipe;
            TimeResolution = timeResolution;
            // Times become sample indices by adding 0.5 and truncating: 1.0013 µs at 2.5 ns is
            // 400.52, giving 401, so the delay moves by 401 samples. An end before the start gives
            // a negative length, and the array allocation throws.
            int start = (int)((analysisStart / timeResolution) + 0.5);
            int end = (int)((analysisEnd / timeResolution) + 0.5);
            dEPOfInputData = inputdEP + start * timeResolution;
            AcquisitionPolSum = new float[end - start];
            MaxAmplitudeA = 0;
            MaxAmplitudeB = 0;
            for (int i = 0; i < AcquisitionPolSum.Length; i++)
            {
                // Reads A and B at start + i, so the whole window must lie inside both arrays.
                MaxAmplitudeA = Math.Max(acquisitionA[start + i], MaxAmplitudeA);
                MaxAmplitudeB = Math.Max(acquisitionB[start + i], MaxAmplitudeB);
                AcquisitionPolSum[i] = tXFactor * (acquisitionA[start + i]) + acquisitionB[start + i];
            }
        }
    }
}
