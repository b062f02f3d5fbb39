/*
 * Supplies the transmit values for the client data frames table laid out by
 * ReportSectionGfpStatsBaseClientDataFrames. Its setValues override runs during the base
 * constructor and reads transmit counters through QueryGfpChannelStatisticTx.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpChannelStatsTxClientDataFrames : ReportSectionGfpStatsBaseClientDataFrames
  {
    public ReportSectionGfpChannelStatsTxClientDataFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
    }


    /// <summary>
    /// The steps match the receive variant but use Tx counter types; the member state names are
    /// identical, e.g. CounterClientDataByte, so only the query class decides the direction.
    /// </summary>
    protected override void setValues()
    {
      QueryGfpChannelStatisticTx xmlInputData = new QueryGfpChannelStatisticTx(InputData, XPath);

      Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      
      ICounter counter;

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientDataByte);
      m_bytesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      // Rate cells use the same ExponentialFormatRxGfp format string as the receive sections.
      m_bytesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_bytesCount.State = xmlInputData.GetMemberState("CounterClientDataByte");

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxClientDataFrame);
      m_framesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_framesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_framesCount.State = xmlInputData.GetMemberState("CounterClientDataFrame");

      // The payload bytes row comes from the TxDataByte counter, which is separate from the client
      // data byte counter above.
      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeTx.GfpChannelCounterTypeTxDataByte);
      m_payloadBytesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_payloadBytesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_payloadBytesCount.State = xmlInputData.GetMemberState("CounterDataByte");
    }
  }
}
