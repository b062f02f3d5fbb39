using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 164: the threshold rule behind every pass/fail verdict of the measurement windows and reports.
    /// </summary>
    public class ContractLayerTests
    {
        [Fact]
        public void ThresholdGivesFailWarningPassAndUnknownWhenNotApplied()
        {
            var loss = new ThresholdItem(
                "Splice loss",
                string.Empty,
                new Field("IsApply", true, true),
                new RangeField(string.Empty, 0.5, "dB", 3, 0, 5, 0.5),
                new RangeField(string.Empty, 0.3, "dB", 3, 0, 5, 0.3),
                1550,
                ThresholdComparator.GreaterThen);
            var thresholds = new ThresholdItemCollection { loss };

            Assert.Equal(Verdict.Fail, loss.GetVerdict(0.6));
            Assert.Equal(Verdict.Warning, loss.GetVerdict(0.4));
            Assert.Equal(Verdict.Pass, loss.GetVerdict(0.2));
            Assert.Same(loss, thresholds.GetThresholdItemByWaveLength(1550));
            Assert.Equal(Verdict.Fail, new Field("Loss", "Loss", 0.61, "dB", 2, thresholds).Verdict);

            loss.IsApply.Value = false;
            Assert.Equal(Verdict.Unknown, loss.GetVerdict(0.6));
        }
    }
}
