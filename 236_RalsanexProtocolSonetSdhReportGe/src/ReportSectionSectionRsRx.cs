/*
 * Builds the regenerator-section receive part of the report from the XML data. The top section
 * picks an SDH or SONET title from the path and adds three child sections: error analysis for B1,
 * alarm analysis for SEF, LOF and TIM, and the J0 trace settings. Each child reads its values
 * through regenerator-section query objects on the same document and path, and marks each data row
 * with the state the query reports for the matching member name.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;
using System.Text;
using Ralsanex.Protocol.SonetSdh.Instrument8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class ReportSectionSectionRsRx : Report8100Section
	{
		public ReportSectionSectionRsRx (XmlDocument inputData, string xPath) : base (inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager ().ApplicationTranslator;

			// The title key is chosen by whether the path denotes an SDH node; any other path gets
			// the SONET title.
			if (DataPathBuilder.IsSdhNode (xPath))
			{
				this.Title = applicationTranslator.GetString ("Application8100.Title.SDHNode.RSRx");
			}
			else
			{
				this.Title = applicationTranslator.GetString ("Application8100.Title.SONETNode.RSRx");
			}

			// The children receive the XPath property rather than the xPath argument, so they use
			// whatever path the base constructor stored.
			ReportSectionSectionRsRxInjection           injection  = new ReportSectionSectionRsRxInjection (inputData, XPath);
			ReportSectionSectionRsRxStatisticAlarms     statisticA = new ReportSectionSectionRsRxStatisticAlarms (inputData, XPath);
			ReportSectionSectionRsRxStatisticErrors     statisticE = new ReportSectionSectionRsRxStatisticErrors (inputData, XPath);			
			
			// Components are added as errors, alarms, then injection, independent of the order in
			// which they were built.
			AddComponent(statisticE);
			AddComponent(statisticA);
            AddComponent(injection);
		}
	}

	public class ReportSectionSectionRsRxInjection : Report8100Section
	{
		public ReportSectionSectionRsRxInjection (XmlDocument inputData, string xPath) : base (inputData, xPath)
		{
			Translator			  presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			  sonetTranslator		 = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = sonetTranslator.GetString ("SonetSdh.Trace.J0Trace");
			
			// Two queries read the same path: one for measured statistics such as the received
			// trace and its format, one for the expected settings.
			QueryRegeneratorSectionStatisticRx      statisticRx   = new QueryRegeneratorSectionStatisticRx (inputData, xPath);
			QueryRegeneratorSectionInjectionRx      injectionRx   = new QueryRegeneratorSectionInjectionRx (inputData, xPath);
			// A header row plus four rows: received trace, expected format, expected message and
			// TIM monitoring.
			Report8100Table   table       = new Report8100Table(5, 2, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

			// Analysis received trace
			string receivedTrace    = string.Empty;
			ETraceFormat receivedTraceFormat = statisticRx.TraceFormat;
			
			// Only the 16-byte and 64-byte formats produce text; any other format leaves the
			// received trace empty.
			switch (receivedTraceFormat) 
			{
				case ETraceFormat.TraceFormat16Byte: // hexadecimal
                    TraceFormatInfo traceFormat = new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16);
                    // The 16-byte trace is prefixed with a space before formatting, while the
                    // 64-byte trace is passed as it is.
                    receivedTrace = string.Format(traceFormat, "{0}", " " + statisticRx.Trace);
					break;
				case ETraceFormat.TraceFormat64Byte:    // ascii
					TraceFormatInfo traceFormat64 = new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64);
                    receivedTrace = string.Format(traceFormat64, "{0}", statisticRx.Trace);
                    break;
			}

			table[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Trace.ReceivedMessage"));
			table[1][1] = new Report8100TableRowItem(receivedTrace);
			table[1].State = statisticRx.GetMemberState("Trace");

			// Analysing Expected Format
			string traceFormatString = StringManipulations.GetStringFromEnumValue (injectionRx.ExpectedTraceFormat.GetType(), (long)injectionRx.ExpectedTraceFormat, sonetTranslator , "SonetSdh.Trace.Formats");
			table[2][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Trace.ExpectedFormat"));
			table[2][1] = new Report8100TableRowItem( traceFormatString );
			table[2].State = injectionRx.GetMemberState("ExpectedTraceFormat");

			// Analysing Expected Message
			table[3][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Trace.ExpectedMessage"));
			// The expected message is fetched for the expected format itself, so the text and the
			// row state below follow the same format choice.
			table[3][1] = new Report8100TableRowItem(injectionRx.GetExpectedTrace(injectionRx.ExpectedTraceFormat));

			// Any format other than 16-byte, including unlisted ones, takes its state from
			// ExpectedTrace64.
			if (injectionRx.ExpectedTraceFormat == ETraceFormat.TraceFormat16Byte) // hexadecimal
			{
				table[3].State = injectionRx.GetMemberState("ExpectedTrace16");
			} 
			else 
			{
				table[3].State = injectionRx.GetMemberState("ExpectedTrace64");
			}

			// Analysing TIM Monitoring Status
			string timMonitoringStatus = string.Empty;
			
			// The label key differs between SDH and SONET paths; the checkbox value and its state
			// are the same for both.
			if (DataPathBuilder.IsSdh (XPath)) 
			{
				timMonitoringStatus = "SonetSdh.Trace.EnableTimS";
			} 
			else 
			{
				timMonitoringStatus = "SonetSdh.Trace.Sonet.EnableTimS";
			}
			table[4][0] = new Report8100TableRowItem(sonetTranslator.GetString(timMonitoringStatus));
			table[4][1] = new Report8100TableRowCheckBoxItem(injectionRx.TimMonitoringStatus);
			table[4].State = injectionRx.GetMemberState("TimMonitoringStatus");

			// Setting section
			AddComponent(table);
		}
	}

	public class ReportSectionSectionRsRxStatisticAlarms : Report8100Section
	{
		public ReportSectionSectionRsRxStatisticAlarms (XmlDocument inputData, string xPath) : 
			base (inputData, xPath)
		{
			Translator			  presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			  sonetTranslator		 = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Statistics.AlarmAnalysis");
			
			QueryRegeneratorSectionStatisticRx      statisticRx = new QueryRegeneratorSectionStatisticRx(inputData, xPath);
			// A header row plus one row each for SEF, LOF and TIM, in three columns: name, history
			// LED and alarmed seconds.
			Report8100Table   table     = new Report8100Table(4, 3, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
			table[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));

			// Label keys are this prefix plus the enum member name; for a SONET path the SEF key
			// becomes SonetSdh.Alarms.RegeneratorSection.Sonet.RegSectionAlarmTypeSef.
			StringBuilder  section  = new StringBuilder ("SonetSdh.Alarms.RegeneratorSection.");

			if (!DataPathBuilder.IsSdh (XPath))
			{
				section.Append ("Sonet.");
			}


			// Analysing SEF alarms
			IAlarm     alarmSef       = statisticRx.GetAlarm (ERegeneratorSectionAlarmType.RegSectionAlarmTypeSef);

			table[1][0] = new Report8100TableRowItem(sonetTranslator.GetString(section.ToString() + "RegSectionAlarmTypeSef"));
			// The LED shows the alarm's history state and the next cell its alarmed-second count
			// as plain text.
			table[1][1] = new Report8100TableRowLedItem(alarmSef.HistoryState);
			table[1][2] = new Report8100TableRowItem(alarmSef.AlarmedSeconds.ToString());
			table[1].State = statisticRx.GetMemberState("AlarmSef");

			// Analysing LOF alarms
			IAlarm     alarmLof       = statisticRx.GetAlarm (ERegeneratorSectionAlarmType.RegSectionAlarmTypeLof);

			table[2][0] = new Report8100TableRowItem(sonetTranslator.GetString(section.ToString() + "RegSectionAlarmTypeLof"));
			table[2][1] = new Report8100TableRowLedItem(alarmLof.HistoryState);
			table[2][2] = new Report8100TableRowItem(alarmLof.AlarmedSeconds.ToString());
			table[2].State = statisticRx.GetMemberState("AlarmLof");

			// Analysing TIM alarms
			IAlarm     alarmTim       = statisticRx.GetAlarm (ERegeneratorSectionAlarmType.RegSectionAlarmTypeTim);

			table[3][0] = new Report8100TableRowItem(sonetTranslator.GetString(section.ToString() + "RegSectionAlarmTypeTim"));
			table[3][1] = new Report8100TableRowLedItem(alarmTim.HistoryState);
			table[3][2] = new Report8100TableRowItem(alarmTim.AlarmedSeconds.ToString());
			table[3].State = statisticRx.GetMemberState("AlarmTim");
			
			// Setting section
			AddComponent(table);
		}
	}

	public class ReportSectionSectionRsRxStatisticErrors : Report8100Section
	{
		public ReportSectionSectionRsRxStatisticErrors (XmlDocument inputData, string xPath) :
			base (inputData, xPath)
		{
			Translator			  presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator			  sonetTranslator		 = TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title = presentationTranslator.GetString("Protocol.Statistics.ErrorAnalysis");
			
			QueryRegeneratorSectionStatisticRx      statisticRx = new QueryRegeneratorSectionStatisticRx(inputData, xPath);
			// Two rows of five columns: a header and the single B1 row with history LED, errored
			// seconds, count and rate.
			Report8100Table   table     = new Report8100Table(2, 5, false, true);

			// Initializing table
			table[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
			table[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
			table[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			table[0][3] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Count"));
			table[0][4] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));

			// Analysing B1 errors
			IError     errorB1       = statisticRx.GetError (ERegeneratorSectionErrorType.RegSectionErrorTypeB1);

			table[1][0] = new Report8100TableRowItem(sonetTranslator.GetString("SonetSdh.Errors.RegeneratorSection.RegSectionErrorTypeB1"));
			table[1][1] = new Report8100TableRowLedItem(errorB1.HistoryState);
			table[1][2] = new Report8100TableRowItem(errorB1.ErroredSeconds.ToString());
			// The count is formatted through a CountFormatInfo built from the presentation
			// translator rather than plain ToString.
			table[1][3] = new Report8100TableRowItem (string.Format (new CountFormatInfo(presentationTranslator), "{0}", errorB1.Count));
			// The rate uses the receive-side exponential format string.
			table[1][4] = new Report8100TableRowItem (errorB1.Rate.ToString (StringManipulations.ExponentialFormatRx));
			table[1].State = statisticRx.GetMemberState("ErrorB1");
			
			// Setting section
			AddComponent(table);
		}
	}
}
