/*
 * Assembles the E2 transmit section of the report. The title key depends on whether the data is
 * International or SDH. The section then holds the transmit configuration, alarm injection, error
 * injection and spare-bit injection subsections. All of them are built from the same XML document
 * and XPath.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE2Tx : Report8100Section
    {


        public ReportSectionE2Tx(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
            Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

            QueryIsInternationnalOrSdh8100 queryIsInternationnal = new QueryIsInternationnalOrSdh8100(inputData);
            // The suffix defaults to International and is switched to SDH when the query says so.
            // For example, SDH data yields the key "Application8100.Title.SDH.E2Tx".
            string isInternationnal = ".International";
            if (!queryIsInternationnal.isInternationnal)
            {
                isInternationnal = ".SDH";
            }

            this.Title = applicationTranslator.GetString("Application8100.Title" + isInternationnal + ".E2Tx");

            ReportSectionE2TxConfig configuration = new ReportSectionE2TxConfig(inputData, XPath);
            // The configuration is added first, so it appears ahead of the injection subsections.
            this.AddComponent(configuration);

            ReportSectionE2TxInjectionAlarms injectionAlarms = new ReportSectionE2TxInjectionAlarms(inputData, XPath);
            ReportSectionE2TxInjectionErrors injectionErrors = new ReportSectionE2TxInjectionErrors(inputData, XPath);
            ReportSectionE2TxInjectionSpareBits injectionSpareBits = new ReportSectionE2TxInjectionSpareBits(inputData, XPath);
            
            // Components are added in this order: alarms, then errors, then spare bits.
            this.AddComponent(injectionAlarms);
            this.AddComponent(injectionErrors);
            this.AddComponent(injectionSpareBits);
            
        }

    
    }
}
