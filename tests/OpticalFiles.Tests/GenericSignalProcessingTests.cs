using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Pmd;
using Ralsanex.Pmd.PmdB;
using Xunit;

namespace OpticalFiles.Tests
{
    /// <summary>191's CD and PMD signal processing, over 219's CD analysis and the PMD-B results library.</summary>
    public class GenericSignalProcessingTests
    {
        // A 25 km fibre whose delays follow a three-term Sellmeier law with zero dispersion at 1310 nm.
        private const double B = 0.092e-12 / 1e-18 * 25 / 8;
        private static readonly double C = B * Math.Pow(1310e-9, 4);

        private static double TrueDispersion(double wavelength)
        {
            return 2 * B * wavelength - 2 * C / Math.Pow(wavelength, 3);
        }

        private static SingleEndedCD NewSingleEndedCD(int points)
        {
            var cd = new SingleEndedCD();
            cd.FiberLength.Value = 25000;
            for (int i = 0; i < points; i++)
            {
                double wavelength = 1500e-9 + i * 5e-9;
                var data = new RgdData { Wavelength = wavelength };
                data.RelativeGroupDelay.Value = B * wavelength * wavelength + C / (wavelength * wavelength);
                cd.RgdDatas.Add(data);
            }
            return cd;
        }

        private static PmdB NewPmdB(double pmd, FiberCouplingType coupling)
        {
            var pmdB = new PmdB { FiberCouplingType = coupling, UnitA = new UnitInformationPmdB(), Thresholds = new PmdBThresholds() };
            pmdB.Pmd.Value = pmd;
            pmdB.FiberLength.Value = 4000;
            ((IPmdGraphic)pmdB).Points = new double[3];
            return pmdB;
        }

        [Fact]
        public void SingleEndedCDIsRefittedAndItsDispersionReadOnAGrid()
        {
            var cd = NewSingleEndedCD(21);

            CDSignalProcessing.ChangeCDFitEquation(cd, CDEquationFit.Cubic);
            CDSignalProcessing.ComputeMaximum(cd, 1530e-9, 1565e-9);

            Assert.Equal(CDEquationFit.Cubic, cd.Fit.Type);
            Assert.Equal(TrueDispersion(1550e-9), cd.Dispersion.Value, 3);
            Assert.Equal(TrueDispersion(1550e-9) / 25000, cd.Coefficient.Value, 7);
            Assert.Equal(TrueDispersion(1565e-9), cd.MaximumDispersion.Value, 3);
            Assert.InRange(Assert.Single(CDSignalProcessing.GetListOfLambdaZero(cd)).LamdbaZero, 1290e-9, 1330e-9);
            Assert.Equal(cd.RgdDatas[4].RelativeGroupDelay.Value, cd.RgdDatas[4].FittedRelativeGroupDelay.Value, 12);
            Assert.True(new CDSignalProcessing().IsFiberLengthValidForComputingCoefficient(cd));

            // The grid is read from an analysis of a copy: the measure keeps its own values.
            cd.Dispersion.Value = 1;
            var grid = CDSignalProcessing.GetRgdDatas(cd, 1530e-9, 1535e-9, CDDisplayWavelength.nm);
            Assert.Equal(6, grid.Count);
            Assert.Equal(1533e-9, grid[3].Wavelength, 15);
            Assert.Equal(TrueDispersion(1533e-9), grid[3].Dispersion.Value, 3);
            Assert.Equal(1, cd.Dispersion.Value);

            // The ITU grid: the channels 100 GHz apart in the range, in ascending wavelength.
            var itu = CDSignalProcessing.GetRgdDatas(cd, 1530e-9, 1535e-9, CDDisplayWavelength.ITU100);
            Assert.Equal(6, itu.Count);
            Assert.Equal(299792458 / 195.9e12, itu[0].Wavelength, 15);
            Assert.Equal(299792458 / 195.4e12, itu[5].Wavelength, 15);
            Assert.Equal(TrueDispersion(itu[5].Wavelength), itu[5].Dispersion.Value, 3);
        }

