/*
 * Copies CD and PMD analysis results from their intermediate objects into the SingleEndedCD and
 * SingleEndedPmd result containers, overwriting what those containers held. The CD update rebuilds
 * the result list and the per-wavelength group delay points, keeping only points flagged with good
 * SNR. The PMD update derives length-normalized coefficients from the fiber length that the CD
 * analysis supplies.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Units;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Class containing methods to generate CD and PMD analysis (public) data. It can replace such data in existant objects to
    /// to apply other CD or PMD analysis afterwards.
    /// </summary>
    /// <remarks>
    /// It is also meant to construct CD and PMD analysis results into containes:
    ///     - <see cref="SedaData"/>
    ///     - <see cref="SedaMeasurementData"/>
    ///     - <see cref="SedaPmdScanResult"/>
    /// </remarks>
    internal static class CdPmdResultGeneration
    {
        internal static void UpdateSingleEndedPmdData(SingleEndedPmd singleEndedPmdData, PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData, double pbsRelativeGain, double dEP, double fiberLength)
        {
            singleEndedPmdData.ScanAcquisitions = pmdScanAnalysisIntermediateData.ScanAcquisitions;
            singleEndedPmdData.Pmd = pmdScanAnalysisIntermediateData.PmdValue;
            singleEndedPmdData.PmdSecondOrder = pmdScanAnalysisIntermediateData.PmdValue2ndOrder;
            singleEndedPmdData.FiberLength = fiberLength;
            // Coefficients are PMD divided by the square root of the fiber length, e.g. 0.5 /
            // sqrt(25) = 0.1. With a zero or negative length they are not written and keep
            // whatever value they had.
            if (fiberLength > 0)
            {
                singleEndedPmdData.Coefficient = pmdScanAnalysisIntermediateData.PmdValue / Math.Sqrt(fiberLength);
                singleEndedPmdData.SecondOrderCoefficient = singleEndedPmdData.PmdSecondOrder.Value / Math.Sqrt(fiberLength);
            }

            singleEndedPmdData.FrequencyStart = pmdScanAnalysisIntermediateData.MinUsableFrequency;
            singleEndedPmdData.FrequencyStop = pmdScanAnalysisIntermediateData.MaxUsableFrequency;

            singleEndedPmdData.PbsRelativeGain = pbsRelativeGain;
            // The base clock period is a fixed value, not taken from the analysis.
            singleEndedPmdData.BaseClockPeriod = 2.5e-8;
            singleEndedPmdData.PulseSamplingDelay = dEP;
            // The SOP count is the number of scan acquisitions the PMD analysis used.
            singleEndedPmdData.NumberOfSopPerTest = pmdScanAnalysisIntermediateData.ScanAcquisitions.Count;
        }

        internal static void UpdateSingleEndedCdData(SingleEndedCD singleEndedCD, CDAnalysisIntermediateData cdAnalysisIntermediateData, int numberOfPhases, double dEP, bool replaceCDAcquisitionDatas = true)
        {
            // When false, as in CDAnalysis.ReAnalyseCD, the container keeps its existing
            // acquisition collections and only the derived results below are replaced.
            if (replaceCDAcquisitionDatas)
            {
                singleEndedCD.CDAcquisitionDatas = cdAnalysisIntermediateData.CDAcquisitions;
                singleEndedCD.CDAcquisitionDatasConvoluted = cdAnalysisIntermediateData.CDAcquisitionsConvoluted;
            }

            singleEndedCD.BaseClockPeriod = 2.5e-8;
            singleEndedCD.NumberOfPhases = numberOfPhases;
            singleEndedCD.PulseSamplingDelay = dEP;

            singleEndedCD.MaximumDispersion = cdAnalysisIntermediateData.MaximumDispersion;
            singleEndedCD.MaximumDispersionValue = cdAnalysisIntermediateData.MaximumDispersionValue;
            singleEndedCD.MinimumDispersionValue = cdAnalysisIntermediateData.MinimumDispersionValue;
            // The analysis and acquisition ranges are both set to the extremes of the same
            // Wavelengths array, and Min and Max throw InvalidOperationException if that array is
            // empty.
            singleEndedCD.AnalysisRangeFirstWavelength = cdAnalysisIntermediateData.Wavelengths.Min();
            singleEndedCD.AnalysisRangeLastWavelength = cdAnalysisIntermediateData.Wavelengths.Max();
            singleEndedCD.AcquisitionRangeFirstWavelength = cdAnalysisIntermediateData.Wavelengths.Min();
            singleEndedCD.AcquisitionRangeLastWavelength = cdAnalysisIntermediateData.Wavelengths.Max();

            // The list is cleared and refilled with exactly two entries: the reference wavelength
            // result first and the secondary wavelength result second.
            singleEndedCD.CDResults.Clear();
            CDResult cdResultFirst = new CDResult
            {
                Wavelength = cdAnalysisIntermediateData.CDAnalysisSetup.ReferenceWavelength,
                Dispersion = cdAnalysisIntermediateData.Dispersion,
                DispersionSlope = cdAnalysisIntermediateData.DispersionSlope,
                Coefficient = cdAnalysisIntermediateData.Coefficient
            };
            singleEndedCD.CDResults.Add(cdResultFirst);

            CDResult cdResultSecond = new CDResult
            {
                Wavelength = cdAnalysisIntermediateData.CDAnalysisSetup.SecondaryWavelength,
                Dispersion = cdAnalysisIntermediateData.DispersionSecondaryWL,
                DispersionSlope = cdAnalysisIntermediateData.DispersionSlopeSecondaryWL,
                Coefficient = cdAnalysisIntermediateData.CoefficientSecondaryWL
            };
            singleEndedCD.CDResults.Add(cdResultSecond);

            singleEndedCD.LambdaZero = cdAnalysisIntermediateData.LambdaZero;
            singleEndedCD.DispersionSlopeAtLambdaZero = cdAnalysisIntermediateData.DispersionSlopeAtLambdaZero;

            singleEndedCD.Fit = cdAnalysisIntermediateData.CDFit;

            singleEndedCD.FiberLength = cdAnalysisIntermediateData.FiberLength;

            // A new collection replaces the old one, so points from an earlier analysis never
            // remain.
            singleEndedCD.RgdDatas = new RgdDataCollection();

            // Wavelengths, SNRIsGood, SNR, GroupDelay, DispersionDatas and FittedGroupDelay are
            // read at the same index, so the other arrays must be at least as long as Wavelengths.
            // Points with bad SNR are left out, and because ReAnalyseCD rebuilds its input from
            // RgdDatas, a reanalysis never sees them again.
            for (int i = 0; i < cdAnalysisIntermediateData.Wavelengths.Length; i++)
            {
                // if SNR is acceptable, add data point
                if (cdAnalysisIntermediateData.SNRIsGood[i])
                {
                    RgdData rgdData = new RgdData();
                    rgdData.Wavelength = cdAnalysisIntermediateData.Wavelengths[i];
                    rgdData.Dispersion.Value = cdAnalysisIntermediateData.DispersionDatas[i];
                    rgdData.RelativeGroupDelay.Value = cdAnalysisIntermediateData.GroupDelay[i];
                    rgdData.FittedRelativeGroupDelay.Value = cdAnalysisIntermediateData.FittedGroupDelay[i];
                    rgdData.Snr = cdAnalysisIntermediateData.SNR[i];
                    singleEndedCD.RgdDatas.Add(rgdData);
                }
            }
        }
    }
}
