/*
 * Converts MeanSquaresDifference into a PMD value in two steps that must run in this order.
 * ComputePmd writes PmdValue and PmdValue2ndOrder. ComputeLinewidthPostCorrection then reads
 * PmdValue and multiplies it by a correction factor based on the laser linewidth over the usable
 * frequency band.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
{
    internal static class PmdValueCalculation
    {
        internal static void DoPmdCalculation(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            ComputePmd(pmdScanAnalysisIntermediateData);
            ComputeLinewidthPostCorrection(pmdScanAnalysisIntermediateData);
        }

        private static void ComputePmd(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            double DELTA_T0 = Math.Sqrt(8.0 / 45.0);
            double DELTA_T_RATIO_MAX = 0.95;
            double DELTA_T_CORRECTED_MAX = DELTA_T_RATIO_MAX * DELTA_T0;

            // Takes the signed square root of a quarter of MeanSquaresDifference.
            double meanSquaresDifferenceCorrected = DspTools.SignedSquareRoot(pmdScanAnalysisIntermediateData.MeanSquaresDifference / 4);

            double deltaTRatio;
            // The value is clamped to 0.95·√(8/45) ≈ 0.4006, so |deltaTRatio| stays at or below
            // 0.95. That keeps 1 − ratio² at 0.0975 or more, and the logarithm below stays finite
            // at about 2.33 or less.
            if (Math.Abs(meanSquaresDifferenceCorrected) > DELTA_T_CORRECTED_MAX)
            {
                meanSquaresDifferenceCorrected = DspTools.Sign(meanSquaresDifferenceCorrected) * DELTA_T_CORRECTED_MAX;
            }

            deltaTRatio = meanSquaresDifferenceCorrected / DELTA_T0;
            // For a ratio of 0.5 the log argument is 0.75, so the root is taken of −ln 0.75 ≈
            // 0.288. The sign of the clamped value is reapplied.
            double deltaTNonNormalizedRatio =
                DspTools.Sign(meanSquaresDifferenceCorrected) * DELTA_T0 * DspTools.SignedSquareRoot(-Math.Log(1.0 - deltaTRatio * deltaTRatio));

            double SCRAMBLER_FACTOR = Math.Sqrt(15.0 / 4.0);

            // √(3/8)·√(15/4) = √(45/32) ≈ 1.186, so DGD ≈ 0.3775 times the value above.
            double DGD = Math.Sqrt(3.0 / 8.0) * SCRAMBLER_FACTOR * deltaTNonNormalizedRatio / Math.PI;

            // A zero frequency delta sets both outputs to NaN. PmdValue then stays NaN through the
            // linewidth correction.
            if (Math.Abs(pmdScanAnalysisIntermediateData.FrequencyDelta) > double.Epsilon)
            {
                pmdScanAnalysisIntermediateData.PmdValue = DGD / pmdScanAnalysisIntermediateData.FrequencyDelta;

                double averageFrequency = (pmdScanAnalysisIntermediateData.MinUsableFrequency + pmdScanAnalysisIntermediateData.MaxUsableFrequency) / 2.0;

                // The second-order value uses the midpoint of the usable band and the square of
                // PmdValue, divided by √3 times the speed of light.
                pmdScanAnalysisIntermediateData.PmdValue2ndOrder = 2.0 * Math.PI * averageFrequency * averageFrequency *
                    pmdScanAnalysisIntermediateData.PmdValue * pmdScanAnalysisIntermediateData.PmdValue /
                    (Math.Sqrt(3.0) * MathTools.SpeedOfLightNumericalValueInInternationalUnits);
            }
            else
            {
                pmdScanAnalysisIntermediateData.PmdValue = Double.NaN;
                pmdScanAnalysisIntermediateData.PmdValue2ndOrder = Double.NaN;
            }
        }

        private static void ComputeLinewidthPostCorrection(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            LinewidthCorrectionFactor linewidthCorrectionFactor = new LinewidthCorrectionFactor();

            LaserLinewidthTable laserLinewidthTable = new LaserLinewidthTable();
            double laserLinewidth = laserLinewidthTable.GetLinewidth(
                    pmdScanAnalysisIntermediateData.MinUsableFrequency,
                    pmdScanAnalysisIntermediateData.MaxUsableFrequency);

            // The linewidth is normalized as 2π·PMD·linewidth, and the factor is looked up for
            // that value. A NaN PmdValue gives a NaN product.
            double normalizedLinewidth = pmdScanAnalysisIntermediateData.PmdValue * laserLinewidth * 2.0 * Math.PI;
            double linewidthCorrection = linewidthCorrectionFactor.GetValue(normalizedLinewidth);

            pmdScanAnalysisIntermediateData.PmdValue *= linewidthCorrection;
        }
    }
}
