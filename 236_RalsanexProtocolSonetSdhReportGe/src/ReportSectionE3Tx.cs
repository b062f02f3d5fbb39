/*
 * Assembles the E3 transmit section of the report. The title key is chosen by whether the data is
 * International or SDH. The section then holds the transmit configuration, alarm injection, error
 * injection and spare-bit injection subsections. All are built from the same XML document and
 * XPath.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3Tx : Report8100Section
    {
        public ReportSectionE3Tx(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {

            Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

            QueryIsInternationnalOrSdh8100 queryIsInternationnal = new QueryIsInternationnalOrSdh8100(inputData);
            // The suffix is International unless the query reports otherwise. SDH data gives, for
            // example, "Application8100.Title.SDH.E3Tx".
            string isInternationnal = ".International";
            if (!queryIsInternationnal.isInternationnal)
            {
                isInternationnal = ".SDH";
            }

            this.Title = applicationTranslator.GetString("Application8100.Title" + isInternationnal+ ".E3Tx");

            ReportSectionE3TxConfig configuration = new ReportSectionE3TxConfig(inputData, XPath);
            // The configuration is added before any injection subsection, so it comes first.
            this.AddComponent(configuration);

            ReportSectionE3TxInjectionAlarms injectionAlarms = new ReportSectionE3TxInjectionAlarms(inputData, XPath);
            ReportSectionE3TxInjectionErrors injectionErrors = new ReportSectionE3TxInjectionErrors(inputData, XPath);
            ReportSectionE3TxInjectionSpareBits injectionSpareBits = new ReportSectionE3TxInjectionSpareBits(inputData, XPath);
            
            // The injection subsections appear in the order added: alarms, errors, spare bits.
            this.AddComponent(injectionAlarms);
            this.AddComponent(injectionErrors);
            this.AddComponent(injectionSpareBits);

        }   
    }
}
