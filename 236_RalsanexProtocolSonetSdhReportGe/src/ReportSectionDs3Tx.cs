/*
 * Builds the DS3 transmit page: a title picked by instrument mode, then the framing configuration,
 * then the alarm injection and error injection sections, shown in that order. Each section reads
 * the same XML document and path.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionDs3Tx : Report8100Section
    {
        public ReportSectionDs3Tx(XmlDocument inputData, String xPath) : base(inputData,xPath)
        {
            Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

            QueryIsInternationnalOrSdh8100 q = new QueryIsInternationnalOrSdh8100(inputData);
            // This is the default suffix, replaced by ".SDH" when the query reports
            // non-international mode, giving for example "Application8100.Title.SDH.DS3Tx".
            String suffixTitle = ".International";
            if (q.isInternationnal == false)
            {
                suffixTitle = ".SDH";
            }

            Title = applicationTranslator.GetString("Application8100.Title" + suffixTitle + ".DS3Tx");

            ReportSectionDs3TxConfig config = new ReportSectionDs3TxConfig(inputData, XPath);
            AddComponent(config);

            ReportSectionDs3TxInjectionAlarms injectionAlarms = new ReportSectionDs3TxInjectionAlarms(inputData, XPath);
            ReportSectionDs3TxInjectionErrors injectionErrors = new ReportSectionDs3TxInjectionErrors(inputData, XPath);
            AddComponent(injectionAlarms);
            AddComponent(injectionErrors);
        }
        
    }
}
