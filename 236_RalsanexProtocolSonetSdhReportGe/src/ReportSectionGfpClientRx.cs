/*
 * Builds the receive-side GFP client section: a translated title, then the configuration and
 * statistic child sections, and the external Ethernet statistic section only when it reports
 * itself supported.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpClientRx : Report8100Section
  {
    public ReportSectionGfpClientRx( XmlDocument inputData, string xPath )
      : base( inputData, xPath )
    {
      Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
      Title = translator.GetString("Application8100.Title.GFPRx");


      ReportSectionGfpClientRxConfiguration c1 = new ReportSectionGfpClientRxConfiguration(inputData, XPath);
      AddComponent(c1);
      // The configuration and statistic sections are added without a state check, so a
      // configuration section that marks itself unsupported is still included.
      ReportSectionGfpClientRxStatistic c2 = new ReportSectionGfpClientRxStatistic(inputData, XPath);
      AddComponent(c2);
      ReportSectionGfpClientRxExternalEthernetStatistic c3 = new ReportSectionGfpClientRxExternalEthernetStatistic(inputData, XPath);
      // only add external ethernet record if existing
      if (c3.State != EObjectState.ObjectStateUnsupported)
        AddComponent(c3);
    }
  }
}
