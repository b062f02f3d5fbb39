/*
 * Groups the E2 error-injection subsections under one translated title. The manual subsection
 * comes before the automated one.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE2TxInjectionErrors : Report8100Section
    {

       public ReportSectionE2TxInjectionErrors(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
            
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            this.Title = translator.GetString("Protocol.Injection.ErrorInjection");

            ReportSectionE2TxInjectionErrorManual manualInjection = new ReportSectionE2TxInjectionErrorManual(inputData, XPath);
            ReportSectionE2TxInjectionErrorAuto autoInjection = new ReportSectionE2TxInjectionErrorAuto(inputData, XPath);

            // The order of the AddComponent calls sets the order of the subsections: manual first,
            // then automated.
            AddComponent(manualInjection);
            AddComponent(autoInjection);

        }
    }
}
