/*
 * Lays out a four-row, three-column table of GFP client data counters and fills it from the
 * instrument XML; the counters are frames, bytes and payload bytes, each with a count and a rate.
 * The abstract base builds the header row and row labels, keeps the count and rate cells in
 * fields, and then calls the virtual setValues from its own constructor. The Rx subclass overrides
 * setValues to read receive counters through QueryGfpChannelStatisticRx and write text and state
 * into those cells. Layout and data are thus split between the two classes.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public abstract class ReportSectionGfpStatsBaseClientDataFrames : Report8100Section
  {
    /// <summary>
    /// These cells are shared between the table and setValues; they start empty and only get text
    /// if an override fills them.
    /// </summary>
    protected Report8100TableRowItem m_framesCount;
    protected Report8100TableRowItem m_framesRate;
    protected Report8100TableRowItem m_bytesCount;
    protected Report8100TableRowItem m_bytesRate;
    protected Report8100TableRowItem m_payloadBytesCount;
    protected Report8100TableRowItem m_payloadBytesRate;

    protected ReportSectionGfpStatsBaseClientDataFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presenstationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = sonetSdhTranslator.GetString("SonetSdh.Gfp.ClientDataFrames");

      // Row 0 is the header, and rows 1 to 3 hold frames, bytes and payload bytes; the columns are
      // label, count and rate.
      Report8100Table statCounterTable = new Report8100Table(4, 3, false, true);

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

      m_payloadBytesCount = new Report8100TableRowItem("");
      m_payloadBytesRate = new Report8100TableRowItem("");
      statCounterTable[3][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.Gfp.Statistics.PayloadBytes"));
      statCounterTable[3][1] = m_payloadBytesCount;
      statCounterTable[3][2] = m_payloadBytesRate;

      AddComponent(statCounterTable);

      // This runs the override before the subclass constructor body, so an override may rely only
      // on base state such as InputData and XPath.
      setValues();
    }


    /// <summary>
    /// Empty by default, so a subclass that does not override it leaves every count and rate cell
    /// blank.
    /// </summary>
    protected virtual void setValues()
    { }
  }


  public class ReportSectionGfpChannelStatsRxClientDataFrames : ReportSectionGfpStatsBaseClientDataFrames
  {
    public ReportSectionGfpChannelStatsRxClientDataFrames(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
    }


    /// <summary>
    /// Reads InputData and XPath because the constructor arguments are not in scope here.
    /// </summary>
    protected override void setValues()
    {
      QueryGfpChannelStatisticRx xmlInputData = new QueryGfpChannelStatisticRx(InputData, XPath);

      Translator translator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

      ICounter counter;

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientDataByte);
      // Counts go through CountFormatInfo as the format provider, while rates use a fixed numeric
      // format on the last-second value cast to Int64.
      m_bytesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_bytesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      // Only the count cell carries the member state; the rate cell and label keep their defaults.
      m_bytesCount.State = xmlInputData.GetMemberState("CounterClientDataByte");

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxClientDataFrame);
      m_framesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_framesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_framesCount.State = xmlInputData.GetMemberState("CounterClientDataFrame");

      counter = xmlInputData.GetCounter(EGfpChannelCounterTypeRx.GfpChannelCounterTypeRxDataByte);
      m_payloadBytesCount.Text = string.Format(new CountFormatInfo(translator), "{0}", counter.TotalCount);
      m_payloadBytesRate.Text = ((System.Int64)counter.LastSecondCount).ToString(StringManipulations.ExponentialFormatRxGfp);
      m_payloadBytesCount.State = xmlInputData.GetMemberState("CounterDataByte");
    }
  }
}
