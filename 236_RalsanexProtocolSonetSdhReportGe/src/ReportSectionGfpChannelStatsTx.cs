/*
 * Builds the transmit-side GFP channel statistics section under a translated title and nests the
 * client data frames and client management frames sections. Both children are built from the same
 * document and XPath and are added unconditionally, in that order. Unlike the receive side, it has
 * no reserved PTI or mismatch parts.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelStatsTx : Report8100Section
  {
    public ReportSectionGfpChannelStatsTx( XmlDocument inputData, string xPath )
      : base( inputData, xPath )
    {
      Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
      Title = translator.GetString("Application8100.Title.GFPChannelStatsTx");


      ReportSectionGfpChannelStatsTxClientDataFrames c1 = new ReportSectionGfpChannelStatsTxClientDataFrames(inputData, XPath);
      AddComponent(c1);
      ReportSectionGfpChannelStatsTxClientManagementFrames c2 = new ReportSectionGfpChannelStatsTxClientManagementFrames(inputData, XPath);
      AddComponent(c2);
    }
  }
}
