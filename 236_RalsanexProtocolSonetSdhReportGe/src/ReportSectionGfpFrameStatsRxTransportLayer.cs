/*
 * Builds the receive-side transport layer section: a two-column item/value table showing the
 * bandwidth usage and mapping efficiency ratios from a QueryGfpStatisticRx over the section's XML
 * data and XPath. Unlike the counter sections, the values are read as query properties rather than
 * counters. Each row's State is looked up by the property's member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsRxTransportLayer:Report8100Section
    {
        public ReportSectionGfpFrameStatsRxTransportLayer(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;

           
            this.Title = presTrsl.GetString("Protocol.Common.TransportLayer");

            QueryGfpStatisticRx query = new QueryGfpStatisticRx(inputData, xPath);

            Report8100Table table = new Report8100Table(3, 2, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Value"));

            table[1][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.BandwidthUsageRatio"));
            // Written with StringManipulations.PercentageFormat, so how the ratio is scaled and
            // shown depends on that format string.
            table[1][1] = new Report8100TableRowItem(query.BandwidthUsage.ToString(StringManipulations.PercentageFormat));
            table[1].State = query.GetMemberState("BandwidthUsage");

            table[2][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.MappingEfficiencyRatio"));
            table[2][1] = new Report8100TableRowItem(query.MappingEfficiency.ToString(StringManipulations.PercentageFormat));
            table[2].State = query.GetMemberState("MappingEfficiency");

            this.AddComponent(table);
        }
    }
}
