/*
 * Builds the transmit-side GFP channel section of an 8100 report from XML input.
 * ReportSectionGfpChannelTx nests a configuration section, an alarm-injection section and an
 * error-injection section, added in that order. The configuration and injection subsections each
 * build a query object over inputData at xPath and fill a Report8100Table with an Item/Value
 * header in row 0. Each data row takes its State from GetMemberState by a property-name string.
 * The automated and manual error sections use the same injection query type. They differ in the
 * EErrorGenerationMode passed to GetErrorType and in the rows they show.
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
  /// Top-level transmit section: its title comes from the application translator. All of its
  /// content lives in the nested sections.
  /// </summary>
  public class ReportSectionGfpChannelTx : Report8100Section
  {
    public ReportSectionGfpChannelTx(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
      Title = applicationTranslator.GetString("Application8100.Title.GFPChannelTx");

      // Children get the base XPath property; unlike the receive side, none of them appends
      // /GfpChannel.
      ReportSectionGfpChannelTxConfig reportSectionGfpChannelTxConfig = new ReportSectionGfpChannelTxConfig(inputData, XPath);
      AddComponent(reportSectionGfpChannelTxConfig);

      ReportSectionGfpChannelTxInjectionAlarms reportSectionGfpChannelTxInjectionAlarms = new ReportSectionGfpChannelTxInjectionAlarms(inputData, XPath);
      ReportSectionGfpChannelTxInjectionErrors reportSectionGfpChannelTxInjectionErrors = new ReportSectionGfpChannelTxInjectionErrors(inputData, XPath);
      AddComponent(reportSectionGfpChannelTxInjectionAlarms);
      AddComponent(reportSectionGfpChannelTxInjectionErrors);

    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelTxConfig : Report8100Section
  {
    public ReportSectionGfpChannelTxConfig(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Common.Configuration");

      // The configuration query reads from xPath itself, not from a GfpChannel child node as the
      // receive configuration does.
      QueryGfpChannelConfigurationTx queryGfpChannelConfigurationTx = new QueryGfpChannelConfigurationTx(inputData, xPath);

      // Four rows: the header, then two FCS checkboxes and the CID as text, the same layout as the
      // receive configuration.
      Report8100Table dataTable = new Report8100Table(4, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      dataTable[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Channel.CmfFcs"));
      // The generation flag is shown as a checkbox rather than as translated Enabled/Disabled
      // text.
      dataTable[1][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelConfigurationTx.ClientMgtPfiGenerationStatus);
      dataTable[1].State = queryGfpChannelConfigurationTx.GetMemberState(/*ClassPropertyName*/"ClientMgtPfiGenerationStatus");

      dataTable[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Channel.CdfFcs"));
      dataTable[2][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelConfigurationTx.ClientDataPfiGenerationStatus);
      dataTable[2].State = queryGfpChannelConfigurationTx.GetMemberState(/*ClassPropertyName*/"ClientDataPfiGenerationStatus");

      dataTable[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Cid"));
      dataTable[3][1] = new Report8100TableRowItem(queryGfpChannelConfigurationTx.Cid.ToString());
      dataTable[3].State = queryGfpChannelConfigurationTx.GetMemberState(/*ClassPropertyName*/"Cid");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelTxInjectionAlarms : Report8100Section
  {
    public ReportSectionGfpChannelTxInjectionAlarms(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.AlarmGeneration");

      // One injection query feeds all four data rows, and each row's state is looked up on the
      // same instance.
      QueryGfpChannelInjection queryGfpChannelInjection = new QueryGfpChannelInjection(inputData, xPath);

      // Five rows: the header, then the CMF UPI type, the period, the user-defined UPI and the
      // on/off status.
      Report8100Table dataTable = new Report8100Table(5, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      // The UPI type is turned into text through its runtime enum type, its int value and the
      // channel CMF UPI key prefix.
      string gctmUpiAsString = StringManipulations.GetStringFromEnumValue(queryGfpChannelInjection.ManagementFrameUpiValue.GetType(), (int)queryGfpChannelInjection.ManagementFrameUpiValue,
            sonetTranslator, "SonetSdh.Channel.CmfUpi");
      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
      dataTable[1][1] = new Report8100TableRowItem(gctmUpiAsString);
      // The state key is the literal string ClientManagementFrameUpiValue. GetMemberState matches
      // this string, not the name of the property read above.
      dataTable[1].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"ClientManagementFrameUpiValue");

      dataTable[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Channel.Period"));
      // The interval is shown with plain ToString() and no unit text.
      dataTable[2][1] = new Report8100TableRowItem(queryGfpChannelInjection.ManagementFrameInterval.ToString());
      dataTable[2].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"ClientManagementFrameInterval");

      dataTable[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Gfp.Channel.UserDefinedUpi"));
      // The user-defined UPI passes through SuiConversion.ConvertBase with the decimal and binary
      // base constants and Binary8Length, not through ToString().
      dataTable[3][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(queryGfpChannelInjection.ManagementFrameUserDefinedUpiValue,
            SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary8Length));
      dataTable[3].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"ClientManagementFrameUserDefinedUpiValue");

      // Alarm on/off is shown as translated text here, whereas the error injection sections below
      // show their generation status as checkboxes.
      string onOffAsString = (queryGfpChannelInjection.ManagementFrameStatus ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled");
      dataTable[4][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
      dataTable[4][1] = new Report8100TableRowItem(presentationTranslator.GetString(onOffAsString));
      dataTable[4].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"ClientManagementFrameStatus");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelTxInjectionErrorAuto : Report8100Section
  {
    /// <summary>
    /// Automated error section: type, rate, continuous mode and on/off status in a five-row table.
    /// </summary>
    public ReportSectionGfpChannelTxInjectionErrorAuto(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.Automated");

      QueryGfpChannelInjection queryGfpChannelInjection = new QueryGfpChannelInjection(inputData, xPath);

      Report8100Table dataTable = new Report8100Table(5, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      // GetErrorType is called twice in automated mode, once for the enum type and once for the
      // integer value passed to the lookup.
      string gctmErrorTypeAsString = StringManipulations.GetStringFromEnumValue(queryGfpChannelInjection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType(),
            (int)queryGfpChannelInjection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator,
            "SonetSdh.Errors.Channel");
      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
      dataTable[1][1] = new Report8100TableRowItem(gctmErrorTypeAsString);
      dataTable[1].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorType");

      dataTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
      // The injected rate uses the transmit exponential format string, as the electrical-port
      // automated section does.
      dataTable[2][1] = new Report8100TableRowItem(queryGfpChannelInjection.AutomatedErrorRate.ToString(StringManipulations.ExponentialFormatTx));
      dataTable[2].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorRate");

      dataTable[3][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Injection.Continuous"));
      // Continuous mode appears only in the automated section, as a checkbox.
      dataTable[3][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelInjection.AutomatedErrorContinuousModeStatus);
      dataTable[3].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorContinuousModeStatus");

      dataTable[4][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
      // The generation status is a checkbox here, not the Enabled/Disabled text used by the
      // alarm-injection section.
      dataTable[4][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelInjection.AutomatedErrorGenerationStatus);
      dataTable[4].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"AutomatedErrorGenerationStatus");

      AddComponent(dataTable);
    }
  }
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  //------------------------------------------------------------------------------
  public class ReportSectionGfpChannelTxInjectionErrorManual : Report8100Section
  {
    /// <summary>
    /// Manual error section: type, amount and an on/off checkbox. This gives four rows, one more
    /// than the electrical-port manual section.
    /// </summary>
    public ReportSectionGfpChannelTxInjectionErrorManual(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = presentationTranslator.GetString("Protocol.Injection.Manual");

      QueryGfpChannelInjection queryGfpChannelInjection = new QueryGfpChannelInjection(inputData, xPath);

      Report8100Table dataTable = new Report8100Table(4, 2, false, true);

      dataTable[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
      dataTable[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

      // Follows the automated section's pattern, but with ErrorGenerationModeManual and the
      // channel error key prefix.
      string errorTypeAsString = StringManipulations.GetStringFromEnumValue(queryGfpChannelInjection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual).GetType(),
            (int)queryGfpChannelInjection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator,
            "SonetSdh.Errors.Channel");
      dataTable[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
      dataTable[1][1] = new Report8100TableRowItem(errorTypeAsString);
      dataTable[1].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"ManualErrorType");

      dataTable[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Amount"));
      // The amount is shown with plain ToString(), with no count format provider.
      dataTable[2][1] = new Report8100TableRowItem(queryGfpChannelInjection.AmountOfManualErrors.ToString());
      dataTable[2].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"AmountOfManualErrors");

      dataTable[3][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
      // ManualErrorGenerationStatus has its own state key, separate from the automated status used
      // by the sibling section.
      dataTable[3][1] = new Report8100TableRowCheckBoxItem(queryGfpChannelInjection.ManualErrorGenerationStatus);
      dataTable[3].State = queryGfpChannelInjection.GetMemberState(/*ClassPropertyName*/"ManualErrorGenerationStatus");

      AddComponent(dataTable);
    }
  }
}
