/*
 * Builds the receive-side 'other frames' section: a two-column item/count table with a header row
 * and rows for the invalid and discarded frame counters. Both counters come from a
 * QueryGfpStatisticRx over the section's XML data and XPath. Each data row's State comes from the
 * query by the counter's member name, and the table is attached only after all rows are filled.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsRxOtherFrames:Report8100Section
    {
        public ReportSectionGfpFrameStatsRxOtherFrames(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;

            this.Title = sonetTrsl.GetString("SonetSdh.Gfp.Frames.OtherFrames");

            QueryGfpStatisticRx query = new QueryGfpStatisticRx(inputData, xPath);

            // Three rows, the header plus one per counter; the row count has to cover the highest
            // row index used below.
            Report8100Table table = new Report8100Table(3, 2, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Statistics.Count"));

            ICounter counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxInvalidFrame);
            table[1][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Frames.InvalidFrames"));
            table[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            // The State is set on the whole row, not on a single cell.
            table[1].State = query.GetMemberState("CounterInvalidFrame");

            counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxDiscardedFrame);
            table[2][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Frames.DiscardedFrames"));
            table[2][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[2].State = query.GetMemberState("CounterDiscardedFrame");

            this.AddComponent(table);
        }
    }
}
