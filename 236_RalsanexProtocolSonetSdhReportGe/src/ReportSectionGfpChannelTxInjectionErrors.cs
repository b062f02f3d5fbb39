/*
 * Builds the error injection section under a translated presentation title. It nests
 * ReportSectionGfpChannelTxInjectionErrorManual and ReportSectionGfpChannelTxInjectionErrorAuto,
 * in that order, both constructed from the same document and XPath before either is added.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelTxInjectionErrors : Report8100Section
  {
    public ReportSectionGfpChannelTxInjectionErrors(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

      Title = translator.GetString("Protocol.Injection.ErrorInjection");

      // Children receive the XPath property rather than the raw xPath argument.
      ReportSectionGfpChannelTxInjectionErrorManual c1 = new ReportSectionGfpChannelTxInjectionErrorManual(inputData, XPath);
      ReportSectionGfpChannelTxInjectionErrorAuto c2 = new ReportSectionGfpChannelTxInjectionErrorAuto(inputData, XPath);

      // always add even in case of error
      AddComponent(c1);
      AddComponent(c2);
    }
  }
}
