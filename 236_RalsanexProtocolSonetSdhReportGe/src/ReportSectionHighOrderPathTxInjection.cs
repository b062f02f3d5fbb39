using System;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Translator = Ralsanex.Kernos.Globalization.Translator;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100 {
	/// <summary>
	/// Declared nowhere; added by ReportSectionHighOrderPathTx. Written after ReportSectionLowOrderPathTxInjection
	/// (Lop.cs): the J1 trace table of the transmit side (trace enabled flag, format and message) from the high
	/// order path injection.
	/// </summary>
	public class ReportSectionHighOrderPathTxInjection : Report8100Section {
		#region Constructors-Destructors
		public ReportSectionHighOrderPathTxInjection(XmlDocument inputData, string xPath) : base(inputData, xPath) {
			// Translator
			Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator domainTranslator		  = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Query Data
			QueryHopInjection query = new QueryHopInjection(inputData, xPath);
			// Report Title
			Title = domainTranslator.GetString("SonetSdh.Trace.J1Trace");
			// Table Component
			Report8100Table ComponentHopInjectionTx = new Report8100Table(4, 2, false, true);
			// Setting the table heading
			ComponentHopInjectionTx[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
			ComponentHopInjectionTx[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));
			// Trace Information
			bool traceStatus = query.TraceStatus;
			ComponentHopInjectionTx[1][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.EnableTrace"));
			ComponentHopInjectionTx[1][1] = new Report8100TableRowCheckBoxItem(traceStatus);
			ComponentHopInjectionTx[1].State = query.GetMemberState("TraceStatus");
			ETraceFormat traceFormat = query.TraceFormat;
			ComponentHopInjectionTx[2][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.Format"));
			ComponentHopInjectionTx[2][1] = new Report8100TableRowItem(StringManipulations.GetStringFromEnumValue(typeof (ETraceFormat), (long) traceFormat, domainTranslator, "SonetSdh.Trace.Formats"));
			ComponentHopInjectionTx[2].State = query.GetMemberState("TraceFormat");
			ComponentHopInjectionTx[3][0] = new Report8100TableRowItem(domainTranslator.GetString("SonetSdh.Trace.Message"));
			// The message cell and state are set only for 16- or 64-byte formats. For any other
			// format, row 3 has a label but no value.
			switch(traceFormat) {
				case ETraceFormat.TraceFormat16Byte:
					// As on the receive side, the 16-byte trace gets a leading space before
					// formatting.
					ComponentHopInjectionTx[3][1] = new Report8100TableRowItem(String.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16), "{0}", " " + query.GetTrace(ETraceFormat.TraceFormat16Byte)));
					ComponentHopInjectionTx[3].State = query.GetMemberState("Trace16");
					break;
				case ETraceFormat.TraceFormat64Byte:
					ComponentHopInjectionTx[3][1] = new Report8100TableRowItem(String.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64), "{0}", query.GetTrace(ETraceFormat.TraceFormat64Byte)));
					ComponentHopInjectionTx[3].State = query.GetMemberState("Trace64");
					break;
			}
			this.AddComponent(ComponentHopInjectionTx);
		}
		#endregion
	}
}
