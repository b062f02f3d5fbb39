/*
 * Assembles the E4 receive section of the report. The title key depends on whether the data is
 * International or SDH. The configuration subsection comes first, followed by a statistics
 * container. The container holds the error, alarm and spare-bit statistics subsections, and all
 * are built from the same XML document and XPath.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE4Rx : Report8100Section
    {
        public ReportSectionE4Rx(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {

            Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            QueryIsInternationnalOrSdh8100 queryIsInternationnal = new QueryIsInternationnalOrSdh8100(inputData);
            // The suffix defaults to International and becomes SDH for non-International data, for
            // example "Application8100.Title.SDH.E4Rx".
            string isInternationnal = ".International";
            if (!queryIsInternationnal.isInternationnal)
            {
                isInternationnal = ".SDH";
            }

            this.Title = applicationTranslator.GetString("Application8100.Title" + isInternationnal + ".E4Rx");

            ReportSectionE4RxConfig configuration = new ReportSectionE4RxConfig(inputData, XPath);
            // The configuration is added ahead of the statistics container.
            this.AddComponent(configuration);

            // The statistics subsections are grouped in this container under this section.
            Report8100SectionContainer statistic = new Report8100SectionContainer(translator.GetString("Protocol.Common.Statistics"));

            ReportSectionE4RxStatisticAlarms statisticAlarms = new ReportSectionE4RxStatisticAlarms(inputData, XPath);
            ReportSectionE4RxStatisticErrors statisticErrors = new ReportSectionE4RxStatisticErrors(inputData, XPath);
            ReportSectionE4RxStatisticSpareBits statisticSpareBits = new ReportSectionE4RxStatisticSpareBits(inputData, XPath);

            // The errors subsection is added first, then alarms, then spare bits, which differs
            // from the order in which they are constructed.
            statistic.AddReportSection(statisticErrors);
            statistic.AddReportSection(statisticAlarms);
            statistic.AddReportSection(statisticSpareBits);
            this.AddComponent(statistic);

        }

    }
}
