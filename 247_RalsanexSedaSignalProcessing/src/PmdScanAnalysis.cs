using System;
using Ralsanex.Seda;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Performs a two step optimization analysis of the spectrum series
    /// passed in parameter. Then compute the pmd value.
    /// </summary>
    internal static class PmdScanAnalysis
    {
        //This is a "normal" scan

        /// <summary>
        /// Perform a series of operations to provide a processed pmd value and
        /// the global scan value.
        /// </summary>
        internal static void AnalyseScan(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            if (pmdScanAnalysisIntermediateData.ScanAcquisitions == null)
            {
                throw new ArgumentNullException();
            }
            // An empty scan leaves the data unchanged and computes no PMD.
            if (pmdScanAnalysisIntermediateData.ScanAcquisitions.Count > 0)
            {
                // The optimised frequency step must be applied before DoPmdCalculation, which uses
                // its results.
                PmdAppliedStepCalculation.AnalyseWithOptimisedFrequencyStep(pmdScanAnalysisIntermediateData);
                PmdValueCalculation.DoPmdCalculation(pmdScanAnalysisIntermediateData);
            }
        }

        internal static void AnalyseScanResampled(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            if (pmdScanAnalysisIntermediateData.ResampledScanAcquisitions == null)
            {
                throw new ArgumentNullException();
            }
            if (pmdScanAnalysisIntermediateData.ResampledScanAcquisitions.Count > 0)
            {
                // The resampled path feeds the same DoPmdCalculation.
                PmdAppliedStepCalculation.AnalyseWithOptimisedFrequencyStepResampled(pmdScanAnalysisIntermediateData);
                PmdValueCalculation.DoPmdCalculation(pmdScanAnalysisIntermediateData);
            }
        }
    }
}
