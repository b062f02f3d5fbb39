/*
 * Builds the receive-side GFP channel statistics section: a translated title, then four child
 * sections for client data frames, client management frames, reserved PTI frames and PFI mismatch.
 * Each child reads its own counters from the same XML document, and all four are added
 * unconditionally, in this order.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelStatsRx : Report8100Section
  {
    public ReportSectionGfpChannelStatsRx( XmlDocument inputData, string xPath )
      : base( inputData, xPath )
    {
      Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
      Title = translator.GetString("Application8100.Title.GFPChannelStatsRx");


      // Children receive the base section's XPath property rather than the raw xPath argument.
      ReportSectionGfpChannelStatsRxClientDataFrames c1 = new ReportSectionGfpChannelStatsRxClientDataFrames(inputData, XPath);
      AddComponent(c1);
      ReportSectionGfpChannelStatsRxClientManagementFrames c2 = new ReportSectionGfpChannelStatsRxClientManagementFrames(inputData, XPath);
      AddComponent(c2);
      ReportSectionGfpChannelStatsRxReservedPTIFrames c3 = new ReportSectionGfpChannelStatsRxReservedPTIFrames(inputData, XPath);
      AddComponent(c3);
      ReportSectionGfpChannelStatsRxMismatch c4 = new ReportSectionGfpChannelStatsRxMismatch(inputData, XPath);
      AddComponent(c4);
    }
  }
}
