/*
 * Builds a two-by-two table holding a single PFI mismatch count read from receive-side GFP channel
 * statistics. Unlike the frame sections it has no rate column, and it fills the cell directly in
 * its constructor instead of through setValues.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelStatsRxMismatch : Report8100Section
  {
    public ReportSectionGfpChannelStatsRxMismatch(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presenstationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = sonetSdhTranslator.GetString("SonetSdh.Gfp.Traffic.PfiMismatch");

      QueryGfpChannelStatisticRx xmlInputData = new QueryGfpChannelStatisticRx(inputData, xPath);
      ICounter counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxPfiMismatch);

      // A header row plus one data row; the count is formatted with CountFormatInfo like the other
      // channel counters.
      Report8100Table statCounterTable = new Report8100Table(2, 2, false, true);

      statCounterTable[0][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Item"));
      statCounterTable[0][1] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Statistics.Count"));

      statCounterTable[1][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Mismatch"));
      statCounterTable[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presenstationTranslator), "{0}", counter.TotalCount));
      // State is set on the whole row here, not on the count cell as the setValues-based sections
      // do.
      statCounterTable[1].State = xmlInputData.GetMemberState("CounterPfiMismatch");

      AddComponent(statCounterTable);
    }
  }
}
