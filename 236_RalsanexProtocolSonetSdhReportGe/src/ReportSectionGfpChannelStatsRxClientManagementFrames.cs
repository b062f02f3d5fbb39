/*
 * Lays out a three-row, three-column table of GFP client management counters, frames and bytes,
 * each with a count and a rate, and fills it from instrument XML. The abstract base creates the
 * header, the labels and empty count and rate cells, keeps those cells in fields, and calls the
 * virtual setValues at the end of its constructor. The Rx subclass overrides setValues to read
 * counters through QueryGfpChannelStatisticRx. The layout mirrors the client data frames table
 * without the payload bytes row.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public abstract class ReportSectionGfpStatsBaseClientManagementFrames : Report8100Section
  {
    protected Report8100TableRowItem m_framesCount;
    protected Report8100TableRowItem m_framesRate;
    protected Report8100TableRowItem m_bytesCount;
    protected Report8100TableRowItem m_bytesRate;

    protected ReportSectionGfpStatsBaseClientManagementFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presenstationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = sonetSdhTranslator.GetString("SonetSdh.Gfp.ClientManagementFrames");

      // Row 0 is the header, row 1 is frames and row 2 is bytes, each in label, count, rate order.
      Report8100Table statCounterTable = new Report8100Table(3, 3, false, true);

      statCounterTable[0][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Item"));
      statCounterTable[0][1] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Statistics.Count"));
      statCounterTable[0][2] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Rate"));

      m_framesCount = new Report8100TableRowItem("");
      m_framesRate = new Report8100TableRowItem("");
      statCounterTable[1][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Frames"));
      statCounterTable[1][1] = m_framesCount;
      statCounterTable[1][2] = m_framesRate;

      m_bytesCount = new Report8100TableRowItem("");
      m_bytesRate = new Report8100TableRowItem("");
      statCounterTable[2][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Bytes"));
      statCounterTable[2][1] = m_bytesCount;
      statCounterTable[2][2] = m_bytesRate;

      AddComponent(statCounterTable);

      // This dispatches to the subclass override before the subclass constructor body has run, so
      // the override works only from InputData, XPath and these base fields.
      setValues();
    }


    protected virtual void setValues()
    { }
  }


  public class ReportSectionGfpChannelStatsRxClientManagementFrames : ReportSectionGfpStatsBaseClientManagementFrames
  {
    public ReportSectionGfpChannelStatsRxClientManagementFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
    }


    /// <summary>
    /// Bytes are filled before frames, but each counter writes only to its own cells, so the order
    /// does not matter.
    /// </summary>
    protected override void setValues()
    {
      QueryGfpChannelStatisticRx xmlInputData = new QueryGfpChannelStatisticRx(InputData, XPath);

      Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      
      ICounter counter;

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientMgtByte);
      m_bytesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_bytesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      // The member state goes on the count cell and is keyed by the name matching the counter,
      // e.g. CounterClientMgtByte for the byte counter.
      m_bytesCount.State = xmlInputData.GetMemberState("CounterClientMgtByte");

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientMgtFrame);
      m_framesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_framesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_framesCount.State = xmlInputData.GetMemberState("CounterClientMgtFrame");
    }
  }
}
