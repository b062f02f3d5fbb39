using System;
using Ralsanex.Kernos;
using Ralsanex.Seda.TraceLib;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Static entry points for chromatic dispersion analysis of a sweep, either from fresh
    /// acquisitions or from relative group delay points already stored in a SedaData.
    /// </summary>
    public static class CDAnalysis
    {
        /// <summary>  
        /// Does complete analysis of a CD data sweep. 
        /// This is the sweep analysis for the CD part of the CDPMD sweep, thus would be useful only for this type of sweep data
        /// This will not the more advanced CD correction, but the analysis on a separate wavelength range if there are in fact more wavelength sweeps.
        /// </summary>  
        /// <returns>A <see cref="CDAnalysisIntermediateData"/> all the intermediate and complete data of a CD sweep.</returns> 
        public static CDAnalysisIntermediateData DoCompleteAnalysis(CDAcquisitionDataCollection cdAcquisitionDatas, CDAcquisitionDataCollection cdAcquisitionDatasConvoluted, CDAnalysisSetup cdAnalysisSetup, bool equalWeightForCDFit = false)
        {
            // The intermediate arrays are sized from the acquisition count, so index below never
            // runs past them as long as the collection is not changed during the loop.
            CDAnalysisIntermediateData cdAnalysisIntermediateData = new CDAnalysisIntermediateData(cdAcquisitionDatas, cdAcquisitionDatasConvoluted, cdAnalysisSetup);

            int index = 0;
            // Copies one value per acquisition into parallel arrays in collection order; index i
            // in Wavelengths, GroupDelay, SNR and SNRIsGood always refers to the same acquisition.
            foreach (CDAcquisitionData cdAcquisition in cdAnalysisIntermediateData.CDAcquisitions)
            {
                cdAnalysisIntermediateData.Wavelengths[index] = cdAcquisition.Wavelength;
                // The sample start time of each acquisition is used as its group delay point for
                // the fit.
                cdAnalysisIntermediateData.GroupDelay[index] = cdAcquisition.SamplesStartTime;
                // The SNR array takes RmsNoise, so it holds a noise figure under the SNR name.
                cdAnalysisIntermediateData.SNR[index] = cdAcquisition.RmsNoise;
                cdAnalysisIntermediateData.SNRIsGood[index] = cdAcquisition.SNRIsGood;
                index++;
            }
            // The fit fills the derived fields (dispersion, slope, lambda zero, fibre length) of
            // the same object in place; they stay at their defaults until this call.
            CDValueCalculation.DoChromaticDispersionAnalysisAuto(cdAnalysisIntermediateData, equalWeightForCDFit);

            return cdAnalysisIntermediateData;
        }

        /// <summary>
        /// Rebuilds the CD analysis from stored relative group delay points and writes the new CD
        /// results, fibre length and PMD coefficients back into sedaData.
        /// </summary>
        public static void ReAnalyseCD(SedaData sedaData, double referenceWavelength = 1.550E-6, double secondaryWavelength = 1.625E-6, bool? oBand = true, CDEquationFit fit = default(CDEquationFit))
        {
            // The index of refraction comes from the stored fibre characteristics so the fibre
            // length derived here stays consistent with the original measurement.
            CDAnalysisSetup cdAnalysisSetup = new CDAnalysisSetup(sedaData.PhysicalFiberCharacteristic.Ior, false, false, referenceWavelength, oBand, fit, secondaryWavelength);
            CDAcquisitionDataCollection cdDatas = new CDAcquisitionDataCollection();
            foreach (RgdData rgdData in sedaData.SingleEndedCD.RgdDatas)
            {
                CDAcquisitionData cdAcuqisition = new CDAcquisitionData();
                // Stored points were already filtered to good SNR when they were written, so every
                // rebuilt point is marked good.
                cdAcuqisition.SNRIsGood = true;
                cdAcuqisition.Wavelength = rgdData.Wavelength;
                cdAcuqisition.RmsNoise = rgdData.Snr;
                // Throws if a stored point has no relative group delay value.
                cdAcuqisition.SamplesStartTime = rgdData.RelativeGroupDelay.Value;
                cdDatas.Add(cdAcuqisition);
            }
            // Equal weighting is the default; only an O band run with the default fit or the three
            // term Sellmeier fit drops it.
            bool equalWeightForCDFit = true;
            // no equal weightin case of restricted bands
            if ((oBand == true) && ((fit == default(CDEquationFit)) || (fit == CDEquationFit.ThreeTermSellmeier)))
            {
                equalWeightForCDFit = false;
            }
            // conv is not used for this analysis type so supply a copy of the same data to the call witouth messin around with the fields in  the SedaData.
            CDAcquisitionDataCollection cdDatasConvoluted = (CDAcquisitionDataCollection)cdDatas.Clone();
            // The clone is passed only to satisfy the convoluted parameter, so the stored
            // collections in SedaData are not touched.
            CDAnalysisIntermediateData cdAnalysisIntermediateData = DoCompleteAnalysis(cdDatas, cdDatasConvoluted, cdAnalysisSetup, equalWeightForCDFit);
            // False keeps the existing acquisition collections in SingleEndedCD; the phase count
            // and sampling delay are taken from the stored result, which must have a
            // PulseSamplingDelay value.
            CdPmdResultGeneration.UpdateSingleEndedCdData(sedaData.SingleEndedCD, cdAnalysisIntermediateData, sedaData.SingleEndedCD.NumberOfPhases, sedaData.SingleEndedCD.PulseSamplingDelay.Value, false);
            sedaData.FiberLength = cdAnalysisIntermediateData.FiberLength;
            sedaData.SingleEndedPmd.FiberLength = cdAnalysisIntermediateData.FiberLength;
            // PMD coefficients scale by the square root of length, so they are only recomputed for
            // a positive length; otherwise the previous coefficients are kept.
            if (cdAnalysisIntermediateData.FiberLength > 0)
            {
                // Example: a PMD of 2 over a length of 100 gives a coefficient of 2 / 10 = 0.2.
                sedaData.SingleEndedPmd.Coefficient = sedaData.SingleEndedPmd.Pmd.Value / Math.Sqrt(cdAnalysisIntermediateData.FiberLength);
                sedaData.SingleEndedPmd.SecondOrderCoefficient = sedaData.SingleEndedPmd.PmdSecondOrder.Value / Math.Sqrt(cdAnalysisIntermediateData.FiberLength);
            }
        }

        /// <summary>
        /// Forwards to CDGraphTools; only 3 or 5 coefficients are accepted there.
        /// </summary>
        public static void RecomputeFitSellmeier(double[] coefficients, double startWavelength, double stopWavelength, double resolution, out double[] fittedWavelengths, out double[] fittedGroupDelay, out double[] fittedChromaticDispersion, out double referenceGroupDelay, out double minDispersion, out double maxDispersion, double referenceWavelength = 1.550E-6)
        {
            CDGraphTools.RecomputeFitSellmeier( coefficients,  startWavelength,  stopWavelength,  resolution, out  fittedWavelengths, out  fittedGroupDelay, out  fittedChromaticDispersion, out  referenceGroupDelay, out  minDispersion, out  maxDispersion, referenceWavelength);
        }
    }

    /// <summary>
    /// Holds the inputs, per wavelength arrays and fit results of one CD analysis run.
    /// </summary>
    public class CDAnalysisIntermediateData
    {

        /// <summary>
        /// Per wavelength arrays are allocated here; the fitted and dispersion arrays stay null
        /// until the analysis fills them.
        /// </summary>
        public CDAnalysisIntermediateData(CDAcquisitionDataCollection cdAcquisitionDatas, CDAcquisitionDataCollection cdAcquisitionDatasConvoluted,  CDAnalysisSetup cdAnalysisSetup)
        {
            CDAcquisitions = cdAcquisitionDatas;
            CDAnalysisSetup = cdAnalysisSetup;
            Wavelengths = new double[CDAcquisitions.Count];
            SNR = new double[CDAcquisitions.Count];
            SNRIsGood = new bool[CDAcquisitions.Count];
            GroupDelay  = new double[CDAcquisitions.Count];
            CDFit = new CDFit();
            // The fit type is taken from the setup so the fit knows which model to evaluate.
            CDFit.Type = cdAnalysisSetup.Fit;
            CDAcquisitionsConvoluted = cdAcquisitionDatasConvoluted;
        }

        public CDAcquisitionDataCollection CDAcquisitions { get; set; }

        public CDAcquisitionDataCollection CDAcquisitionsConvoluted { get; set; }

        /// <summary>
        /// Corresponds to the settings used for the Cd analysis calculation.
        /// </summary>
        public CDAnalysisSetup CDAnalysisSetup { get; set; }

        /// <summary>
        /// Containts all the Fit data and paramters.
        /// </summary>
        public CDFit CDFit { get; set; }

        /// <summary>
        /// Raw CD analysis results.
        /// Each field has one value per wavelength.
        /// </summary>        
        internal FiberCDModel FiberCDModel { get; set; }

        /// <summary>
        /// Computed fiber length
        /// </summary>
        public double FiberLength { get; set; }

        /// <summary>
        /// Wavelengths of the sweep measurement points.
        /// </summary>
        public double[] Wavelengths { get; set; }

        /// <summary>
        /// Both properties return estimated measurement noise
        /// </summary>
        public double[] SNR { get; set; }
        /// <summary>
        /// A tag, true if the SNR in these sweep measurement point is acceptable for analysis.
        /// </summary>        
        public bool[] SNRIsGood { get; set; }

        /// <summary>
        /// Both properties return relative group delay <see cref="RelativeGroupDelay"/>
        /// </summary>
        public double[] GroupDelay { get; set; }

        /// <summary>
        /// Both properties return relative group delay <see cref="RelativeGroupDelay"/>
        /// </summary>
        public double[] FittedGroupDelay { get; set; }
        
        /// <summary>
        /// <see cref="RelativeGroupDelayNormalized"/>
        /// </summary>
        public double[] GroupDelayNormalized { get; set; }

        /// <summary>
        /// <see cref="RelativeGroupDelayNormalized"/>
        /// </summary>
        public double[] FittedGroupDelayNormalized { get; set; }

        /// <summary>
        /// Both properties return chromatic dispersion delay <see cref="DispersionDatasPsPerNm"/>.
        /// </summary>
        public double[] DispersionDatas { get; set; }

        /// <summary>
        /// Both properties return chromatic dispersion delay coefficient <see cref="CoefficientDatasPsPerNm2Km"/>.
        /// </summary>
        public double[] CoefficientDatas { get; set; }

        /// <summary>
        /// Return relative group delay at reference wavelength.
        /// </summary>
        public double GroupDelayReference { get; set; }

        /// <summary>
        /// Chromatic dispersion delay at reference wavelength <see cref="ReferenceWavelength"/>, in unit of ps/nm/km
        /// </summary>
        public double Dispersion { get; set; }

        /// <summary>
        /// Chromatic dispersion coefficient at the reference wavelength.
        /// </summary>
        public double Coefficient { get; set; }

        /// <summary>
        /// Chromatic dispersion delay slope  at reference wavelength <see cref="ReferenceWavelength"/>, in unit of ps/nm^2/km
        /// </summary>
        public double DispersionSlope { get; set; }

        /// <summary>
        /// Chromatic dispersion at secondary wavelength, <see cref="SecondaryWavelength"/>, in unit of ps/nm/km
        /// </summary>
        public double DispersionSecondaryWL { get; set; }

        /// <summary>
        /// Chromatic dispersion coefficient at the secondary wavelength.
        /// </summary>
        public double CoefficientSecondaryWL { get; set; }

        /// <summary>
        /// Chromatic dispersion delay slope at secondary wavelength, <see cref="SecondaryWavelength"/>, in unit of ps/nm^2/km
        /// </summary>
        public double DispersionSlopeSecondaryWL { get; set; }

        /// <summary>
        /// Wavelength corresponding to null chromatic dispersion delay, in unit of meter
        /// Only computed when equation is <see cref="CDEquationFit.ThreeTermsSellmeier"/> or <see cref="CDEquationFit.FiveTermsSellmeier"/>.
        /// </summary>
        public double LambdaZero { get; set; }

        /// <summary>
        /// Chromatic dispersion delay slope at lambdaZero, in unit of ps/nm^2/km
        /// Only computed when equation is <see cref="CDEquationFit.ThreeTermsSellmeier"/> or <see cref="CDEquationFit.FiveTermsSellmeier"/>.
        /// </summary>
        public double DispersionSlopeAtLambdaZero { get; set; }

        /// <summary>
        /// Wavelength corresponding to maximum chromatic dispersion delay, in unit of meter
        /// </summary>
        public double MaximumDispersion { get; set; }

        /// <summary>
        /// Maximum chromatic dispersion delay over all wavelengths, in unit of ps / nm / km
        /// </summary>
        public double MaximumDispersionValue { get; set; }

        /// <summary>
        /// Minimum chromatic dispersion delay over all wavelengths, in unit of ps / nm / km
        /// </summary>
        public double MinimumDispersionValue { get; set; }
}
}
