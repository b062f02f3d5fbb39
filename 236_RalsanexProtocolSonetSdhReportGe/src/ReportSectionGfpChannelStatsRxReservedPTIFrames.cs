/*
 * Builds a three-row table of reserved PTI frame and byte counters, each with a count and a rate,
 * from receive-side GFP channel statistics. All cells are created in the constructor. One counter
 * variable and one rate string are reused for both rows, so each row is built right after its
 * counter is fetched.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelStatsRxReservedPTIFrames : Report8100Section
  {
    public ReportSectionGfpChannelStatsRxReservedPTIFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presenstationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = sonetSdhTranslator.GetString("SonetSdh.Gfp.ReservedPtiFrames");

      QueryGfpChannelStatisticRx xmlInputData = new QueryGfpChannelStatisticRx(inputData, xPath);
      ICounter counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxReservedPtiFrame);

      // The rate is formatted before the table exists and is held in str until row 1 is written.
      string str = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);

      Report8100Table statCounterTable = new Report8100Table(3, 3, false, true);

      statCounterTable[0][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Item"));
      statCounterTable[0][1] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Statistics.Count"));
      statCounterTable[0][2] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Rate"));

      statCounterTable[1][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Frames"));
      statCounterTable[1][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presenstationTranslator), "{0}", counter.TotalCount ));
      statCounterTable[1][2] = new Report8100TableRowItem(str);
      // State applies to the whole frames row and is keyed by CounterReservedPtiFrame.
      statCounterTable[1].State = xmlInputData.GetMemberState("CounterReservedPtiFrame");

      // Reassigning counter and str here means row 2 must be written after this point; moving its
      // lines above would show the frame counter's values in the bytes row.
      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxReservedPtiByte);
      str = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);

      statCounterTable[2][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Bytes"));
      statCounterTable[2][1] = new Report8100TableRowItem(string.Format(new CountFormatInfo(presenstationTranslator), "{0}", counter.TotalCount ));
      statCounterTable[2][2] = new Report8100TableRowItem(str);
      // This is the same row-level state as the frames row, keyed by the byte counter's member
      // name.
      statCounterTable[2].State = xmlInputData.GetMemberState("CounterReservedPtiByte");

      AddComponent(statCounterTable);
    }
  }
}
