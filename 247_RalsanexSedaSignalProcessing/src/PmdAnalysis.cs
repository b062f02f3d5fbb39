namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Static Class to compute polarization mode dispersion
    /// </summary>
    internal static class PmdAnalysis
    {
        /// <summary>
        /// Execute the complete polarization mode dispersion analysis
        /// </summary>
        /// <param name="acquisition">Traces to be analysed</param>
        /// <param name="pbsRelativeLoss">Loss in the second channel after the PBS</param>
        /// <param name="pulseRecipe">Excitation waveform</param>
        /// <param name="timeResolution">Trace time resolution</param>
        /// <param name="referenceWavelength">Wavelengfth to normalize the acquisitions too</param>
        /// <param name="cdData">Chromatic Dispersion data</param>
        /// <returns>PMD data</returns>
        internal static PmdScanAnalysisIntermediateData DoCompleteAnalysis(
            SopAcquisitionCollection acquisition,
            double pbsRelativeLoss,
            PulseRecipeObject pulseRecipe,
            double timeResolution,
            double referenceWavelength,
            CDAnalysisIntermediateData cdData)
        {
            // Pre-analysis fills the intermediate data in place, so it must finish before the scan
            // data is built from it.
            PmdPreAnalysisIntermediateData preAnalysis = new PmdPreAnalysisIntermediateData(acquisition, pbsRelativeLoss);

            PmdPreAnalysis.PreAnalyse(preAnalysis, pulseRecipe, timeResolution, referenceWavelength, cdData);

            // The scan result is built from the completed pre-analysis, and the scan analysis then
            // updates it in place.
            PmdScanAnalysisIntermediateData result = new PmdScanAnalysisIntermediateData(preAnalysis);

            PmdScanAnalysis.AnalyseScan(result);

            return result;
        }

        /// <summary>
        /// Execute the complete polarization mode dispersion analysis
        /// </summary>
        /// <param name="acquisition">Traces to be analysed</param>
        /// <param name="pbsRelativeLoss">Loss in the second channel after the PBS</param>
        /// <param name="pulseRecipe">Excitation waveform</param>
        /// <param name="timeResolution">Trace time resolution</param>
        /// <param name="referenceWavelength">Wavelength to normalize the acquisitions too</param>
        /// <param name="cdData">Chromatic Dispersion data</param>
        /// <returns>PMD data</returns>
        internal static PmdScanAnalysisIntermediateData DoCompleteAnalysisResampled(
            SopAcquisitionCollection acquisition,
            double pbsRelativeLoss,
            PulseRecipeObject pulseRecipe,
            double timeResolution,
            double referenceWavelength,
            CDAnalysisIntermediateData cdData)
        {
            PmdPreAnalysisIntermediateData preAnalysis = new PmdPreAnalysisIntermediateData(acquisition, pbsRelativeLoss);

            PmdPreAnalysis.PreAnalyseResampled(preAnalysis, pulseRecipe, timeResolution, referenceWavelength, cdData);

            PmdScanAnalysisIntermediateData result = new PmdScanAnalysisIntermediateData(preAnalysis);

            PmdScanAnalysis.AnalyseScanResampled(result);

            return result;
        }

        /// <summary>
        /// Execute the complete polarization mode dispersion analysis without a chromatic dispersion correction
        /// </summary>
        /// <param name="acquisition">Traces to be analysed</param>
        /// <param name="pbsRelativeLoss">Loss in the second channel after the PBS</param>
        /// <param name="pulseRecipe">Excitation waveform</param>
        /// <param name="timeResolution">Trace time resolution</param>
        /// <returns>PMD data</returns>
        internal static PmdScanAnalysisIntermediateData DoCompleteAnalysisResampledNoCd(
            SopAcquisitionCollection acquisition,
            double pbsRelativeLoss,
            PulseRecipeObject pulseRecipe,
            double timeResolution)
        {
            // No chromatic dispersion data or reference wavelength is used, so traces are not
            // normalised to a reference wavelength.
            PmdPreAnalysisIntermediateData preAnalysis = new PmdPreAnalysisIntermediateData(acquisition, pbsRelativeLoss);

            PmdPreAnalysis.PreAnalyseResampledNoCd(preAnalysis, pulseRecipe, timeResolution);

            PmdScanAnalysisIntermediateData result = new PmdScanAnalysisIntermediateData(preAnalysis);

            PmdScanAnalysis.AnalyseScanResampled(result);

            return result;
        }
    }
}
