/*
 * Builds the receive-side GFP mismatch section. It holds a translated title and one item/count
 * table with rows for the EXI, UPI and CID mismatch counters, which a QueryGfpStatisticRx reads
 * from the same XML data and XPath the section was given. Each data row pairs a label from the
 * SONET translator with a formatted total, and takes its State from the query under the counter's
 * member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsRxMismatch:Report8100Section
    {
        public ReportSectionGfpFrameStatsRxMismatch(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;


           
            this.Title = presTrsl.GetString("Protocol.Common.Mismatch");

            QueryGfpStatisticRx query = new QueryGfpStatisticRx(inputData, xPath);

            // Four rows by two columns, matching the indices filled below: row 0 is the header,
            // and rows 1 to 3 hold one counter each.
            Report8100Table table = new Report8100Table(4, 2, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Statistics.Count"));

            ICounter counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxExiMismatch);
            table[1][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Exi"));
            // The total goes through string.Format with a CountFormatInfo provider built on the
            // presentation translator, so that provider, not a plain ToString, decides how the
            // number is written.
            table[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[1].State = query.GetMemberState("CounterExiMismatch");

            counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxUpiMismatch);
            table[2][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Upi"));
            table[2][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[2].State = query.GetMemberState("CounterUpiMismatch");

            counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxCidMismatch);
            table[3][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Cid"));
            table[3][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[3].State = query.GetMemberState("CounterCidMismatch");
            
            this.AddComponent(table);
        }
    }
}
