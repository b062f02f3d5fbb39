using System.Linq;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Client.Telecom;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 052's muxed configuration report sections, as the report presenters fill them when the DS1
    /// configuration, the setup or the mapping pair is delivered again.
    /// </summary>
    public class MuxedReportSectionTests
    {
        [Fact]
        public void Ds0SectionLeavesTheReportWhenFractionalIsTurnedOff()
        {
            var section = new CoupledDsnPdhMuxedReportSection();
            var ds0 = (XRControl)section.Ds0FractionalConfigurationReportView;

            section.AddDs0Section = true;
            section.AddDs0Section = false;

            Assert.Null(ds0.Parent);
        }

        [Fact]
        public void SecondLayoutKeepsThreeRows()
        {
            var section = new DecoupledDsnMuxedConfigReportSection();
            XRTable table = section.Bands.Cast<Band>().SelectMany(band => band.Controls.Cast<XRControl>()).OfType<XRTable>().Single();

            section.UpdateLayout(DsnPdhMapping.Ds1, DsnPdhMapping.Ds1);
            section.UpdateLayout(DsnPdhMapping.Ds3Ds1, DsnPdhMapping.Ds1);

            Assert.Equal(3, table.Rows.Count);
        }

        [Fact]
        public void SecondSetupDeliveryKeepsTheChannelAndFramingRows()
        {
            // The coupled report presenter relays out the section at the end of each shipment that carries the setup.
            var section = new CoupledDsnPdhMuxedReportSection();
            XRTable table = section.Bands.Cast<Band>().SelectMany(band => band.Controls.Cast<XRControl>()).OfType<XRTable>().Single();

            section.UpdateReportSectionLayout();
            section.UpdateReportSectionLayout();

            Assert.Equal(2, table.Rows.Count);
        }
    }
}
