using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Xunit;
using LinkStatus = Ralsanex.FastReporter.LinkViewData.LinkViewData.Status;

namespace FastReporter.Tests
{
    /// <summary>
    /// 175: the verdict rules of the OTDR/OLM measurements: an OLM measure state and a link element status give the
    /// verdict the result tables and reports show.
    /// </summary>
    public class OtdrOlmTests
    {
        [Fact]
        public void MeasureStatesAndLinkStatusesGiveTheirVerdicts()
        {
            Assert.Equal(Verdict.Pass, OtdrOlmStatusCalculation.GetVerdictFromMeasureState(MeasureState.Pass));
            // A pass with a lost light port or with no linearity is a failure; a run with no data is unknown.
            Assert.Equal(Verdict.Fail, OtdrOlmStatusCalculation.GetVerdictFromMeasureState(MeasureState.PassWithLostLightPort));
            Assert.Equal(Verdict.Fail, OtdrOlmStatusCalculation.GetVerdictFromMeasureState(MeasureState.PassWithNoLinearity));
            Assert.Equal(Verdict.Unknown, OtdrOlmStatusCalculation.GetVerdictFromMeasureState(MeasureState.FinishedNoData));
            // A status the user set to pass stays apart from a measured pass.
            Assert.Equal(Verdict.Manual, OtdrOlmStatusCalculation.GetVerdictFromStatus(LinkStatus.SetToPass));
            Assert.Equal(Verdict.Fail, OtdrOlmStatusCalculation.GetVerdictFromStatus(LinkStatus.Fail));
        }

        /// <summary>
        /// The Summary's link length of the trial file (800 m) with its thresholds on and a 0.5 km minimum: within its
        /// limit (207's validator gives ExceedThresholdWarning), it passes.
        /// </summary>
        [Fact]
        public void ALinkLengthWithinItsLimitPasses()
        {
            Ralsanex.Olm.OlmMeasurement measurement = Ralsanex.Olm.OlmStorage.Load(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            measurement.Thresholds.Enabled = true;
            measurement.Thresholds.MinimumLinkLength = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 500, Applicable = true };
            var settings = new Moq.Mock<Ralsanex.FastReporter.ContractLayer.Interfaces.IReportSettings>();
            settings.Setup(s => s.DistanceUnit).Returns(Unit.km);

            Assert.Equal(Verdict.Pass, OtdrOlmSummaryInformation.GetResultTableLinkLength(measurement, settings.Object).Verdict);
        }
    }
}
