using Ralsanex.Kernos.Trial;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// 064's trial gate: the licensing service (the refusing stand-in, or none listening) refuses the OLM trial, which
    /// then reads as not licensed to the unit, so the application neither offers nor starts it.
    /// </summary>
    public class OlmCuifApplicationLayerTests
    {
        [Fact]
        public void RefusedTrialReadsAsNotLicensed()
        {
            TrialInformation information = TrialMode.GetTrialInformation("IOLM1.0:2", false);

            Assert.Equal(TrialState.OptionNotLicensed, information.TrialState);
            Assert.NotEqual(TrialState.DaysCounting, information.TrialState);
        }
    }
}
