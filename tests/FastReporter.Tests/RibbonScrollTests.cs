using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.OtdrPlug;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>The main window's ribbon, with the OTDR plug-in's tab added as the host's view controller adds it.</summary>
    public class RibbonScrollTests
    {
        /// <summary>
        /// The OTDR tab's bars are wider than a 1280 px main window: scrolled to its end, then Home and back, the tab
        /// still scrolls to Tools (Application report).
        /// </summary>
        [Fact]
        public void AScrolledOtdrTabStillReachesToolsAfterATabSwitch()
        {
            // The plug-in's tab item and panel, which its view controller hands to the host.
            using (var otdrTab = new RibbonTabOtdr())
            using (var mainForm = new Form { Size = new Size(1280, 600) })
            {
                var otdr = (RibbonTabItem)typeof(RibbonTabOtdr).GetField("ribTabOTDR", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(otdrTab);
                var panel = otdrTab.ribbonPanel1;
                var ribbon = new RibbonControl { Dock = DockStyle.Top };
                var homePanel = new RibbonPanel();
                var home = new RibbonTabItem { Text = "Home", Panel = homePanel };
                ribbon.Items.Add(home);
                ribbon.Controls.Add(homePanel);
                otdr.Checked = false;
                ribbon.Items.Add(otdr);
                ribbon.Controls.Add(panel);
                mainForm.Controls.Add(ribbon);
                mainForm.Show();
                var tools = panel.Controls.Find("ribBarToolsGroup", false).Single();
                void Click(RibbonTabItem tab) { tab.RaiseClick(); Application.DoEvents(); }
                void ScrollToEnd() { panel.AutoScrollPosition = new Point(panel.DisplayRectangle.Width, 0); Application.DoEvents(); }

                Click(otdr);
                ScrollToEnd();
                Click(home);
                Click(otdr);
                ScrollToEnd();

                Assert.True(panel.HorizontalScroll.Visible);
                Assert.InRange(tools.Left, 0, panel.ClientSize.Width - tools.Width);
            }
        }
    }
}
