/*
 * Builds the regenerator-section transmit part of the report from the XML data. The top section
 * chooses an SDH or SONET title and adds alarm generation, error injection and J0 trace sections;
 * error injection is itself a container for a manual and an automated table. Each table section
 * creates its own regenerator-section injection query on the same document and path, fills a
 * header row and one row per setting, and sets row states from the query's state for the matching
 * member name.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;
using System.Text;
using Ralsanex.Protocol.SonetSdh.Instrument8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class ReportSectionSectionRsTx : Report8100Section
	{
		public ReportSectionSectionRsTx (XmlDocument inputData, string xPath) : base (inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager ().ApplicationTranslator;

			// The title key depends on whether the path names an SDH node; every other path gets
			// the SONET title.
			if (DataPathBuilder.IsSdhNode (xPath))
			{
				this.Title = applicationTranslator.GetString ("Application8100.Title.SDHNode.RSTx");
			}
			else
			{
				this.Title = applicationTranslator.GetString ("Application8100.Title.SONETNode.RSTx");
			}

			// Children get the XPath property rather than the raw argument, so they share whatever
			// path the base constructor stored.
			ReportSectionSectionRsTxInjection           injection = new ReportSectionSectionRsTxInjection (inputData, XPath);
			ReportSectionSectionRsTxInjectionAlarms     alarms    = new ReportSectionSectionRsTxInjectionAlarms (inputData, XPath);
			ReportSectionSectionRsTxInjectionErrors     errors    = new ReportSectionSectionRsTxInjectionErrors (inputData, XPath);			
			
			// Added in the order alarms, errors, injection, which differs from the order they are
			// built in.
			AddComponent(alarms);
			AddComponent(errors);
            AddComponent(injection);
		}
	}

	public class ReportSectionSectionRsTxInjection : Report8100Section
	{
		public ReportSectionSectionRsTxInjection (XmlDocument inputData, string xPath) : base (inputData, xPath)
		{
			Translator			      presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			      sonetTranslator		 = TranslatorManager.GetTranslatorManager().SonetTranslator;

			QueryRegeneratorSectionInjection      injection  = new QueryRegeneratorSectionInjection(inputData, xPath);

			this.Title = sonetTranslator.GetString ("SonetSdh.Trace.J0Trace");
			
			// A header row plus three rows: trace enable checkbox, trace format and trace message.
			Report8100Table   table       = new Report8100Table(4, 2, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			// Analysing trace status
			bool      traceStatus   = injection.TraceStatus;
			table[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Trace.EnableTrace"));
			table[1][1] = new Report8100TableRowCheckBoxItem(traceStatus);
			// Row state comes from the query's TraceStatus member; the other rows follow the same
			// pattern with their own member names.
			table[1].State = injection.GetMemberState("TraceStatus");

			// Analysing Format
			table[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Trace.Format"));
			ETraceFormat    traceFormat  = injection.TraceFormat;
			// The format enum is turned into a translated name using keys under
			// SonetSdh.Trace.Formats, with its numeric value passed as a long.
			string          traceFormatSz = StringManipulations.GetStringFromEnumValue (traceFormat.GetType(), (long)traceFormat, sonetTranslator, "SonetSdh.Trace.Formats");
			table[2][1] = new Report8100TableRowItem(traceFormatSz);
			table[2].State = injection.GetMemberState("TraceFormat");

			// Analysing Trace
			table[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Trace.Message"));

			// The message row's value and state are set only for the 16-byte and 64-byte formats;
			// any other format leaves both unset.
			switch (traceFormat) 
			{
				case ETraceFormat.TraceFormat16Byte: // hexadecimal
                    TraceFormatInfo traceFormat16 = new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16);
                    // The 16-byte trace is prefixed with a space before formatting, as on the
                    // receive side; the 64-byte trace below is passed unchanged.
                    table[3][1] = new Report8100TableRowItem(string.Format(traceFormat16, "{0}", " " + injection.GetTrace(ETraceFormat.TraceFormat16Byte)));
					// Row state comes from the member that holds the trace for this format,
					// Trace16 here and Trace64 below.
					table[3].State = injection.GetMemberState("Trace16");
					break;
				case ETraceFormat.TraceFormat64Byte: 
                    TraceFormatInfo traceFormat64 = new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64);
                    table[3][1] = new Report8100TableRowItem(string.Format(traceFormat64, "{0}", injection.GetTrace(ETraceFormat.TraceFormat64Byte)));
                    table[3].State = injection.GetMemberState("Trace64");
					break;
			}

			// Setting section
			AddComponent(table);
		}
	}

	public class ReportSectionSectionRsTxInjectionAlarms : Report8100Section
	{
		public ReportSectionSectionRsTxInjectionAlarms (XmlDocument inputData, string xPath) : 
			base (inputData, xPath)
		{
			Translator			      presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			      sonetTranslator		 = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Injection.AlarmGeneration");
			
			QueryRegeneratorSectionInjection      injection = new QueryRegeneratorSectionInjection(inputData, xPath);
			// A header row plus an alarm type row and an on/off row.
			Report8100Table   table     = new Report8100Table(3, 2, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			// Analysing alarms type
			StringBuilder	sectionKeyName   = new StringBuilder ("SonetSdh.Alarms.RegeneratorSection");

			if (!DataPathBuilder.IsSdh (XPath)) 
			{
				sectionKeyName.Append (".Sonet");
			}

			// The configured alarm type enum is converted to its translated name under that
			// prefix.
			string    alarmTypeSz    = StringManipulations.GetStringFromEnumValue (injection.AlarmType.GetType(), (long)injection.AlarmType, sonetTranslator, sectionKeyName.ToString());
			table[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			table[1][1] = new Report8100TableRowItem(alarmTypeSz);
			table[1].State = injection.GetMemberState("AlarmType");

			bool status = injection.AlarmGenerationStatus;
			// True selects the Enabled key and false the Disabled key, so the cell shows
			// translated text rather than a checkbox.
			string    statusSz = (status) ? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";

			table[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff"));
			table[2][1] = new Report8100TableRowItem(presentationTranslator.GetString(statusSz) );
			table[2].State = injection.GetMemberState("AlarmGenerationStatus");

			// Setting section
			AddComponent(table);
		}
	}

	/// <summary>
	/// Shows the automated error injection settings: the error type generated, its rate, whether it
	/// runs continuously and whether generation is on.
	/// </summary>
	public class ReportSectionSectionRsTxInjectionErrorAuto : Report8100Section
	{
		public ReportSectionSectionRsTxInjectionErrorAuto (XmlDocument inputData, string xPath) : 
			base (inputData, xPath)
		{
			Translator			      presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			      sonetTranslator		 = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Injection.Automated");
			
			QueryRegeneratorSectionInjection      injection = new QueryRegeneratorSectionInjection(inputData, xPath);
			// A header row plus four rows: error type, rate, continuous mode and on/off.
			Report8100Table   table     = new Report8100Table(5, 2, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			// Analysing error type
			string    errorTypeSz    = StringManipulations.GetStringFromEnumValue (injection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated).GetType (), (long)injection.GetErrorType(EErrorGenerationMode.ErrorGenerationModeAutomated), sonetTranslator , "SonetSdh.Errors.RegeneratorSection");
			table[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			table[1][1] = new Report8100TableRowItem(errorTypeSz);
			table[1].State = injection.GetMemberState("AutomatedErrorType");

			// Analysing rate type
			table[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
			// The rate uses the transmit-side exponential format string, not the receive-side one
			// used for measured rates.
			table[2][1] = new Report8100TableRowItem(injection.AutomatedErrorRate.ToString (StringManipulations.ExponentialFormatTx));
			table[2].State = injection.GetMemberState("AutomatedErrorRate");

			// Analysing Continuous Mode Status
			table[3][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Injection.Continuous") );
			// Continuous mode and generation status are both shown as checkboxes built from their
			// boolean values.
			table[3][1] = new Report8100TableRowCheckBoxItem(injection.AutomatedErrorContinuousModeStatus);
			table[3].State = injection.GetMemberState("AutomatedErrorContinuousModeStatus");

			// Analysing Ongoing Status
			table[4][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Presentation.OnOff") );
			table[4][1] = new Report8100TableRowCheckBoxItem(injection.AutomatedErrorGenerationStatus);
			table[4].State = injection.GetMemberState("AutomatedErrorGenerationStatus");

			// Setting section
			AddComponent(table);
		}
	}

	/// <summary>
	/// Shows the manual error injection settings: the error type and the amount of manual errors.
	/// </summary>
	public class ReportSectionSectionRsTxInjectionErrorManual : Report8100Section
	{
		public ReportSectionSectionRsTxInjectionErrorManual (XmlDocument inputData, string xPath) : 
			base (inputData, xPath)
		{
			Translator			   presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			   sonetTranslator		  = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Injection.Manual");
			
			QueryRegeneratorSectionInjection      injection  = new QueryRegeneratorSectionInjection(inputData, xPath);
			// A header row plus error type and amount rows.
			Report8100Table   table      = new Report8100Table(3, 2, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			// Analysing error type
			string errorTypeSz = StringManipulations.GetStringFromEnumValue (injection.GetErrorType (EErrorGenerationMode.ErrorGenerationModeManual).GetType (), (long)injection.GetErrorType (EErrorGenerationMode.ErrorGenerationModeManual), sonetTranslator , "SonetSdh.Errors.RegeneratorSection");
			table[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Type"));
			table[1][1] = new Report8100TableRowItem(errorTypeSz);
			table[1].State = injection.GetMemberState("ManualErrorType");

			// Analysing amount type
			table[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Amount"));
			// The amount is shown with plain ToString, with no count formatting.
			table[2][1] = new Report8100TableRowItem(injection.AmountOfManualErrors.ToString ());
			table[2].State = injection.GetMemberState("AmountOfManualErrors");

			// Setting section
			AddComponent(table);
		}
	}

	public class ReportSectionSectionRsTxInjectionErrors : Report8100Section
	{
		public ReportSectionSectionRsTxInjectionErrors (XmlDocument inputData, string xPath) : 
			base (inputData, xPath)
		{
			Translator			   presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Injection.ErrorInjection");

			// This section has no table of its own; it only groups the manual table and, after it,
			// the automated table.
			ReportSectionSectionRsTxInjectionErrorManual     manualInjection    = new ReportSectionSectionRsTxInjectionErrorManual (inputData,XPath);
			ReportSectionSectionRsTxInjectionErrorAuto       automatedInjection = new ReportSectionSectionRsTxInjectionErrorAuto (inputData,XPath);

			AddComponent (manualInjection);
			AddComponent (automatedInjection);

		}
	}

}
