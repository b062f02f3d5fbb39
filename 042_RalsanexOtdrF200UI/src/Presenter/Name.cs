/*
 * Supplies fixed string keys as read-only static properties, each returning text equal to its own
 * name. Keeping them in one place lets different parts of the UI refer to the same key without
 * repeating literals. Renaming a property leaves its string unchanged. Changing a string changes
 * the key itself, so every place that stores or looks up that key must agree.
 */
using Ralsanex.Otdr.F200.UI.Presenter;
namespace Ralsanex.Otdr.F200.UI.Presenter
{
	static class Name
	{
		internal static string CreateBidirectional
		{
			get { return "CreateBidirectional"; }
		}
		internal static string Event
		{
			get { return "Event"; }
		}
		internal static string Graphic
		{
			get { return "Graphic"; }
		}
		internal static string ThreadException
		{
			get { return "ThreadException"; }
		}
		internal static string StatusBar
		{
			get { return "StatusBar"; }
		}
		internal static string Summary
		{
			get { return "Summary"; }
		}
		internal static string SummaryDetails
		{
			get { return "SummaryDetails"; }
		}
		internal static string ThresholdApplyWavelength
		{
			get { return "ThresholdApplyWavelength"; }
		}
		internal static string ThresholdSetup
		{
			get { return "ThresholdSetup"; }
		}
		internal static string TraceInfo
		{
			get { return "TraceInfo"; }
		}
		internal static string Spans
		{
			get { return "Spans"; }
		}
		internal static string TraceAnalysisSettings
		{
			get { return "TraceAnalysisSettings"; }
		}
		internal static string EventSetup
		{
			get { return "EventSetup"; }
		}
		internal static string EditTrace
		{
			get { return "EditTrace"; }
		}
		internal static string JobInfoSettings
		{
			get { return "JobInfoSettings"; }
		}
		internal static string GeneralSetup
		{
			get { return "GeneralSetup"; }
		}
	}
}
