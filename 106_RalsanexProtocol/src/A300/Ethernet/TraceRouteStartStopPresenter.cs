/*
 * Adapts the shared start/stop presenter to trace route. Start is refused when the DHCP check
 * fails; otherwise the previous trace route records are cleared. On stop, the presenter either
 * shows the report reminder or ends the stop directly, depending on connection, remote and DTS
 * state.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;


namespace Ralsanex.Protocol.A300.Ethernet
{
	public class TraceRouteStartStopPresenter : StartStopPresenter
	{
		private readonly ITraceRouteStartStopModelProvider m_modelProvider;

		public TraceRouteStartStopPresenter(IStartStopView view, IInvokable invokable, IGlobalizationServices globalizationServices, IMainFormService mainFormService, ITraceRouteStartStopModelProvider startStopModelProvider, IViewActivationService viewActivationService, IStartStopViewIDLayoutParam startStopViewIDLayoutParam, IReportService reportService)
			: base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
		{
			Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
			m_modelProvider = startStopModelProvider;
		}

		protected override bool OnStartPressed()
		{
			// A failed DHCP check returns false before any records are cleared, so earlier results
			// survive a refused start.
			if (!CheckDhcpStatus())
				return false;

			m_modelProvider.TraceRouteModel.ClearTraceRouteRecords();

			return true;
		}

		protected override void OnTestStopped()
		{
			if (m_modelProvider == null)
				return;

			// Connected with neither remote nor DTS active leads to the reminder. Connected with
			// either one active ends the stop at once. Not connected always leads to the reminder.
			if (ConnectionStatus)
			{
				if (RemoteStatus == false && DTSStatus == false)
				{
					ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
					// The report short name is set as the current feature first, then
					// RequestShowReminder is posted with BeginInvoke so it runs later through the
					// invokable rather than inside this call.
					MethodInvoker showReminderInvoker = new MethodInvoker(RequestShowReminder);
					Invokable.BeginInvoke(showReminderInvoker);

				}
				else
					EndTestStop();
			}
			else
			{
				ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
				MethodInvoker showReminderInvoker = new MethodInvoker(RequestShowReminder);
				Invokable.BeginInvoke(showReminderInvoker);
			}
		}

		protected override void OnShowReportReminder()
		{
			// Passes the model provider so the reminder can reach this scenario's report
			// generator.
			ReportService.ShowReminder(m_modelProvider);
		}
	}
}
