/*
 * Builds the receive-side total frames section as a three-column item/count/rate table, with rows
 * for total frames and total bytes taken from a QueryGfpStatisticRx over the section's XML data
 * and XPath. For each counter, TotalCount fills the count column and LastSecondCount fills the
 * rate column. Each row's State is looked up by the counter's member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsRxTotalFrames:Report8100Section
    {
        public ReportSectionGfpFrameStatsRxTotalFrames(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;

            this.Title = sonetTrsl.GetString("SonetSdh.Gfp.Frames.TotalFrames");

            QueryGfpStatisticRx query = new QueryGfpStatisticRx(inputData, xPath);

            // Three columns here, unlike the two-column counter tables, because each row also
            // carries a rate.
            Report8100Table table = new Report8100Table(3, 3, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Statistics.Count"));
            table[0][2] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Rate"));

            ICounter counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxTotalFrame);
            table[1][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Frames"));
            table[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            // The rate is the counter's last-second value cast to long, which drops any fraction
            // if that value is fractional, then written with the ExponentialFormatRxGfp format
            // string.
            table[1][2] = new Report8100TableRowItem(((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp));
            table[1].State = query.GetMemberState("CounterTotalFrame");

            counter = query.GetCounter(EGfpCounterTypeRx.GfpCounterTypeRxTotalByte);
            table[2][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Bytes"));
            table[2][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[2][2] = new Report8100TableRowItem(((long)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp));
            table[2].State = query.GetMemberState("CounterTotalByte");
 
            this.AddComponent(table);
        }
    }
}
