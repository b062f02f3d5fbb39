/*
 * Adds Ping-specific behaviour to the start/stop presenter. A start is refused until DHCP is
 * ready, and each accepted start clears the previous ping records. When a test stops, the
 * connection, remote and DTS status decide whether the stop ends directly or a report reminder is
 * posted to the UI through Invokable.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

using IStartStopModelProvider = Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider;
using System.Windows.Forms;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public class PingStartStopPresenter : StartStopPresenter
	{
		private readonly IPingStartStopModelProvider m_modelProvider;

		public PingStartStopPresenter(IStartStopView view, IInvokable invokable, IGlobalizationServices globalizationServices, IMainFormService mainFormService, IPingStartStopModelProvider startStopModelProvider, IViewActivationService viewActivationService, IStartStopViewIDLayoutParam startStopViewIDLayoutParam, IReportService reportService)
			: base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
		{
			Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
			m_modelProvider = startStopModelProvider;
		}

		/// <summary>
		/// Returning false leaves the test unstarted and keeps the old ping records.
		/// </summary>
		protected override bool OnStartPressed()
		{
			bool dhcpReady;
			dhcpReady = CheckDhcpStatus();
			if (!dhcpReady)
			{
				return false;
			}
			m_modelProvider.PingModel.ClearPingRecords();
			return true;
		}

		protected override void OnTestStopped()
		{
			// Two cases call EndTestStop: connected with remote up, or connected with remote down
			// and DTS up. Two cases set the report feature name and post RequestShowReminder:
			// connected with remote and DTS both down, or not connected.
			bool status;
			if (m_modelProvider != null)
			{
				status = ConnectionStatus;
				if (status)
				{
					status = RemoteStatus;
					if (!status)
					{
						status = DTSStatus;
						if (!status)
						{
							// The feature name is set before the reminder is posted, so the
							// reminder runs with the ping report's short name.
							ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
							MethodInvoker methodInvoker = new MethodInvoker(RequestShowReminder);
							Invokable.BeginInvoke(methodInvoker);
							return;
						}
					}
					EndTestStop();
					return;
				}
				ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
				Invokable.BeginInvoke(new MethodInvoker(RequestShowReminder));
			}
		}

		protected override void OnShowReportReminder()
		{
			ReportService.ShowReminder(m_modelProvider);
		}
	}
}
