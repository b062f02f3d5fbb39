/*
 * Wraps every link report from LinkReportTools.GetAllOlmDiagnostics in an information-level
 * OlmMessage tagged with the DIAGNOSTIC resource text, keeping the order the reports are
 * enumerated in.
 */
using System.Collections.Generic;
using Ralsanex.Olm;
using Ralsanex.Catalog.Olm.SyntaxTreeNode;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Olm.Tests
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
	public class DiagnosticTests
	{
		/// <summary>
		/// Each read builds a fresh list, so changes a caller makes to it are not seen by later
		/// reads.
		/// </summary>
		public static List<OlmMessage> Diagnostics
		{
			get
			{
				List<OlmMessage> olmMessageList = new List<OlmMessage>();
                foreach (LinkReport report in LinkReportTools.GetAllOlmDiagnostics)
				{
                    olmMessageList.Add(new OlmMessage(report.Description, report.Title, Ralsanex.Otdr.Globalization.Properties.Resources.DIAGNOSTIC, OlmMessage.MessageType.Information));
			   }
               return olmMessageList;
			}
		}
	}
}
