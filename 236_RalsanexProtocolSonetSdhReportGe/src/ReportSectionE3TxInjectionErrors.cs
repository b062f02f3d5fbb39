/*
 * Groups the E3 error-injection subsections under one translated title. The manual subsection is
 * placed before the automated one.
 */
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionE3TxInjectionErrors : Report8100Section
    {

       public ReportSectionE3TxInjectionErrors(XmlDocument inputData, string xPath)
            :base(inputData, xPath)
        {
            
            Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            this.Title = translator.GetString("Protocol.Injection.ErrorInjection");

            ReportSectionE3TxInjectionErrorManual manualInjection = new ReportSectionE3TxInjectionErrorManual(inputData, XPath);
            ReportSectionE3TxInjectionErrorAuto autoInjection = new ReportSectionE3TxInjectionErrorAuto(inputData, XPath);

            // The add order sets the layout, so swapping these calls swaps the order of the manual
            // and automated subsections.
            AddComponent(manualInjection);
            AddComponent(autoInjection);

        }
    }
}
