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
    }
}
