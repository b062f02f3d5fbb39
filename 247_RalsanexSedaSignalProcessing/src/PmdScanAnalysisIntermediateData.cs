/*
 * Holds the working state of one PMD scan analysis. The constructor takes the acquisitions,
 * resampled acquisitions, frequency step, PBS relative gain and transmittance spread from a
 * pre-analysis object, and sizes the per-SOP SNR and rejection arrays to the acquisition count.
 * The other values start at their defaults and are filled in later. PmdValueCalculation reads
 * MeanSquaresDifference, FrequencyDelta and the usable frequency bounds from here, and writes
 * PmdValue and PmdValue2ndOrder back.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
{
    internal class PmdScanAnalysisIntermediateData
    {
        internal PmdScanAnalysisIntermediateData(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData)
        {
            this.ScanAcquisitions = pmdPreAnalysisIntermediateData.ScanAcquisitions;
            // These three arrays have one slot per entry of ScanAcquisitions, indexed by SOP
            // position. They start as all zeros or all false.
            this.SnrTPerSop = new double[ScanAcquisitions.Count];
            this.SnrSsaPerSop = new double[ScanAcquisitions.Count];
            this.SopRejected = new bool[ScanAcquisitions.Count];
            this.ScanFrequencyStep = pmdPreAnalysisIntermediateData.ScanFrequencyStep;
            this.ResampledScanAcquisitions = pmdPreAnalysisIntermediateData.ResampledScanAcquisitions;
            this.PbsRelativeGain = pmdPreAnalysisIntermediateData.PbsRelativeGain;
            this.TransmittanceStdDev = pmdPreAnalysisIntermediateData.TransmittanceStdDev;
        }

        internal SopAcquisitionCollection ScanAcquisitions { get; set; }
        internal SopAcquisitionCollection ResampledScanAcquisitions { get; set; }
        internal double[] SnrTPerSop { get; set; }
        internal double[] SnrSsaPerSop { get; set; }
        internal bool[] SopRejected { get; set; }
        internal double PbsRelativeGain { get; set; }
        internal double TransmittanceStdDev { get; set; }
        internal double ScanFrequencyStep { get; set; }
        internal double MeanSquaresDifference { get; set; }
        public double FrequencyDelta { get; set; }
        internal double NoiseVariance { get; set; }
        public double EffectiveSnr { get; set; }
        internal double MinUsableFrequency { get; set; }
        internal double MaxUsableFrequency { get; set; }
        /// <summary>
        /// ComputePmd declares its own local copies of these three constants, so editing the values
        /// here does not change the PMD it computes.
        /// </summary>
        internal double SCRAMBLER_FACTOR
        {
            get
            {
                return Math.Sqrt(15.0 / 4.0);
            }
        }
        internal double DELTA_T0
        {
            get
            {
                return Math.Sqrt(8.0 / 45.0);
            }
        }
        internal double DELTA_T_RATIO_MAX
        {
            get
            {
                return 0.95;
            }
        }
        internal double PmdValue { get; set; }
        internal double PmdValue2ndOrder { get; set; }
    }
}
