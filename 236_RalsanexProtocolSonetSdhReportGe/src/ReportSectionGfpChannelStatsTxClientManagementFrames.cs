/*
 * Supplies transmit values for the client management frames table laid out by
 * ReportSectionGfpStatsBaseClientManagementFrames. It reads counters through
 * QueryGfpChannelStatisticTx from the override that the base constructor calls.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelStatsTxClientManagementFrames : ReportSectionGfpStatsBaseClientManagementFrames
  {
    public ReportSectionGfpChannelStatsTxClientManagementFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
    }


    /// <summary>
    /// Fills bytes, then frames; each count and rate cell is written once, and state is attached
    /// only to the count cells, using the same member names as the receive variant.
    /// </summary>
    protected override void setValues()
    {
      QueryGfpChannelStatisticTx xmlInputData = new QueryGfpChannelStatisticTx(InputData, XPath);

      Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      
      ICounter counter;

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientMgtByte);
      // Counts use CountFormatInfo with the presentation translator; rates use the last-second
      // value cast to Int64.
      m_bytesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_bytesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_bytesCount.State = xmlInputData.GetMemberState("CounterClientMgtByte");

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientMgtFrame);
      m_framesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_framesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_framesCount.State = xmlInputData.GetMemberState("CounterClientMgtFrame");
    }
  }
}
