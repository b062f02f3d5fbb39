/*
 * Carries one scan's state through pre-analysis. The constructor stores the acquisitions and the
 * PBS factor. Later steps fill in the resampled collection, the transmittance spread, the
 * frequency-difference statistics and the chosen frequency step.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    internal class PmdPreAnalysisIntermediateData
    {
        internal PmdPreAnalysisIntermediateData(SopAcquisitionCollection acquisitions, double pbsRelativeLoss)
        {
            ScanAcquisitions = acquisitions;
            // The constructor argument is stored unchanged as the gain passed on as pbsFactor.
            PbsRelativeGain = pbsRelativeLoss;
        }

        internal SopAcquisitionCollection ScanAcquisitions { get; set; }
        internal SopAcquisitionCollection ResampledScanAcquisitions { get; set; }
        internal double PbsRelativeGain { get; set; }
        /// <summary>
        /// Stays 0 until the transmittance step sets it; the frequency-step methods throw while it
        /// is 0.
        /// </summary>
        internal double TransmittanceStdDev { get; set; }
        internal double ScanFrequencyStep { get; set; }
        internal double[] MeanSquaresDifference { get; set; }
        internal double[] FrequencyDelta { get; set; }
        internal double NoiseVariance { get; set; }
    }
}
