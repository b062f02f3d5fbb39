/*
 * Builds the transmit-side transport layer section, a two-column item/value table with the
 * bandwidth usage and mapping efficiency ratios. Both are read as properties of a
 * QueryGfpStatisticTx over the section's XML data and XPath, and each row's State is looked up by
 * the property's member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsTxTransportLayer:Report8100Section
    {
        public ReportSectionGfpFrameStatsTxTransportLayer(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;

           
            this.Title = presTrsl.GetString("Protocol.Common.TransportLayer");

            QueryGfpStatisticTx query = new QueryGfpStatisticTx(inputData, xPath);

            // Three rows: the header plus one per ratio.
            Report8100Table table = new Report8100Table(3, 2, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Value"));

            table[1][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.BandwidthUsageRatio"));
            // The ratio is written with StringManipulations.PercentageFormat; its scaling and
            // decimals depend on that format string.
            table[1][1] = new Report8100TableRowItem(query.BandwidthUsage.ToString(StringManipulations.PercentageFormat));
            table[1].State = query.GetMemberState("BandwidthUsage");

            table[2][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.MappingEfficiencyRatio"));
            table[2][1] = new Report8100TableRowItem(query.MappingEfficiency.ToString(StringManipulations.PercentageFormat));
            table[2].State = query.GetMemberState("MappingEfficiency");

            this.AddComponent(table);
        }
    }
}
