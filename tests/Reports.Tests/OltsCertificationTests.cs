using Ralsanex.CertificationOlts;
using Ralsanex.CertificationOlts.Analysis;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 143: the certification analysis of a power meter reading rates its loss against the basic power meter budget.
    /// </summary>
    public class OltsCertificationTests
    {
        private static ThresholdResult Analyse(double powerWatt)
        {
            var measure = new Ralsanex.CertificationOlts.PMMeasureData { Wavelength = 1310e-9, MeasurementUnit = Unit.dBm };
            measure.ReferencePower = new PMMeasureValue { Value = 1e-3, CorrectedValue = 1e-3 };
            measure.Power = new PMMeasureValue { Value = powerWatt, CorrectedValue = powerWatt };
            var threshold = new BasicPMThreshold { Wavelength = 1310e-9, MaximumLoss = new ThresholdValue { Applicable = true, Fail = 2.0 } };
            var thresholds = new AppliedThresholds { ThresholdSelection = ThresholdSelection.BasicPowerMeter };
            thresholds.BasicPMThresholds.Add(threshold);
            return new ResultProcessing { DetectorType = DetectorType.Ge, Measure = measure, Thresholds = thresholds }.ApplyThreshold();
        }

        [Fact]
        public void ALossWithinTheBudgetPassesAndALargerOneFails()
        {
            ThresholdResult pass = Analyse(0.8e-3);
            Assert.Equal(2.0, pass.LossBudget);
            Assert.Equal(MeasureState.Pass, pass.MeasureState);

            Assert.Equal(MeasureState.Fail, Analyse(0.5e-3).MeasureState);
        }
    }
}
