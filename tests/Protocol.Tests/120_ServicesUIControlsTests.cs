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
    }
}
