/*
 * Assembles the E3 receive section of the report. The title key depends on whether the data is
 * International or SDH. The configuration subsection comes first, followed by a statistics
 * container. The container groups the error, alarm and spare-bit statistics subsections, and all
 * of them are built from the same XML document and XPath.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3Rx : Report8100Section
      {
        public ReportSectionE3Rx(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {

            Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            QueryIsInternationnalOrSdh8100 queryIsInternationnal = new QueryIsInternationnalOrSdh8100(inputData);
            // The suffix starts as International and becomes SDH when the query reports
            // non-International data, which gives for example "Application8100.Title.SDH.E3Rx".
            string isInternationnal = ".International";
            if (!queryIsInternationnal.isInternationnal)
            {
                isInternationnal = ".SDH";
            }

            this.Title = applicationTranslator.GetString("Application8100.Title" + isInternationnal+".E3Rx");

            ReportSectionE3RxConfig configuration = new ReportSectionE3RxConfig(inputData, XPath);
            // The configuration is added before the statistics container, so it comes first.
            this.AddComponent(configuration);

            // The statistics subsections are grouped in this container under this section.
            Report8100SectionContainer statistic = new Report8100SectionContainer(translator.GetString("Protocol.Common.Statistics"));

            ReportSectionE3RxStatisticAlarms statisticAlarms = new ReportSectionE3RxStatisticAlarms(inputData, XPath);
            ReportSectionE3RxStatisticErrors statisticErrors = new ReportSectionE3RxStatisticErrors(inputData, XPath);
            ReportSectionE3RxStatisticSpareBits statisticSpareBits = new ReportSectionE3RxStatisticSpareBits(inputData, XPath);

            // The errors subsection is added before alarms even though alarms is constructed
            // first. It is the add order that decides placement.
            statistic.AddReportSection(statisticErrors);
            statistic.AddReportSection(statisticAlarms);
            statistic.AddReportSection(statisticSpareBits);
            this.AddComponent(statistic);

        }

    }
}
