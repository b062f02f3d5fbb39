/*
 * Builds the receive-side GFP channel section of an 8100 report and its three subsections from XML
 * input. ReportSectionGfpChannelRx creates the configuration, alarm-statistics and
 * error-statistics sections in that order and attaches each one with AddComponent. Each subsection
 * reads values through query objects, mostly rooted at the given path plus "/GfpChannel". The
 * values are laid into a Report8100Table whose row 0 holds the column headers. Every data row's
 * State comes from GetMemberState on the same query object that supplied its values, keyed by a
 * property-name string. The error table combines a channel-level query and a GFP-level query.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using System;
using System.Text;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  /// <summary>
  /// Top-level receive section: it uses the application translator for its title, while the
  /// subsections use the presentation and SONET translators.
  /// </summary>
  public class ReportSectionGfpChannelRx : Report8100Section
  {
    public ReportSectionGfpChannelRx(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
      Title = applicationTranslator.GetString("Application8100.Title.GFPChannelRx");

      // Subsections receive the base XPath property and append /GfpChannel themselves where they
      // need the channel node.
      ReportSectionGfpChannelRxConfig reportSectionGfpChannelRxConfig = new ReportSectionGfpChannelRxConfig(inputData, XPath);
      AddComponent(reportSectionGfpChannelRxConfig);

      ReportSectionGfpChannelRxStatisticAlarms reportSectionGfpChannelRxStatisticAlarms = new ReportSectionGfpChannelRxStatisticAlarms(inputData, XPath);
      ReportSectionGfpChannelRxStatisticErrors reportSectionGfpChannelRxStatisticErrors = new ReportSectionGfpChannelRxStatisticErrors(inputData, XPath);
      AddComponent(reportSectionGfpChannelRxStatisticAlarms);
      AddComponent(reportSectionGfpChannelRxStatisticErrors);
    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelRxConfig : Report8100Section
  {
    public ReportSectionGfpChannelRxConfig(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Common.Configuration");

      // The query is rooted one level below xPath, at the GfpChannel node. The transmit
      // configuration section, by contrast, reads from xPath directly.
      QueryGfpChannelConfigurationRx queryGfpChannelConfigurationRx = new QueryGfpChannelConfigurationRx(inputData, xPath + "/GfpChannel");

      // Four rows: the header, CMF FCS, CDF FCS and CID. The two FCS flags are checkbox cells, and
      // CID is text.
      Report8100Table dataTable = new Report8100Table(4, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      dataTable[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Channel.CmfFcs"));
      // The boolean status becomes a checkbox cell instead of a translated Enabled/Disabled
      // string.
      dataTable[1][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelConfigurationRx.ClientMgtPfiGenerationStatus);
      dataTable[1].State = queryGfpChannelConfigurationRx.GetMemberState(/*ClassPropertyName*/"ClientMgtPfiGenerationStatus");

      dataTable[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Channel.CdfFcs"));
      dataTable[2][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelConfigurationRx.ClientDataPfiGenerationStatus);
      dataTable[2].State = queryGfpChannelConfigurationRx.GetMemberState(/*ClassPropertyName*/"ClientDataPfiGenerationStatus");

      dataTable[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Cid"));
      // Cid is rendered with plain ToString(); its state is looked up under the string "Cid".
      dataTable[3][1] = new Report8100TableRowItem(queryGfpChannelConfigurationRx.Cid.ToString());
      dataTable[3].State = queryGfpChannelConfigurationRx.GetMemberState(/*ClassPropertyName*/"Cid");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelRxStatisticAlarms : Report8100Section
  {
    public ReportSectionGfpChannelRxStatisticAlarms(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Statistics.AlarmAnalysis");

      // This section builds the query path from the XPath property, while its sibling sections use
      // the xPath parameter. Both forms append /GfpChannel.
      QueryGfpChannelStatisticRx queryGfpChannelStatisticRx = new QueryGfpChannelStatisticRx(inputData, XPath + "/GfpChannel");

      // Three rows by three columns: alarm name, history LED and alarmed seconds.
      Report8100Table dataTable = new Report8100Table(3, 3, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
      dataTable[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));

      // GetAlarm returns one IAlarm that supplies both the history state and the alarmed-second
      // count shown in this row.
      IAlarm alarmLocs = queryGfpChannelStatisticRx.GetAlarm(EGfpChannelAlarmTypeRx.GfpChannelAlarmTypeRxLocs);
      dataTable[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.Gfp.Channel.LOCS"));
      dataTable[1][1] = new Report8100TableRowLedItem(alarmLocs.HistoryState);
      dataTable[1][2] = new Report8100TableRowItem(alarmLocs.AlarmedSeconds.ToString());
      dataTable[1].State = queryGfpChannelStatisticRx.GetMemberState(/*ClassPropertyName*/"AlarmLocs");

      IAlarm alarmReservedCmf = queryGfpChannelStatisticRx.GetAlarm(EGfpChannelAlarmTypeRx.GfpChannelAlarmTypeRxReservedCmf);
      dataTable[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Alarms.Gfp.Channel.OtherCMF"));
      // The reserved CMF row shows no history indicator. A single space fills that cell so the row
      // still has all three cells set.
      dataTable[2][1] = new Report8100TableRowItem(" ");
      dataTable[2][2] = new Report8100TableRowItem(alarmReservedCmf.AlarmedSeconds.ToString());
      dataTable[2].State = queryGfpChannelStatisticRx.GetMemberState(/*ClassPropertyName*/"AlarmReservedCmf");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelRxStatisticErrors : Report8100Section
  {
    public ReportSectionGfpChannelRxStatisticErrors(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Statistics.ErrorAnalysis");

      // Two queries read the same document. The channel-level one, at xPath plus /GfpChannel,
      // supplies the correctable eHEC, correctable tHEC and FCS rows. The GFP-level one, at xPath,
      // supplies the uncorrectable eHEC and tHEC rows.
      QueryGfpChannelStatisticRx queryGfpChannelStatisticRx = new QueryGfpChannelStatisticRx(inputData, xPath + "/GfpChannel");
      QueryGfpStatisticRx queryGfpStatisticRx = new QueryGfpStatisticRx(inputData, xPath);

      // Six rows by five columns: the header, then five errors. Each error row has a name, history
      // LED, errored seconds, count and rate.
      Report8100Table dataTable = new Report8100Table(6, 5, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
      dataTable[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));
      dataTable[0][3] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Count"));
      dataTable[0][4] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));

      IError errorEHecCorrectable = queryGfpChannelStatisticRx.GetError(EGfpChannelErrorTypeRx.GfpChannelErrorTypeRxEHecCorrectable);
      dataTable[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.EhecCorr"));
      dataTable[1][1] = new Report8100TableRowLedItem(errorEHecCorrectable.HistoryState);
      dataTable[1][2] = new Report8100TableRowItem(errorEHecCorrectable.ErroredSeconds.ToString());
      // The count is formatted by String.Format with a CountFormatInfo, built from the
      // presentation translator, as the format provider. Its text therefore depends on that
      // provider, not on the count's own ToString().
      dataTable[1][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator),
            "{0}", errorEHecCorrectable.Count));
      // Measured rates use the receive exponential format string, where the transmit sections use
      // ExponentialFormatTx.
      dataTable[1][4] = new Report8100TableRowItem(errorEHecCorrectable.Rate.ToString(StringManipulations.ExponentialFormatRx));
      dataTable[1].State = queryGfpChannelStatisticRx.GetMemberState(/*ClassPropertyName*/"ErrorEHecCorrectable");

      // The uncorrectable rows come from QueryGfpStatisticRx and its EGfpErrorTypeRx enum, not
      // from the channel query.
      IError errorEHecUncorrectable = queryGfpStatisticRx.GetError(EGfpErrorTypeRx.GfpErrorTypeRxEHecUncorrectable);
      dataTable[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.EhecUncorr"));
      dataTable[2][1] = new Report8100TableRowLedItem(errorEHecUncorrectable.HistoryState);
      dataTable[2][2] = new Report8100TableRowItem(errorEHecUncorrectable.ErroredSeconds.ToString());
      dataTable[2][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator),
            "{0}", errorEHecUncorrectable.Count));
      dataTable[2][4] = new Report8100TableRowItem(errorEHecUncorrectable.Rate.ToString(StringManipulations.ExponentialFormatRx));
      // Each row takes its State from the query that supplied its error. Moving a row to the other
      // source means changing both the GetError and the GetMemberState calls.
      dataTable[2].State = queryGfpStatisticRx.GetMemberState(/*ClassPropertyName*/"ErrorEHecUncorrectable");

      IError errorTHecCorrectable = queryGfpChannelStatisticRx.GetError(EGfpChannelErrorTypeRx.GfpChannelErrorTypeRxTHecCorrectable);
      dataTable[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.ThecCorr"));
      dataTable[3][1] = new Report8100TableRowLedItem(errorTHecCorrectable.HistoryState);
      dataTable[3][2] = new Report8100TableRowItem(errorTHecCorrectable.ErroredSeconds.ToString());
      dataTable[3][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator),
            "{0}", errorTHecCorrectable.Count));
      dataTable[3][4] = new Report8100TableRowItem(errorTHecCorrectable.Rate.ToString(StringManipulations.ExponentialFormatRx));
      dataTable[3].State = queryGfpChannelStatisticRx.GetMemberState(/*ClassPropertyName*/"ErrorTHecCorrectable");

      IError errorTHecUncorrectable = queryGfpStatisticRx.GetError(EGfpErrorTypeRx.GfpErrorTypeRxTHecUncorrectable);
      dataTable[4][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.ThecUncorr"));
      dataTable[4][1] = new Report8100TableRowLedItem(errorTHecUncorrectable.HistoryState);
      dataTable[4][2] = new Report8100TableRowItem(errorTHecUncorrectable.ErroredSeconds.ToString());
      dataTable[4][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator),
            "{0}", errorTHecUncorrectable.Count));
      dataTable[4][4] = new Report8100TableRowItem(errorTHecUncorrectable.Rate.ToString(StringManipulations.ExponentialFormatRx));
      dataTable[4].State = queryGfpStatisticRx.GetMemberState(/*ClassPropertyName*/"ErrorTHecUncorrectable");

      // The FCS row reads the channel query's Fcs error type but is labelled with the Pfcs
      // resource key.
      IError errorPfcs = queryGfpChannelStatisticRx.GetError(EGfpChannelErrorTypeRx.GfpChannelErrorTypeRxFcs);
      dataTable[5][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.Gfp.Channel.Pfcs"));
      dataTable[5][1] = new Report8100TableRowLedItem(errorPfcs.HistoryState);
      dataTable[5][2] = new Report8100TableRowItem(errorPfcs.ErroredSeconds.ToString());
      dataTable[5][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator),
            "{0}", errorPfcs.Count));
      dataTable[5][4] = new Report8100TableRowItem(errorPfcs.Rate.ToString(StringManipulations.ExponentialFormatRx));
      dataTable[5].State = queryGfpChannelStatisticRx.GetMemberState(/*ClassPropertyName*/"ErrorPFcs");

      AddComponent(dataTable);
    }
  }
}
