/*
 * Builds the transmit-side electrical port sections of an 8100 report from XML input. Each section
 * is a Report8100Section whose constructor does all the work. It takes translators from the shared
 * TranslatorManager, sets a localized title, and wraps the input document and XPath in a query
 * object. It then fills a Report8100Table whose row 0 is an Item/Value header and attaches the
 * table with AddComponent. Every data row also takes a State from the query's GetMemberState,
 * looked up by a property-name string. ReportSectionElectricalPortTxInjectionErrors builds no
 * table of its own; it nests the manual and automated error sections.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using System;
using System.Text;
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  /// <summary>
  /// Configuration section: a three-row table with the header, line coding and LBO. Each value is
  /// turned into text through its enum and a SONET resource-key prefix.
  /// </summary>
  public class ReportSectionElectricalPortTxConfig : Report8100Section
  {
    /// <summary>
    /// All content is built inside the constructor, so the section is complete when it returns.
    /// base(inputData, xPath) runs first, before any translator lookup.
    /// </summary>
    public ReportSectionElectricalPortTxConfig(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Common.Configuration");

      // The query object reads the configuration from inputData at xPath. The table rows below
      // take both their values and their states from this one instance.
      QueryElectricalConnectorConfigurationTx queryElectricalConnectorConfigurationTx = new QueryElectricalConnectorConfigurationTx(inputData, xPath);

      // The first two arguments match the rows and columns filled below: rows 0 to 2 and columns 0
      // to 1. Adding a row means raising the first argument too.
      Report8100Table dataTable = new Report8100Table(3, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      dataTable[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.ClockSync.LineCoding"));
      // The value is cast to int and passed with typeof(ELineCoding), the SONET translator and a
      // key prefix. The prefix here is the electrical-port one, while the row label above uses a
      // clock-sync key.
      string lineCodeAsString = StringManipulations.GetStringFromEnumValue(typeof(ELineCoding), (int)queryElectricalConnectorConfigurationTx.LineCoding, sonetTranslator, "SonetSdh.ElectricalPort.LineCoding");
      dataTable[1][1] = new Report8100TableRowItem(lineCodeAsString);
      // GetMemberState takes the property name as a plain string, so renaming LineCoding on the
      // query class will not update this lookup.
      dataTable[1].State = queryElectricalConnectorConfigurationTx.GetMemberState(/*ClassPropertyName*/"LineCoding");

      dataTable[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.ClockSync.Lbo"));
      // The LBO value uses a Tx-specific key prefix, separate from the clock-sync key used for its
      // row label.
      string lboAsString = StringManipulations.GetStringFromEnumValue(typeof(ELbo), (int)queryElectricalConnectorConfigurationTx.Lbo, sonetTranslator, "SonetSdh.ClockSync.Lbo.Tx");
      dataTable[2][1] = new Report8100TableRowItem(lboAsString);
      dataTable[2].State = queryElectricalConnectorConfigurationTx.GetMemberState(/*ClassPropertyName*/"Lbo");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  public class ReportSectionElectricalPortTxInjectionAlarms : Report8100Section
  {
    /// <summary>
    /// Alarm generation section: the alarm type comes from the injection query, and the on/off row
    /// is translated text, not a checkbox.
    /// </summary>
    public ReportSectionElectricalPortTxInjectionAlarms(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.AlarmGeneration");

      QueryElectricalConnectorInjection queryElectricalConnectorInjection = new QueryElectricalConnectorInjection(inputData, xPath);

      Report8100Table dataTable = new Report8100Table(3, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      EElectricalConnAlarmTypeRx electricalConnAlarmTypeRx = queryElectricalConnectorInjection.AlarmType;
      // Here the enum type comes from GetType() on the value itself. For an enum value that yields
      // the enum's own type, so it matches passing typeof(EElectricalConnAlarmTypeRx).
      string alarmTypeAsString = StringManipulations.GetStringFromEnumValue(electricalConnAlarmTypeRx.GetType(), (int)electricalConnAlarmTypeRx, sonetTranslator,
            "SonetSdh.Alarms.ElectricalPort");
      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
      dataTable[1][1] = new Report8100TableRowItem(alarmTypeAsString);
      dataTable[1].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"AlarmType");

      // The boolean status only selects one of two resource keys; the chosen key is translated
      // when the value cell is built. For example, true picks the Enabled key.
      string onOffAsString = (queryElectricalConnectorInjection.AlarmGenerationStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled");
      dataTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
      dataTable[2][1] = new Report8100TableRowItem(presentationTranslator.GetString(onOffAsString));
      dataTable[2].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"AlarmGenerationStatus");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  public class ReportSectionElectricalPortTxInjectionErrorAuto : Report8100Section
  {
    /// <summary>
    /// Automated error section: error type, rate and on/off status, all read from the injection
    /// query for automated mode, in a four-row table.
    /// </summary>
    public ReportSectionElectricalPortTxInjectionErrorAuto(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.Automated");

      QueryElectricalConnectorInjection queryElectricalConnectorInjection = new QueryElectricalConnectorInjection(inputData, xPath);

      Report8100Table dataTable = new Report8100Table(4, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
      // GetErrorType is asked for the automated mode; the manual section makes the same call with
      // the manual mode. Each section keys its row state by its own property name,
      // AutomatedErrorType here.
      EElectricalConnErrorType errorType = queryElectricalConnectorInjection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated);
      string errorTypeAsString = StringManipulations.GetStringFromEnumValue(errorType.GetType(), (int)errorType, sonetTranslator,
            "SonetSdh.Errors.ElectricalPort");
      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
      dataTable[1][1] = new Report8100TableRowItem(errorTypeAsString);
      dataTable[1].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorType");

      dataTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
      // The injected rate is formatted with the transmit exponential format string from
      // StringManipulations; receive-side statistics use the Rx variant instead.
      dataTable[2][1] = new Report8100TableRowItem(queryElectricalConnectorInjection.AutomatedErrorRate.ToString(StringManipulations.ExponentialFormatTx));
      dataTable[2].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorRate");

      string onOffAsString = (queryElectricalConnectorInjection.AutomatedErrorGenerationStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled");
      dataTable[3][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
      dataTable[3][1] = new Report8100TableRowItem(presentationTranslator.GetString(onOffAsString));
      dataTable[3].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorGenerationStatus");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  public class ReportSectionElectricalPortTxInjectionErrorManual : Report8100Section
  {
    /// <summary>
    /// Manual error section: error type and amount, with no on/off row, so its table has three rows
    /// rather than the automated section's four.
    /// </summary>
    public ReportSectionElectricalPortTxInjectionErrorManual(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.Manual");

      QueryElectricalConnectorInjection queryElectricalConnectorInjection = new QueryElectricalConnectorInjection(inputData, xPath);

      Report8100Table dataTable = new Report8100Table(3, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      EElectricalConnErrorType errorType = queryElectricalConnectorInjection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual);
      string errorTypeAsString = StringManipulations.GetStringFromEnumValue(errorType.GetType(), (int)errorType, sonetTranslator,
            "SonetSdh.Errors.ElectricalPort");
      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
      dataTable[1][1] = new Report8100TableRowItem(errorTypeAsString);
      dataTable[1].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"ManualErrorType");

      dataTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Amount"));
      // The amount is shown with plain ToString(), not through the CountFormatInfo provider used
      // for receive-side counts.
      dataTable[2][1] = new Report8100TableRowItem(queryElectricalConnectorInjection.AmountOfManualErrors.ToString());
      dataTable[2].State = queryElectricalConnectorInjection.GetMemberState(/*ClassPropertyName*/"AmountOfManualErrors");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  public class ReportSectionElectricalPortTxInjectionErrors : Report8100Section
  {
    /// <summary>
    /// Error injection group: it holds no table itself, only the manual and automated sections,
    /// added in that order.
    /// </summary>
    public ReportSectionElectricalPortTxInjectionErrors(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.ErrorInjection");

      // The child sections get the XPath property from the base rather than the xPath parameter.
      // Each child builds its own query over the same input document.
      ReportSectionElectricalPortTxInjectionErrorManual reportSectionElectricalPortTxInjectionErrorManual = new ReportSectionElectricalPortTxInjectionErrorManual(inputData, XPath);
      ReportSectionElectricalPortTxInjectionErrorAuto reportSectionElectricalPortTxInjectionErrorAuto = new ReportSectionElectricalPortTxInjectionErrorAuto(inputData, XPath);

      AddComponent(reportSectionElectricalPortTxInjectionErrorManual);
      AddComponent(reportSectionElectricalPortTxInjectionErrorAuto);
    }
  }
  //------------------------------------------------------------------------------
  public class ReportSectionElectricalPortTxStatisticSignal : Report8100Section
  {
    /// <summary>
    /// Signal analysis section: a two-row table holding the header and a single output-presence
    /// row.
    /// </summary>
    public ReportSectionElectricalPortTxStatisticSignal(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Statistics.SignalAnalysis");

      QueryElectricalConnectorStatisticTx queryElectricalConnectorStatisticTx = new QueryElectricalConnectorStatisticTx(inputData, xPath);

      Report8100Table dataTable = new Report8100Table(2, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.SignalAnalysis.OutputPresence"));
      // OutputStatus goes straight into a Report8100TableRowLedItem, so this cell is an LED item
      // rather than text.
      dataTable[1][1] = new Report8100TableRowLedItem(queryElectricalConnectorStatisticTx.OutputStatus);
      dataTable[1].State = queryElectricalConnectorStatisticTx.GetMemberState(/*ClassPropertyName*/"OutputStatus");

      AddComponent(dataTable);
    }
  }
}
