using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Xunit;

namespace MiniToolbox.Tests
{
    /// <summary>
    /// The Kernos controls (044) the toolbox's pages are built from, on their own.
    /// </summary>
    public class NavigationControlsTests
    {
        [Fact]
        public void AFormWithoutKeypadNavigationTakesTheFocusOfAControlInItsPanel()
        {
            using (XNavigableForm form = new XNavigableForm())
            {
                XPanel panel = new XPanel();
                TextBox box = new TextBox();
                panel.Controls.Add(box);
                form.Controls.Add(panel);

                // What the panel's container manager tells the form when the box gets the focus.
                form.NotifyFocusChange(box);

                Assert.False(form.IsNavigationEnabled);
            }
        }

        [Fact]
        public void AListWithoutColumnsTakesAnItem()
        {
            using (XSortableDetailedListView list = new XSortableDetailedListView())
            {
                list.Items.Add(new XListViewItem("Notes"));

                Assert.Equal("Notes", list.Items[0].Text);
            }
        }

        [Fact]
        public void AGroupBoxDescribesItselfInTheAutomationXml()
        {
            using (Ralsanex.Selnerix.Windows.Controls.XGroupBox box = new Ralsanex.Selnerix.Windows.Controls.XGroupBox())
            {
                box.Text = "Display";

                // As the flow panel's: the XML that test automation reads, with the box's type and text.
                Assert.Contains("<SpecializedControlType>XGroupBox</SpecializedControlType>", box.AccessibilityObject.Description);
                Assert.Contains("<Text>Display</Text>", box.AccessibilityObject.Description);
            }
        }
    }
}
