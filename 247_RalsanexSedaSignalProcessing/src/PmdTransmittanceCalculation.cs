/*
 * Turns polarizer peak powers into normalized transmittances for every non-rejected SOP, in three
 * ordered passes: equalization, a spread estimate, then normalization. ComputeTransmittance works
 * on ScanAcquisitions and ComputeTransmittanceResampled on ResampledScanAcquisitions. Both
 * overwrite TransmittanceStdDev on the pre-analysis object. The order is required: the spread
 * estimate reads the Transmittance1/2 values the equalization writes, and the normalization
 * divides by the stored spread.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
{
    internal static class PmdTransmittanceCalculation
    {
        internal static void ComputeTransmittance(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData)
        {
            SopAcquisitionCollection acquisitions = pmdPreAnalysisIntermediateData.ScanAcquisitions;

            DoPowerEqualization(acquisitions, pmdPreAnalysisIntermediateData.PbsRelativeGain);
            pmdPreAnalysisIntermediateData.TransmittanceStdDev = ComputeTransmittanceVariance(acquisitions);
            DoTransmittanceNormalization(acquisitions, pmdPreAnalysisIntermediateData.TransmittanceStdDev);
        }

        internal static void ComputeTransmittanceResampled(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData)
        {
            SopAcquisitionCollection acquisitions = pmdPreAnalysisIntermediateData.ResampledScanAcquisitions;

            DoPowerEqualization(acquisitions, pmdPreAnalysisIntermediateData.PbsRelativeGain);
            pmdPreAnalysisIntermediateData.TransmittanceStdDev = ComputeTransmittanceVariance(acquisitions);
            DoTransmittanceNormalization(acquisitions, pmdPreAnalysisIntermediateData.TransmittanceStdDev);
        }


        private static void DoPowerEqualization(SopAcquisitionCollection acquisitions, double pbsRelativeGain)
        {
            foreach (SopAcquisition sopAcquisition in acquisitions)
            {
                if (sopAcquisition.IsRejected == false)
                {
                    foreach (PmdAcquisitionData pmdAcquisitionData in sopAcquisition.PmdAcquisitionDatas)
                    {
                        // T = (g·Px − Py)/(g·Px + Py), computed for both channels. For example, g
                        // = 1, Px = 3 and Py = 1 give 0.5. With non-negative powers and g > 0 the
                        // result lies in [−1, 1]. If both terms are zero the result is NaN.
                        pmdAcquisitionData.Transmittance1 = (pbsRelativeGain * pmdAcquisitionData.Px1.PeakPower - pmdAcquisitionData.Py1.PeakPower) /
                            (pbsRelativeGain * pmdAcquisitionData.Px1.PeakPower + pmdAcquisitionData.Py1.PeakPower);

                        pmdAcquisitionData.Transmittance2 = (pbsRelativeGain * pmdAcquisitionData.Px2.PeakPower - pmdAcquisitionData.Py2.PeakPower) /
                            (pbsRelativeGain * pmdAcquisitionData.Px2.PeakPower + pmdAcquisitionData.Py2.PeakPower);
                    }
                }
            }
        }

        private static double ComputeTransmittanceVariance(SopAcquisitionCollection acquisitions)
        {
            double sumTransmittanceProducts = 0.0;
            double sumTransmittancesFrequencyStep = 0.0;
            int nbTransmittances = 0;

            foreach (SopAcquisition sopAcquisition in acquisitions)
            {
                if (sopAcquisition.IsRejected == false)
                {
                    foreach (PmdAcquisitionData pmdAcquisitionData in sopAcquisition.PmdAcquisitionDatas)
                    {
                        // A pair is skipped when either value is exactly zero. NaN compares
                        // unequal to zero, so a NaN pair is counted and carries into the sums.
                        if (pmdAcquisitionData.Transmittance1 != 0 && pmdAcquisitionData.Transmittance2 != 0)
                        {
                            sumTransmittancesFrequencyStep = sumTransmittancesFrequencyStep + pmdAcquisitionData.Transmittance1 + pmdAcquisitionData.Transmittance2;
                            sumTransmittanceProducts = sumTransmittanceProducts + pmdAcquisitionData.Transmittance1 * pmdAcquisitionData.Transmittance2;
                            nbTransmittances++;
                        }
                    }
                }
            }

            double transmittanceMean;
            double transmittanceVariance;
            if (nbTransmittances > 0)
            {
                // The mean is taken over all 2n values. The second term is the mean of the
                // products T1·T2, so the result is built from E[T1·T2] − mean². For example, pairs
                // (0.5, 0.3) and (−0.2, −0.4) give mean 0.05, product mean 0.115, and 0.115 −
                // 0.0025 = 0.1125 before the signed square root.
                transmittanceMean = sumTransmittancesFrequencyStep / (2 * nbTransmittances);
                transmittanceVariance = sumTransmittanceProducts / nbTransmittances;
            }
            else
            {
                // With no usable pair the spread becomes DspTools.SignedSquareRoot(0). This is the
                // value that reaches the normalization factor.
                transmittanceMean = 0;
                transmittanceVariance = 0;
            }

            return DspTools.SignedSquareRoot(transmittanceVariance - DspTools.SignedSquare(transmittanceMean));
        }

        private static void DoTransmittanceNormalization(SopAcquisitionCollection acquisitions, double transmittanceStdDev)
        {
            // The spread is scaled by √(16/45) ≈ 0.596. For example, a spread of 0.3 gives a
            // factor of about 0.503, so a transmittance of 0.5 becomes about 0.994.
            double transmittanceNormalizationFactor = transmittanceStdDev / Math.Sqrt(16.0 / 45.0);

            foreach (SopAcquisition sopAcquisition in acquisitions)
            {
                // Rejected SOPs are skipped, so their corrected transmittances keep whatever
                // values they already held.
                if (sopAcquisition.IsRejected == false)
                {
                    foreach (PmdAcquisitionData pmdAcquisitionData in sopAcquisition.PmdAcquisitionDatas)
                    {
                        // A zero or negligible factor would give infinities, so the code leaves
                        // the transmittances unscaled instead. That produces finite values rather
                        // than a division error.
                        if (Math.Abs(transmittanceNormalizationFactor) > double.Epsilon)
                        {
                            pmdAcquisitionData.CorrectedTransmittance1 = pmdAcquisitionData.Transmittance1 / transmittanceNormalizationFactor;
                            pmdAcquisitionData.CorrectedTransmittance2 = pmdAcquisitionData.Transmittance2 / transmittanceNormalizationFactor;
                        }
                        else
                        {
                            pmdAcquisitionData.CorrectedTransmittance1 = pmdAcquisitionData.Transmittance1;
                            pmdAcquisitionData.CorrectedTransmittance2 = pmdAcquisitionData.Transmittance2;
                        }
                    }
                }
            }
        }
    }
}
