using Ralsanex.Protocol.Services.UI.Controls;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 120: the Ethernet pages' text box follows the display state of its model element: pending shows "--" and
    /// keeps it against the values the page writes until the element is editable again.
    /// </summary>
    public class ServicesUIControlsTests
    {
        [Fact]
        public void APendingTextBoxShowsDashesAndTakesValuesOnlyOnceEditable()
        {
            using (var textBox = new A200CompUITextBox())
            {
                textBox.Text = "100";
                textBox.DisplayState = DisplayState.Pending;
                textBox.Text = "200";
                Assert.Equal("--", textBox.Text);
                Assert.True(textBox.ReadOnly);

                textBox.DisplayState = DisplayState.Editable;
                textBox.Text = "300";
                Assert.Equal("300", textBox.Text);
                Assert.False(textBox.ReadOnly);
            }
        }

        [Fact]
        public void AMeterValueOutsideTheWarnBandIsOverTheThresholdAndANegativeOneIsNoValue()
        {
            // As the traffic generation results page sets its latency gauge: 0..80 under the threshold, -1 before results.
            using (var meter = new AnalogMeter { MinValue = 0, MaxValue = 100, LowWarnValue = 0, HighWarnValue = 80 })
            {
                meter.Value = 50;
                Assert.False(meter.IsOverThreshold);
                Assert.Equal(0.5, meter.Ratio);
                meter.Value = 90;
                Assert.True(meter.IsOverThreshold);
                meter.Value = -1;
                Assert.False(meter.HasValue);
                Assert.False(meter.IsOverThreshold);
            }
        }
    }
}
