using System.Linq;
using System.Windows.Forms;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.SonetSdh;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 059: the error performance table and the layer buttons, in the pages that host them, show every row and column.
    /// </summary>
    public class PerformanceMonitoringTests
    {
        [Fact]
        public void TheSectionTableShowsItsFarEndColumnWholeInTheSizeItsPageGivesIt()
        {
            // The columns, grown with their font, ran past the 262 px the page gives the table: "Far-E", and no BBER row.
            using (var form = new Form())
            {
                var page = new SectionRsPerformanceMonitoringPage();
                form.Controls.Add(page);
                form.Show();
                var table = page.Controls.OfType<SinglePortEpmsAppControlPage>().Single();
                table.PerformLayout();

                var shown = table.Controls.OfType<Control>().Where(c => c.Visible).ToList();
                Assert.Contains(shown, c => c.Name == "m_pnlFarEnd");
                Assert.All(shown, c => Assert.True(table.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds + " outside " + table.ClientRectangle));
            }
        }

        [Fact]
        public void ALayerButtonShowsItsButtonWhole()
        {
            using (var form = new Form())
            {
                var layer = new EpmsLayerButtonAppControl { Size = new System.Drawing.Size(108, 66) };
                form.Controls.Add(layer);
                form.Show();
                layer.PerformLayout();

                Assert.All(layer.Controls.OfType<Control>().Where(c => c.Visible),
                    c => Assert.True(layer.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds + " outside " + layer.ClientRectangle));
            }
        }
    }
}
