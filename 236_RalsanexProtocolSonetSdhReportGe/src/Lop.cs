/*
 * Builds the receive and transmit report sections for the low order path, made of fixed-size
 * tables whose cells are filled from query objects over the XML input and a given path. The two
 * top-level sections pick a title by node type and then add subsections that each build one table
 * in their constructor. The whole table is filled when the constructor runs, so nothing needs to
 * be called afterwards. In the Rx injection and alarm/error tables, the translation keys differ
 * between SDH and SONET paths. Each row gets a State taken from the query member that supplied its
 * value, and many member names are passed as literal strings that must match the query's members.
 */
using System;
using System.Xml;
using System.Text;

using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;

using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100 {

	#region Report8100SectionLowOrderPathRx
	/// <summary>
	/// Top-level receive section for the low order path that groups the injection, alarm and error
	/// subsections.
	/// </summary>
	public class ReportSectionLowOrderPathRx : Report8100Section {
		#region Constructors-Destructors
		/// <summary>
		/// Sets the title from the application translator, then builds and adds the three
		/// subsections.
		/// </summary>
		public ReportSectionLowOrderPathRx(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			// Report Title
			if (DataPathBuilder.IsSdhNode(xPath)){
				Title = translator.GetString("Application8100.Title.SDHNode.LOPRx");
			} else {
				Title = translator.GetString("Application8100.Title.SONETNode.LOPRx");
			}
			// The subsections are passed the base class's XPath property rather than the xPath
			// argument.
			ReportSectionLowOrderPathRxInjection injection		= new ReportSectionLowOrderPathRxInjection(inputData, XPath);
			ReportSectionLowOrderPathRxStatisticAlarms alarms	= new ReportSectionLowOrderPathRxStatisticAlarms(inputData, XPath);
			ReportSectionLowOrderPathRxStatisticErrors errors	= new ReportSectionLowOrderPathRxStatisticErrors(inputData, XPath);
			// Subsections are added in the order errors, alarms, injection, which differs from the
			// order in which they are constructed.
			this.AddComponent(errors);
			this.AddComponent(alarms);
			this.AddComponent(injection);
		}
		#endregion
	}
	#endregion
	#region Report8100SectionLowOrderPathRxInjection
	/// <summary>
	/// Receive-side J2 trace table comparing the received trace with the expected trace settings.
	/// </summary>
	public class ReportSectionLowOrderPathRxInjection : Report8100Section {

		#region Constructors-Destructors
		/// <summary>
		/// Builds a five-row, two-column table: a heading row, then received message, expected
		/// format, expected message and the TIM monitoring flag.
		/// </summary>
		public ReportSectionLowOrderPathRxInjection(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator domainTranslator		  = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Report Title
			Title = domainTranslator.GetString("SonetSdh.Trace.J2Trace");
			// Query Data
			QueryLopStatisticRx lopStatisticRx = new QueryLopStatisticRx(inputData, xPath);
			// Two queries are used: the statistics query supplies the received trace and its
			// format, and the injection query supplies the expected format, message and TIM flag.
			QueryLopInjectionRx lopInjectionRx = new QueryLopInjectionRx(inputData, xPath);
			// Table Component
			Report8100Table ComponentLopInjectionRx = new Report8100Table(5, 2, false, true);
			// Setting The Table Heading
			ComponentLopInjectionRx[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			ComponentLopInjectionRx[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			// Received Message
			string receivedTrace = String.Empty;
			// The received trace is formatted by the format the statistics query reports; for any
			// other format value, receivedTrace stays empty.
			switch(lopStatisticRx.TraceFormat) {
				case ETraceFormat.TraceFormat16Byte:
					TraceFormatInfo tf16 = new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16);
					// The 16-byte trace gets a single leading space before formatting with
					// Format16; the 64-byte trace is formatted as it is.
					receivedTrace = String.Format(tf16, "{0}", " " + lopStatisticRx.Trace);
					break;
				case ETraceFormat.TraceFormat64Byte:
					TraceFormatInfo tf64 = new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64);
					receivedTrace = String.Format(tf64, "{0}", lopStatisticRx.Trace);
					break;
			}
			ComponentLopInjectionRx[1][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.ReceivedMessage"));
			ComponentLopInjectionRx[1][1] = new Report8100TableRowItem(receivedTrace);
			// State for this row comes from the statistics query, while the rows below take their
			// state from the injection query.
			ComponentLopInjectionRx[1].State = lopStatisticRx.GetMemberState("Trace");
			// Expected Trace Format
			string expectedTraceFormat = StringManipulations.GetStringFromEnumValue(lopInjectionRx.ExpectedTraceFormat.GetType(), (long) lopInjectionRx.ExpectedTraceFormat, domainTranslator, "SonetSdh.Trace.Formats");
			ComponentLopInjectionRx[2][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.ExpectedFormat"));
			ComponentLopInjectionRx[2][1] = new Report8100TableRowItem(expectedTraceFormat);
			ComponentLopInjectionRx[2].State = lopInjectionRx.GetMemberState("ExpectedTraceFormat");
			// Expected Message
			ComponentLopInjectionRx[3][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.ExpectedMessage"));
			// The expected message is fetched for the expected format, not for the format of the
			// received trace.
			ComponentLopInjectionRx[3][1] = new Report8100TableRowItem(lopInjectionRx.GetExpectedTrace(lopInjectionRx.ExpectedTraceFormat));
			// Every expected format other than 16-byte takes its state from the "ExpectedTrace64"
			// member.
			if (lopInjectionRx.ExpectedTraceFormat == ETraceFormat.TraceFormat16Byte) {
				ComponentLopInjectionRx[3].State = lopInjectionRx.GetMemberState("ExpectedTrace16");
			} else {
				ComponentLopInjectionRx[3].State = lopInjectionRx.GetMemberState("ExpectedTrace64");
			}
			// TIMV ENABLED / DISABLED
			string enableTimv = string.Empty;
			// An SDH path uses "SonetSdh.Trace.EnableTimv" as its label key; any other path uses
			// the ".Sonet." variant.
			if (DataPathBuilder.IsSdh(XPath)) {
				enableTimv = "SonetSdh.Trace.EnableTimv";
			} else {
				enableTimv = "SonetSdh.Trace.Sonet.EnableTimv";
			}
			ComponentLopInjectionRx[4][0] = new Report8100TableRowItem(domainTranslator.GetString(enableTimv));
			// TimMonitoringStatus is shown as a check box instead of text.
			ComponentLopInjectionRx[4][1] = new Report8100TableRowCheckBoxItem(lopInjectionRx.TimMonitoringStatus);
			ComponentLopInjectionRx[4].State = lopInjectionRx.GetMemberState("TimMonitoringStatus");
			this.AddComponent(ComponentLopInjectionRx);
		}
		#endregion
	}
	#endregion
	#region Report8100SectionLowOrderPathRxStatisticAlarms
	/// <summary>
	/// Receive-side alarm table for the low order path, with history LED and alarmed seconds per
	/// alarm type.
	/// </summary>
	public class ReportSectionLowOrderPathRxStatisticAlarms : Report8100Section {

		#region Constructors-Destructors
		/// <summary>
		/// Fills ten alarm rows, each taken from GetAlarm for one ELopAlarmType, below a heading
		/// row.
		/// </summary>
		public ReportSectionLowOrderPathRxStatisticAlarms(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator domainTranslator       = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Report Title
			Title = presentationTranslator.GetString("Protocol.Statistics.AlarmAnalysis");
			// Query Data
			QueryLopStatisticRx lopStatisticRx = new QueryLopStatisticRx(inputData, xPath);
			// Table Component
			Report8100Table ComponentLopStatisticRxAlarm = new Report8100Table(10 + 1, 3, false, true);
			// Setting The Table Heading
			ComponentLopStatisticRxAlarm[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
			ComponentLopStatisticRxAlarm[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
			ComponentLopStatisticRxAlarm[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			// Path Alarms
			StringBuilder alarmPrefix = new StringBuilder("SonetSdh.Alarms.Lop.");
			// Builds Sonet/SDH On and Off, because of the difference in this name (Section OH Tx - Line Overhead)
			if (!DataPathBuilder.IsSdh(XPath)) {
				alarmPrefix.Append("Sonet.");
			}
			// Each row repeats one pattern: translated name from prefix plus enum name, LED from
			// HistoryState, AlarmedSeconds as text, and State from the member named "Alarm" plus
			// the type suffix.
			IAlarm alarmAis = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeAis);
			ComponentLopStatisticRxAlarm[1][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeAis"));
			ComponentLopStatisticRxAlarm[1][1] = new Report8100TableRowLedItem(alarmAis.HistoryState);
			ComponentLopStatisticRxAlarm[1][2] = new Report8100TableRowItem(alarmAis.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[1].State = lopStatisticRx.GetMemberState("AlarmAis");
			IAlarm alarmLop = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeLop);
			ComponentLopStatisticRxAlarm[2][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeLop"));
			ComponentLopStatisticRxAlarm[2][1] = new Report8100TableRowLedItem(alarmLop.HistoryState);
			ComponentLopStatisticRxAlarm[2][2] = new Report8100TableRowItem(alarmLop.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[2].State = lopStatisticRx.GetMemberState("AlarmLop");
			IAlarm alarmRdi = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeRdi);
			ComponentLopStatisticRxAlarm[3][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeRdi"));
			ComponentLopStatisticRxAlarm[3][1] = new Report8100TableRowLedItem(alarmRdi.HistoryState);
			ComponentLopStatisticRxAlarm[3][2] = new Report8100TableRowItem(alarmRdi.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[3].State = lopStatisticRx.GetMemberState("AlarmRdi");
			IAlarm alarmRfi = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeRfi);
			ComponentLopStatisticRxAlarm[4][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeRfi"));
			ComponentLopStatisticRxAlarm[4][1] = new Report8100TableRowLedItem(alarmRfi.HistoryState);
			ComponentLopStatisticRxAlarm[4][2] = new Report8100TableRowItem(alarmRfi.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[4].State = lopStatisticRx.GetMemberState("AlarmRfi");
			IAlarm alarmTim = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeTim);
			ComponentLopStatisticRxAlarm[5][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeTim"));
			ComponentLopStatisticRxAlarm[5][1] = new Report8100TableRowLedItem(alarmTim.HistoryState);
			ComponentLopStatisticRxAlarm[5][2] = new Report8100TableRowItem(alarmTim.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[5].State = lopStatisticRx.GetMemberState("AlarmTim");
			IAlarm alarmPlm = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypePlm);
			ComponentLopStatisticRxAlarm[6][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypePlm"));
			ComponentLopStatisticRxAlarm[6][1] = new Report8100TableRowLedItem(alarmPlm.HistoryState);
			ComponentLopStatisticRxAlarm[6][2] = new Report8100TableRowItem(alarmPlm.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[6].State = lopStatisticRx.GetMemberState("AlarmPlm");
			IAlarm alarmUneq = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeUneq);
			ComponentLopStatisticRxAlarm[7][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeUneq"));
			ComponentLopStatisticRxAlarm[7][1] = new Report8100TableRowLedItem(alarmUneq.HistoryState);
			ComponentLopStatisticRxAlarm[7][2] = new Report8100TableRowItem(alarmUneq.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[7].State = lopStatisticRx.GetMemberState("AlarmUneq");
			// The last three rows are the ERDI variants, VSD, VCD and VPD, which fill rows 8 to
			// 10.
			IAlarm alarmErdiVsd = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeErdiVsd);
			ComponentLopStatisticRxAlarm[8][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeErdiVsd"));
			ComponentLopStatisticRxAlarm[8][1] = new Report8100TableRowLedItem(alarmErdiVsd.HistoryState);
			ComponentLopStatisticRxAlarm[8][2] = new Report8100TableRowItem(alarmErdiVsd.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[8].State = lopStatisticRx.GetMemberState("AlarmErdiVsd");
			IAlarm alarmErdiVcd = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeErdiVcd);
			ComponentLopStatisticRxAlarm[9][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeErdiVcd"));
			ComponentLopStatisticRxAlarm[9][1] = new Report8100TableRowLedItem(alarmErdiVcd.HistoryState);
			ComponentLopStatisticRxAlarm[9][2] = new Report8100TableRowItem(alarmErdiVcd.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[9].State = lopStatisticRx.GetMemberState("AlarmErdiVcd");
			IAlarm alarmErdiVpd = lopStatisticRx.GetAlarm(ELopAlarmType.LopAlarmTypeErdiVpd);
			ComponentLopStatisticRxAlarm[10][0] = new Report8100TableRowItem(domainTranslator.GetString(alarmPrefix.ToString() + "LopAlarmTypeErdiVpd"));
			ComponentLopStatisticRxAlarm[10][1] = new Report8100TableRowLedItem(alarmErdiVpd.HistoryState);
			ComponentLopStatisticRxAlarm[10][2] = new Report8100TableRowItem(alarmErdiVpd.AlarmedSeconds.ToString());
			ComponentLopStatisticRxAlarm[10].State = lopStatisticRx.GetMemberState("AlarmErdiVpd");
			this.AddComponent(ComponentLopStatisticRxAlarm);
		}
		#endregion
	}
	#endregion
	#region Report8100SectionLowOrderPathRxStatisticErrors
	/// <summary>
	/// Receive-side error table for the low order path, with history, errored seconds, count and
	/// rate per error type.
	/// </summary>
	public class ReportSectionLowOrderPathRxStatisticErrors : Report8100Section {

		#region Constructors-Destructors
		/// <summary>
		/// Fills two error rows, BIP and REI, below a five-column heading row.
		/// </summary>
		public ReportSectionLowOrderPathRxStatisticErrors(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator domainTranslator       = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Report Title
			Title = presentationTranslator.GetString("Protocol.Statistics.ErrorAnalysis");
			// Query Data
			QueryLopStatisticRx lopStatisticRx = new QueryLopStatisticRx(inputData, xPath);
			// Table Component
			Report8100Table ComponentLopStatisticRxError = new Report8100Table(3, 5, false, true);
			// Settings The Table Heading
			ComponentLopStatisticRxError[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Alarm"));
			ComponentLopStatisticRxError[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.H"));
			ComponentLopStatisticRxError[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			ComponentLopStatisticRxError[0][3] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Count"));
			ComponentLopStatisticRxError[0][4] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Rate"));
			// Path Errors
			StringBuilder errorPrefix = new StringBuilder("SonetSdh.Errors.Lop.");
			// Builds Sonet/SDH On and Off, because of the difference in this name (Section OH Tx - Line Overhead)
			if (!DataPathBuilder.IsSdh(XPath)) {
				// The prefix works as in the alarm table: non-SDH paths add "Sonet.", so a SONET
				// BIP key is "SonetSdh.Errors.Lop.Sonet.LopErrorTypeBip".
				errorPrefix.Append("Sonet.");
			}
			// BIP row; its state comes from the member "ErrorBip2", not from one named after the
			// enum type.
			IError errorBip	= lopStatisticRx.GetError(ELopErrorType.LopErrorTypeBip);
			ComponentLopStatisticRxError[1][0] = new Report8100TableRowItem(domainTranslator.GetString(errorPrefix.ToString() + "LopErrorTypeBip"));
			ComponentLopStatisticRxError[1][1] = new Report8100TableRowLedItem(errorBip.HistoryState);
			ComponentLopStatisticRxError[1][2] = new Report8100TableRowItem(errorBip.ErroredSeconds.ToString());
			// The count is formatted through CountFormatInfo, which is bound to the presentation
			// translator, and the rate uses the ExponentialFormatRx format string.
			ComponentLopStatisticRxError[1][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator), "{0}", errorBip.Count));
			ComponentLopStatisticRxError[1][4] = new Report8100TableRowItem(errorBip.Rate.ToString(StringManipulations.ExponentialFormatRx));
			ComponentLopStatisticRxError[1].State = lopStatisticRx.GetMemberState("ErrorBip2");
			// REI row, filled the same way as BIP, with state taken from the member "ErrorRei".
			IError errorRei	= lopStatisticRx.GetError(ELopErrorType.LopErrorTypeRei);
			ComponentLopStatisticRxError[2][0] = new Report8100TableRowItem(domainTranslator.GetString(errorPrefix.ToString() + "LopErrorTypeRei"));
			ComponentLopStatisticRxError[2][1] = new Report8100TableRowLedItem(errorRei.HistoryState);
			ComponentLopStatisticRxError[2][2] = new Report8100TableRowItem(errorRei.ErroredSeconds.ToString());
			ComponentLopStatisticRxError[2][3] = new Report8100TableRowItem(String.Format(new CountFormatInfo(presentationTranslator), "{0}", errorRei.Count));
			ComponentLopStatisticRxError[2][4] = new Report8100TableRowItem(errorRei.Rate.ToString(StringManipulations.ExponentialFormatRx));
			ComponentLopStatisticRxError[2].State = lopStatisticRx.GetMemberState("ErrorRei");
			this.AddComponent(ComponentLopStatisticRxError);
		}
		#endregion
	}
	#endregion
	#region Report8100SectionLowOrderPathTx
	/// <summary>
	/// Top-level transmit section for the low order path that groups the injection, alarm and error
	/// subsections.
	/// </summary>
	public class ReportSectionLowOrderPathTx : Report8100Section {
		#region Constructors-Destructors
		public ReportSectionLowOrderPathTx(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
			// Report Title
			if (DataPathBuilder.IsSdhNode(xPath)){
				Title = translator.GetString("Application8100.Title.SDHNode.LOPTx");
			} else {
				Title = translator.GetString("Application8100.Title.SONETNode.LOPTx");
			}
			ReportSectionLowOrderPathTxInjection injection   = new ReportSectionLowOrderPathTxInjection(inputData, XPath);
			ReportSectionLowOrderPathTxInjectionAlarms alarm = new ReportSectionLowOrderPathTxInjectionAlarms(inputData, XPath);
			ReportSectionLowOrderPathTxInjectionErrors errosr = new ReportSectionLowOrderPathTxInjectionErrors(inputData, XPath);
			// The transmit section adds alarms first, then errors, then injection, while the
			// receive section adds errors before alarms.
			this.AddComponent(alarm);
			this.AddComponent(errosr);
			this.AddComponent(injection);
		}
		#endregion
	}
	#endregion
	#region Report8100SectionLowOrderPathTxInjection
	/// <summary>
	/// Transmit-side J2 trace table showing whether trace insertion is enabled, its format and the
	/// message sent.
	/// </summary>
	public class ReportSectionLowOrderPathTxInjection : Report8100Section {
		#region Constructors-Destructors
		/// <summary>
		/// Builds a four-row, two-column table from a single injection query: a heading row, then
		/// enable, format and message.
		/// </summary>
		public ReportSectionLowOrderPathTxInjection(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator domainTranslator		  = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Query Data
			QueryLopInjection query = new QueryLopInjection(inputData, xPath);
			// Report Title
			Title = domainTranslator.GetString("SonetSdh.Trace.J2Trace");
			// Table Component
			Report8100Table ComponentLopInjectionTx = new Report8100Table(4, 2, false, true);
			// Setting the table heading
			ComponentLopInjectionTx[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			ComponentLopInjectionTx[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			// Trace Information
			bool traceStatus = query.TraceStatus;
			ComponentLopInjectionTx[1][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.EnableTrace"));
			ComponentLopInjectionTx[1][1] = new Report8100TableRowCheckBoxItem(traceStatus);
			ComponentLopInjectionTx[1].State = query.GetMemberState("TraceStatus");
			ETraceFormat traceFormat = query.TraceFormat;
			ComponentLopInjectionTx[2][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.Format"));
			// The format enum is translated under the "SonetSdh.Trace.Formats" prefix, the same
			// prefix the receive table uses for the expected format.
			ComponentLopInjectionTx[2][1] = new Report8100TableRowItem(StringManipulations.GetStringFromEnumValue(typeof (ETraceFormat), (long) traceFormat, domainTranslator, "SonetSdh.Trace.Formats"));
			ComponentLopInjectionTx[2].State = query.GetMemberState("TraceFormat");
			ComponentLopInjectionTx[3][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.Message"));
			// Only the message row depends on the format; for a format other than 16 or 64 byte,
			// its value cell and State are left unset.
			switch(traceFormat) {
				case ETraceFormat.TraceFormat16Byte:
					// As on the receive side, the 16-byte trace gets one leading space before
					// formatting with Format16, and its state comes from "Trace16".
					ComponentLopInjectionTx[3][1] = new Report8100TableRowItem(String.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16), "{0}", " " + query.GetTrace(ETraceFormat.TraceFormat16Byte)));
					ComponentLopInjectionTx[3].State = query.GetMemberState("Trace16");
					break;
				case ETraceFormat.TraceFormat64Byte:
					// The 64-byte trace is formatted without a leading space, and its state comes
					// from "Trace64".
					ComponentLopInjectionTx[3][1] = new Report8100TableRowItem(String.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64), "{0}", query.GetTrace(ETraceFormat.TraceFormat64Byte)));
					ComponentLopInjectionTx[3].State = query.GetMemberState("Trace64");
					break;
			}
			this.AddComponent(ComponentLopInjectionTx);
		}
		#endregion
	}
	#endregion
}
