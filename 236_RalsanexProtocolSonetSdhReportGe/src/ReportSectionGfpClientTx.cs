/*
 * Builds the transmit-side GFP client section by first constructing
 * ReportSectionGfpClientTxExternelEthenetConfiguration,
 * ReportSectionGfpClientTxPatternConfiguration and ReportSectionGfpClientTxFAdapterStatistic. It
 * then adds each one whose State is not ObjectStateUnsupported, in that fixed order.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpClientTx : Report8100Section
  {
    public ReportSectionGfpClientTx( XmlDocument inputData, string xPath )
      : base( inputData, xPath )
    {
      Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
      Title = translator.GetString("Application8100.Title.GFPTx");


      ReportSectionGfpClientTxExternelEthenetConfiguration c1 = new ReportSectionGfpClientTxExternelEthenetConfiguration(inputData, XPath);
      ReportSectionGfpClientTxPatternConfiguration c2 = new ReportSectionGfpClientTxPatternConfiguration(inputData, XPath);
      ReportSectionGfpClientTxFAdapterStatistic c3 = new ReportSectionGfpClientTxFAdapterStatistic(inputData, XPath);
      // Each child decides its own support while it is being constructed, so these checks must
      // come after construction; the external Ethernet configuration, for one, marks itself
      // unsupported when its node is absent.
      if (c1.State != EObjectState.ObjectStateUnsupported)
        AddComponent(c1);
      if (c2.State != EObjectState.ObjectStateUnsupported)
        AddComponent(c2);
      if (c3.State != EObjectState.ObjectStateUnsupported)
        AddComponent(c3);
    }
  }
}
