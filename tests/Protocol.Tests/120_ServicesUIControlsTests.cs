using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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

        [Fact]
        public void AnOwnerDrawnComboBoxDrawsItsSelectedItemInItsBox()
        {
            // As the Interface page's designer sets its combo boxes (port, port type, speed, ...).
            using (var comboBox = new A200CompUIComboBox { DisplayState = DisplayState.Editable, DrawMode = DrawMode.OwnerDrawVariable, DropDownStyle = ComboBoxStyle.DropDownList })
            using (var box = new Bitmap(200, 23))
            using (var graphics = Graphics.FromImage(box))
            {
                comboBox.Items.Add("Port Id1");
                comboBox.SelectedIndex = 0;
                graphics.Clear(Color.White);
                typeof(ComboBox).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comboBox,
                    new object[] { new DrawItemEventArgs(graphics, comboBox.Font, new Rectangle(0, 0, 200, 23), 0, DrawItemState.ComboBoxEdit, Color.Black, Color.White) });
                Assert.Contains(Enumerable.Range(0, 200 * 23).Select(pixel => box.GetPixel(pixel % 200, pixel / 200)), pixel => pixel.R < 128);
            }
        }

        [Fact]
        public void AComboBoxGivenAnItemItLacksKeepsItsSelection()
        {
            // As EtherSAM's Frame Size (Fixed/Random) is given its random status, a bool.
            using (var comboBox = new A200CompUIComboBox { DisplayState = DisplayState.Editable })
            {
                comboBox.FillFromList(new System.Collections.ObjectModel.ReadOnlyCollection<string>(new[] { "Fixed", "Random" }));
                comboBox.SelectedIndex = 0;
                comboBox.SafeSelectedItem = false;
                Assert.Equal("Fixed", comboBox.SelectedItem);
                comboBox.SafeSelectedItem = "Random";
                Assert.Equal("Random", comboBox.SelectedItem);
            }
        }
    }
}
