/*
 * Builds the transmit-side control frames section: a two-row item/count table whose only data row
 * holds the idle frame counter from a QueryGfpStatisticTx. That row's State is looked up under the
 * CounterIdleFrame member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsTxControlFrames:Report8100Section
    {
        public ReportSectionGfpFrameStatsTxControlFrames(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;
 
            this.Title = sonetTrsl.GetString("SonetSdh.Gfp.Frames.ControlFrames");

            // Two rows: the header plus idle frames.
            Report8100Table table = new Report8100Table(2, 2, false, true);

            // Built from the base's InputData and XPath properties rather than the constructor
            // parameters, so it depends on the base constructor having stored them.
            QueryGfpStatisticTx statTx = new QueryGfpStatisticTx(InputData, XPath);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Statistics.Count"));
            
            ICounter counter = statTx.GetCounter(EGfpCounterTypeTx.GfpCounterTypeTxIdleFrame);
            table[1][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Frames.IdleFrames"));
            table[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presTrsl), "{0}", counter.TotalCount));
            table[1].State = statTx.GetMemberState("CounterIdleFrame");

            this.AddComponent(table);
        }
    }
}
