/*
 * Entry points that turn refolded multipulse sweep acquisitions into CD and PMD inputs and then
 * run the combined CD and PMD analysis. The SCL band path fills both the CD and PMD collections
 * through MultipulseRefolding, while the O band path fills only the CD ones. ProcessCDPMD analyses
 * the collected data and writes the results into the SingleEndedCD and SingleEndedPmd objects.
 */
using Ralsanex.Kernos;
using Ralsanex.Seda.TraceLib;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>  
    /// Class that provides analysis of CD+PMD Sweep data.
    /// </summary>  
    public static class CDPMDProcessing
    {
        #region SCL Band
    
        public static void ProcessSweepSCLBand(Acquisition sweepData, Acquisition sedaCDData, CDAcquisitionDataCollection cdDatas, CDAcquisitionDataCollection cdDatasCOnvoluted, SopAcquisitionCollection pmdDatas, double[] fiberEndTime, double[] snr, bool snrIsGood, bool[] snrIsGoodDatas, System.Collections.Generic.List<float[]> acquisitions, System.Collections.Generic.List<float[]> acquisitionsConvoluted) 
        {
            
            MultipulseRefolding.BuildCDData(sedaCDData, cdDatas, cdDatasCOnvoluted, snr, snrIsGood, snrIsGoodDatas , fiberEndTime, acquisitions, acquisitionsConvoluted);
            // PMD data is built from sweepData, while CD data comes from the separate sedaCDData
            // acquisition; the same snrIsGood flag is passed to both.
            MultipulseRefolding.BuilPMDData(sweepData, pmdDatas, snrIsGood, 1, 0);
        }
        #endregion

        #region O band
        public static void ProcesOBand(Acquisition oBandDData, CDAcquisitionDataCollection cdDatas, CDAcquisitionDataCollection cdDatasConvoluted, double[] fiberEndTime, double[] snr, bool snrIsGood, bool[] snrIsGoodDatas, System.Collections.Generic.List<float[]> acquisitions, System.Collections.Generic.List<float[]> acquisitionsConvoluted)
        {
            MultipulseRefolding.BuildCDData(oBandDData, cdDatas, cdDatasConvoluted, snr, snrIsGood, snrIsGoodDatas, fiberEndTime, acquisitions, acquisitionsConvoluted);
        }
        #endregion

        #region CDPMD
        public static void ProcessCDPMD(CDPmdAnalysisParameters cDPmdAnalysisParameters, CDAcquisitionDataCollection cdDatas, CDAcquisitionDataCollection cdDatasConvoluted, CDAnalysisSetup cdAnalysisSetup, SopAcquisitionCollection pmdDatas, SingleEndedCD singleEndedCD, SingleEndedPmd singleEndedPmd)
        {
            // Without an SCL pulse recipe nothing is analysed, and both result objects keep their
            // previous contents.
            if (cDPmdAnalysisParameters.SclPulseRecipe != null)
            {
                // do the CD analysis in-place
                CDAnalysisIntermediateData cdAnalysisIntermediateData = CDAnalysis.DoCompleteAnalysis(cdDatas, cdDatasConvoluted, cdAnalysisSetup);
                // CD results are written before the PMD analysis runs. The PMD analysis receives
                // the CD intermediate data and the PMD result takes its fiber length from it, so
                // the CD analysis must come first. The default arguments mean unequal fit
                // weighting and replaced acquisition collections.
                CdPmdResultGeneration.UpdateSingleEndedCdData(singleEndedCD, cdAnalysisIntermediateData, cDPmdAnalysisParameters.NumberOfPhases, cDPmdAnalysisParameters.DEP);

                PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData = PmdAnalysis.DoCompleteAnalysisResampled(pmdDatas, cDPmdAnalysisParameters.PbsRelativeGain, cDPmdAnalysisParameters.SclPulseRecipe, cDPmdAnalysisParameters.TimeResolutionSCLBandPMD, cdAnalysisSetup.ReferenceWavelength, cdAnalysisIntermediateData);

                 CdPmdResultGeneration.UpdateSingleEndedPmdData(singleEndedPmd, pmdScanAnalysisIntermediateData, cDPmdAnalysisParameters.PbsRelativeGain, cDPmdAnalysisParameters.DEP, cdAnalysisIntermediateData.FiberLength);
            }            
        }
        #endregion
    }
}