        [Fact]
        public void CDAnalysisRefusalsLeaveTheMeasureAsItWas()
        {
            var cd = NewSingleEndedCD(3);
            cd.Fit.Type = CDEquationFit.Quadratic;

            // The single-ended measure takes no Sellmeier fit; the 5800 acquisition's fits are not its own.
            Assert.Throws<NotSupportedException>(() => CDSignalProcessing.ChangeCDFitEquation(cd, CDEquationFit.ThreeTermSellmeier));
            Assert.Throws<NotSupportedException>(() => CDSignalProcessing.ChangeCDFitEquation(cd, CDEquationFit.Spline3Px));
            Assert.Equal(CDEquationFit.Quadratic, cd.Fit.Type);
            Assert.Throws<SignalProcessingException>(() => CDSignalProcessing.ChangeFiberLength(cd, 1000));

            // Three points do not fit a cubic: the maximum is reported as NaN instead of an error.
            cd.Fit.Type = CDEquationFit.Cubic;
            CDSignalProcessing.ComputeMaximum(cd, 1500e-9, 1510e-9);
            Assert.True(double.IsNaN(cd.MaximumDispersion.Value));

            cd.FiberLength.Value = 0;
            cd.Fit.Type = CDEquationFit.Quadratic;
            Assert.False(new CDSignalProcessing().IsFiberLengthValidForComputingCoefficient(cd));
        }

        [Fact]
        public void PmdBCoefficientFollowsANewFiberLengthThroughTheResultsLibrary()
        {
            var chip = NewPmdB(2.0, FiberCouplingType.Telecom);
            var fiber = NewPmdB(2.0, FiberCouplingType.PolarizationMaintaining);

            PmdSignalProcessing.ChangeFiberLength(chip, 16000);
            PmdSignalProcessing.ChangeFiberLength(fiber, 16000);

            // Per root meter for a fiber to chip (random) coupling, per meter otherwise, as 190 reads a PMD-B file.
            Assert.Equal(16000, chip.FiberLength.Value);
            Assert.Equal(2.0 / Math.Sqrt(16000), chip.Coefficient.Value, 9);
            Assert.Equal(2.0 / 16000, fiber.Coefficient.Value, 12);
            Assert.Throws<SignalProcessingException>(() => PmdSignalProcessing.ChangeFiberLength(new SingleEndedPmd(), 16000));
        }

        [Fact]
        public void PmdStatisticsCountOnlyPmdBMeasuresUsedForStatistics()
        {
            var ignored = NewPmdB(100, FiberCouplingType.Telecom);
            ignored.UseForStatistics = false;
            var singleEnded = new SingleEndedPmd();
            singleEnded.Pmd.Value = 50;
            var chip = new PmdMeasureCollection { NewPmdB(1, FiberCouplingType.Telecom), ignored, NewPmdB(2, FiberCouplingType.Telecom), singleEnded, NewPmdB(3, FiberCouplingType.Telecom) };

            var statistics = PmdSignalProcessing.ComputeStatistics(chip);

            Assert.Equal(2, statistics.pmd.mean, 12);
            Assert.Equal(1, statistics.pmd.minimum);
            Assert.Equal(3, statistics.pmd.maximum);
            Assert.Equal(1, statistics.pmd.standardDeviation, 12); // divided by n - 1
            Assert.Equal(2 / Math.Sqrt(4000), statistics.coefficient.mean, 12);

            var fiber = PmdSignalProcessing.ComputeStatistics(new PmdMeasureCollection { NewPmdB(2, FiberCouplingType.PolarizationMaintaining) });
            Assert.Equal(0, fiber.pmd.standardDeviation);
            Assert.Equal(2.0 / 4000, fiber.coefficient.mean, 12);
            Assert.True(double.IsNaN(PmdSignalProcessing.ComputeStatistics(new PmdMeasureCollection { ignored }).pmd.mean));
        }
    }
}
