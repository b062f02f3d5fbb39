/*
 * Builds the E3 receive error-analysis table, which has a header row and one FAS error row. The
 * row's data comes from an IError returned by QueryE3StatisticRx. It shows a history LED, errored
 * seconds, a count formatted through a translator-aware format provider, and a rate in the receive
 * exponential format. The table is added to the section.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3RxStatisticErrors : Report8100Section
    {
        public ReportSectionE3RxStatisticErrors(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
            this.Title = translator.GetString("Protocol.Statistics.ErrorAnalysis");
            QueryE3StatisticRx query = new QueryE3StatisticRx(InputData, XPath);
            

            // The two rows are the header and FAS, and the five columns are name, history,
            // seconds, count and rate.
            Report8100Table tableErrors = new Report8100Table(2, 5, false, true);
            tableErrors[0][0] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Alarm"));
            tableErrors[0][1] = new Report8100TableRowItem(translator.GetString("Protocol.Statistics.H"));
            tableErrors[0][2] = new Report8100TableRowItem(translator.GetString("Protocol.Statistics.Seconds"));
            tableErrors[0][3] = new Report8100TableRowItem(translator.GetString("Protocol.Statistics.Count"));
            tableErrors[0][4] = new Report8100TableRowItem(translator.GetString("Protocol.Common.Rate"));
            // The FAS error is fetched once, and its fields supply every cell of row 1.
            IError fas = query.GetError(EE3ErrorType.E3ErrorTypeFas);
            tableErrors[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.E3.E3ErrorTypeFas"));
            tableErrors[1][1] = new Report8100TableRowLedItem(fas.HistoryState);
            tableErrors[1][2] = new Report8100TableRowItem(fas.ErroredSeconds.ToString());
            // The count is formatted with string.Format and a CountFormatInfo built on the
            // presentation translator, not with a plain ToString.
            tableErrors[1][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(translator), "{0}", fas.Count));
            // The rate uses the receive exponential format, while the injection sections use the
            // transmit format.
            tableErrors[1][4] = new Report8100TableRowItem(fas.Rate.ToString(StringManipulations.ExponentialFormatRx));
            // The row state is read under "ErrorFas".
            tableErrors[1].State = query.GetMemberState("ErrorFas");


            AddComponent(tableErrors);

        }        
    }
}
