using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// This class is used to perform a standard pre analysis of a scan.
    ///
    /// A scan means a series of acquisition giving the maximal bandwidth we
    /// are interested in, we would like to perform the analysis
    /// of a maximum of two scans at once maximum.
    ///
    ///
    /// @see : PmdClassification to follow the expected process of operations.
    /// </summary>
    internal static class PmdPreAnalysis
    {
        /// <summary>
        /// Currently high PBS relative gain is expected.
        /// </summary>
        internal static void PreAnalyse(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData,
            PulseRecipeObject pulseRecipe, double timeResolution, double referenceWavelength,
            CDAnalysisIntermediateData cdData)
        {
            if (pmdPreAnalysisIntermediateData.ScanAcquisitions == null)
            {
                throw new ArgumentNullException();
            }
            // An empty collection returns without touching the intermediate data.
            if (pmdPreAnalysisIntermediateData.ScanAcquisitions.Count > 0)
            {
                // The order matters: peak powers feed transmittance, and transmittance must give a
                // nonzero standard deviation before the frequency step can be computed.
                PmdMagnitudeAnalysis.DoMagnitudeAnalysisCDCorrected(pmdPreAnalysisIntermediateData.ScanAcquisitions,
                    pulseRecipe, timeResolution, referenceWavelength,
                    cdData, pmdPreAnalysisIntermediateData.PbsRelativeGain);
                PmdTransmittanceCalculation.ComputeTransmittance(pmdPreAnalysisIntermediateData);
                PmdFrequencyStepCalculation.DoFrequencyStepCalculation(pmdPreAnalysisIntermediateData);
            }
        }

        /// <summary>
        /// Currently high PBS relative gain is expected.
        /// </summary>
        internal static void PreAnalyseResampled(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData,
            PulseRecipeObject pulseRecipe, double timeResolution, double referenceWavelength,
            CDAnalysisIntermediateData cdData)
        {
            if (pmdPreAnalysisIntermediateData.ScanAcquisitions == null)
            {
                throw new ArgumentNullException();
            }
            // Resampling runs after magnitude analysis, so the resampled points carry peak powers
            // computed on the raw scan.
            if (pmdPreAnalysisIntermediateData.ScanAcquisitions.Count <= 0) return;
            PmdMagnitudeAnalysis.DoMagnitudeAnalysisCDCorrected(pmdPreAnalysisIntermediateData.ScanAcquisitions,
                pulseRecipe, timeResolution, referenceWavelength, cdData, pmdPreAnalysisIntermediateData.PbsRelativeGain);
            pmdPreAnalysisIntermediateData.ResampledScanAcquisitions =
                PmdSopResampler.PopulateResampledSopDatas(
                    pmdPreAnalysisIntermediateData.ScanAcquisitions);
            PmdTransmittanceCalculation.ComputeTransmittanceResampled(pmdPreAnalysisIntermediateData);
            PmdFrequencyStepCalculation.DoFrequencyStepCalculationResampled(pmdPreAnalysisIntermediateData);
        }

        /// <summary>
        /// This method has been built for M40V2.1 and assumes there is no cd removal or calibration. 
        /// Setting the CD Removal Mode to "None" along with the test mode M40 OLS should be sufficient to reach this
        /// code. See MagnitudeCDCorrected() as well.
        /// </summary>
        internal static void PreAnalyseResampledNoCd(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData,
            PulseRecipeObject pulseRecipe, double timeResolution)
        {
            // This path expects ResampledScanAcquisitions to be filled already and does magnitude
            // analysis directly on them, with no CD correction.
            if (pmdPreAnalysisIntermediateData.ResampledScanAcquisitions == null)
            {
                throw new ArgumentNullException();
            }
            if (pmdPreAnalysisIntermediateData.ResampledScanAcquisitions.Count <= 0) return;
            PmdMagnitudeAnalysis.DoMagnitudeAnalysis(pmdPreAnalysisIntermediateData.ResampledScanAcquisitions,
                pulseRecipe, timeResolution, pmdPreAnalysisIntermediateData.PbsRelativeGain);
            PmdTransmittanceCalculation.ComputeTransmittanceResampled(pmdPreAnalysisIntermediateData);
            PmdFrequencyStepCalculation.DoFrequencyStepCalculationResampled(pmdPreAnalysisIntermediateData);
        }
    }
}
