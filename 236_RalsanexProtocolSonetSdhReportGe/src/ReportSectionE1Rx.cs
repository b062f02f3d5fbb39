/*
 * Builds the E1 receive page: a title picked by instrument mode, the framing configuration
 * section, and a statistics container holding the error, alarm and spare-bit sections. Each child
 * reads the same XML document and path when it is constructed.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Design;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE1Rx : Report8100Section
    {
        public ReportSectionE1Rx(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {
            Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            // The mode query reads only the document and chooses between the ".International" and
            // ".SDH" suffixes, giving "Application8100.Title.SDH.E1Rx" when not international.
            QueryIsInternationnalOrSdh8100 q = new QueryIsInternationnalOrSdh8100(inputData);
            String suffixTitle = ".International";
            if (q.isInternationnal == false)
            {
                suffixTitle = ".SDH";
            }

            Title = applicationTranslator.GetString("Application8100.Title" + suffixTitle + ".E1Rx");

            ReportSectionE1RxConfig config = new ReportSectionE1RxConfig(inputData, XPath);
            AddComponent(config);

            // statistics
            Report8100SectionContainer statisticsSection = new Report8100SectionContainer(presentationTranslator.GetString("Protocol.Common.Statistics"));

            // These sections are grouped in the statistics container, which is added to this page.
            ReportSectionE1RxStatisticAlarms alarmsStatistic = new ReportSectionE1RxStatisticAlarms(inputData, XPath);
            ReportSectionE1RxStatisticErrors errorsStatistic = new ReportSectionE1RxStatisticErrors(inputData, XPath);
            ReportSectionE1RxStatisticSpareBits spareBitStatistic = new ReportSectionE1RxStatisticSpareBits(inputData, XPath);

            
            // The add calls, not the construction order above, set the sequence given to the
            // container: errors, then alarms, then spare bits.
            statisticsSection.AddReportSection(errorsStatistic);
            statisticsSection.AddReportSection(alarmsStatistic);
            statisticsSection.AddReportSection(spareBitStatistic);
            // The container is added after the config section, so statistics follow the
            // configuration on the page.
            AddComponent(statisticsSection);
        }
    }

}
