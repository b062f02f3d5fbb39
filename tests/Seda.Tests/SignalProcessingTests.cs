using System;
using Ralsanex.Seda;
using Ralsanex.Seda.SignalProcessing;
using Xunit;

namespace Seda.Tests
{
    /// <summary>
    /// Rules of the CD signal processing (247) on synthetic group delays of a fiber whose delay follows
    /// a three term Sellmeier law, tau = A + B l^2 + C l^-2, so that D = 2Bl - 2C/l^3, lambda0 = (C/B)^1/4
    /// and the slope at lambda0 is 8B (SI units: s, m).
    /// </summary>
    public class SignalProcessingTests
    {
        private const double Ior = 1.468;
        private const double Length = 25000.0;
        private const double Reference = 1550e-9;

        /// <summary>Sellmeier coefficients {A, B, C} of a fiber with zero dispersion at lambda0 and slope s0 (s/m^2) there.</summary>
        private static double[] Sellmeier(double lambda0, double s0)
        {
            double b = s0 / 8.0, c = b * Math.Pow(lambda0, 4);
            double a = Length * Ior / 299792458.0 - b * Reference * Reference - c / (Reference * Reference);
            return new[] { a, b, c };
        }

        private static double Delay(double[] k, double l) => k[0] + k[1] * l * l + k[2] / (l * l);

        private static double Dispersion(double[] k, double l) => 2 * k[1] * l - 2 * k[2] / (l * l * l);

        private static CDAcquisitionDataCollection Sweep(double[] k, int points, double scatter = 0)
        {
            var sweep = new CDAcquisitionDataCollection();
            for (int i = 0; i < points; i++)
            {
                double l = 1265e-9 + i * 10e-9;
                sweep.Add(new CDAcquisitionData { Wavelength = l, SamplesStartTime = Delay(k, l) + (i % 2 == 0 ? scatter : -scatter), RmsNoise = 0.01, SNRIsGood = true });
            }
            return sweep;
        }

        private static void Close(double expected, double actual) => Assert.InRange(actual, expected - Math.Abs(expected) * 1e-6, expected + Math.Abs(expected) * 1e-6);

        private static CDAnalysisIntermediateData Analyse(CDAcquisitionDataCollection sweep, bool oBand)
        {
            var setup = new CDAnalysisSetup(Ior, false, false, Reference, oBand, CDEquationFit.None);
            return CDAnalysis.DoCompleteAnalysis(sweep, (CDAcquisitionDataCollection)sweep.Clone(), setup);
        }

        [Fact]
        public void SweepOfStandardFiberGivesDispersionZeroWavelengthSlopeAndLength()
        {
            // 0.092 ps/(nm^2 km) over 25 km.
            double[] k = Sellmeier(1310e-9, 0.092e-12 / 1e-18 * 25);

            CDAnalysisIntermediateData result = Analyse(Sweep(k, 38), true);

            Assert.Equal(CDEquationFit.ThreeTermSellmeier, result.CDFit.Type);
            Close(Dispersion(k, Reference), result.Dispersion);
            Assert.InRange(result.Dispersion / Length * 1e6, 17.4, 17.5); // ps/(nm km)
            Close(1310e-9, result.LambdaZero);
            Close(8 * k[1], result.DispersionSlopeAtLambdaZero);
            Close(Length, result.FiberLength);
        }

        [Fact]
        public void AutomaticFitOutsideOBandRefitsDispersionShiftedFiberWithFiveTerms()
        {
            double[] k = Sellmeier(1550e-9, 0.07e-12 / 1e-18 * 25);

            CDAnalysisIntermediateData result = Analyse(Sweep(k, 38), false);

            Assert.Equal(CDEquationFit.FiveTermSellmeier, result.CDFit.Type);
            Assert.Equal(5, result.CDFit.Coefficients.Length);
            Close(1550e-9, result.LambdaZero);
            Assert.Equal(0.0, result.Dispersion, 4);
        }

        [Fact]
        public void SweepTooShortOrTooScatteredIsRejected()
        {
            double[] k = Sellmeier(1310e-9, 2.3e6);

            Assert.Throws<NotEnoughPointsForModelFitException>(() => Analyse(Sweep(k, 2), true));
            // Delays scattered by +-50 us leave a fit error far above the 5 us allowed.
            Assert.Throws<CDMeasureStandardDeviationTooLargeException>(() => Analyse(Sweep(k, 38, 50e-6), true));
        }

        [Fact]
        public void CenterOfASymmetricPeakIsItsMiddleSample()
        {
            // The CD measure times each end reflection by this centre; both sides cross the 3 dB level alike.
            Assert.Equal(4.0, SPTools.FindPeakCenterIndex(new float[] { 0, 0, 0.2f, 0.6f, 1, 0.6f, 0.2f, 0, 0 }, 3), 9);
        }

        [Fact]
        public void GraphOfStoredSellmeierFitFollowsTheModelAndRejectsOtherCoefficientCounts()
        {
            double[] k = Sellmeier(1310e-9, 2.3e6);

            // A stored three term fit lists its coefficients as {C, A, B}.
            CDGraphTools.RecomputeFitSellmeier(new[] { k[2], k[0], k[1] }, 1260e-9, 1640e-9, 1e-9, out double[] wavelengths, out double[] delays,
                out double[] dispersions, out double referenceDelay, out double minDispersion, out double maxDispersion);

            Assert.Equal(381, wavelengths.Length);
            Close(Delay(k, 1600e-9), delays[340]);
            Assert.Equal(0.0, dispersions[50], 9);
            Close(Length * Ior / 299792458.0, referenceDelay);
            Close(Dispersion(k, 1260e-9), minDispersion);
            Close(Dispersion(k, 1640e-9), maxDispersion);
            Assert.Throws<ArgumentOutOfRangeException>(() => CDGraphTools.RecomputeFitSellmeier(new double[4], 1260e-9, 1640e-9, 1e-9,
                out wavelengths, out delays, out dispersions, out referenceDelay, out minDispersion, out maxDispersion));
        }
    }
}
