/*
 * Builds the transmit-side total frames section as a three-column item/count/rate table, with
 * total frame and total byte rows read from a QueryGfpStatisticTx over the section's XML data and
 * XPath. Each row shows the counter's TotalCount, formatted through CountFormatInfo, and its
 * LastSecondCount as the rate. Each row takes its State from the query by member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsTxTotalFrames:Report8100Section
    {
        public ReportSectionGfpFrameStatsTxTotalFrames(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
             Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;
             Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;

 
            this.Title = sonetTrsl.GetString("SonetSdh.Gfp.Frames.TotalFrames");

            QueryGfpStatisticTx query = new QueryGfpStatisticTx(inputData, xPath);

            // Three rows (header, frames, bytes) by three columns (item, count, rate), matching
            // the indices set below.
            Report8100Table table = new Report8100Table(3, 3, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Statistics.Count"));
            table[0][2] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Rate"));

            ICounter counter = query.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxTotalFrame);
            table[1][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Frames"));
            table[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            // The rate is cast to long before formatting, so any fractional part is dropped. It
            // uses the ExponentialFormatRxGfp format string, the same one as the receive side.
            table[1][2] = new Report8100TableRowItem(((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp));
            table[1].State = query.GetMemberState("CounterTotalFrame");

            counter = query.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxTotalByte);
            table[2][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Bytes"));
            table[2][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[2][2] = new Report8100TableRowItem(((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp));
            table[2].State = query.GetMemberState("CounterTotalByte");


            this.AddComponent(table);
        }
    }
}
