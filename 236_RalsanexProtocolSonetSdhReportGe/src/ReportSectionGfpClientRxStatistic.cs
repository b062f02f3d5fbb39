/*
 * Builds a two-by-two statistics table with the discarded frame count, read from receive-side GFP
 * F-adapter statistics at the given path. It has no supported check, so it always produces its
 * table.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpClientRxStatistic : Report8100Section
  {
    public ReportSectionGfpClientRxStatistic(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

      Title = presentationTranslator.GetString("Protocol.Statistics");

      QueryGfpFAdapterStatisticRx xmlInputData = new QueryGfpFAdapterStatisticRx(inputData, xPath);

      Report8100Table statTable = new Report8100Table(2, 2, false, true);
      statTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      statTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
      // The count is cast to ICounter and printed with plain ToString rather than through
      // CountFormatInfo as the channel sections do, so its formatting can differ from theirs.
      ICounter counter = (ICounter)xmlInputData.GetCounter(EGfpFAdapterCounterTypeRx.GfpFAdapterCountTypeRxDiscardedFrame);
      statTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.Gfp.DiscardedFrames"));
      statTable[1][1] = new Report8100TableRowItem(counter.TotalCount.ToString());
      // Row-level state is keyed by CounterDiscardedFrame.
      statTable[1].State = xmlInputData.GetMemberState("CounterDiscardedFrame");

      this.AddComponent(statTable);
    }
  }
}
