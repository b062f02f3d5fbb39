using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	/// <summary>
	/// <see cref="BertStartStopPresenter"/> inherits from <see cref="StartStopPresenter"/>
	/// and it holds the references to BERT command center view and BERT start/stop model.
	/// </summary>
	public sealed class BertStartStopPresenter : StartStopPresenter
	{
		#region Fields

		private readonly IBertStartStopModelProvider m_modelProvider;
		private ETrafficStreamNetworkLayer m_networkLayerType;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BertStartStopPresenter" /> class.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <param name="invokable">The invokable.</param>
		/// <param name="globalizationServices">Globalization services.</param>
		/// <param name="mainFormService">MainForm service.</param>
		/// <param name="startStopModelProvider">Start stop model provider.</param>
		/// <param name="viewActivationService">View activation service.</param>
		/// <param name="startStopViewIDLayoutParam">Start stop view ID and layout parameter to controller.</param>
		/// <param name="reportService">ReportService.</param>
		public BertStartStopPresenter(IStartStopView view, IInvokable invokable, IGlobalizationServices globalizationServices, IMainFormService mainFormService, IBertStartStopModelProvider startStopModelProvider, IViewActivationService viewActivationService, IStartStopViewIDLayoutParam startStopViewIDLayoutParam, IReportService reportService)
			: base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
		{
			Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
			m_modelProvider = startStopModelProvider;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Registers the start/stop models for notification.
		/// </summary>
		protected override void OnRegisterStartStopModelsForNotification()
		{
			// Keeps the network layer type current, since the start check reads the value cached
			// from this model.
			RegisterBaseObjectForNotification(m_modelProvider.TrafficStreamModel, UpdateValuesFromTrafficStreamModel);
		}

		/// <summary>
		/// Called when the StartPressed event occurs.
		/// </summary>
		/// <returns>Returns true if the test can be started; otherwise, returns false.</returns>
		protected override bool OnStartPressed()
		{
			// Start is refused only when both checks fail, so a Raw network layer lets the test
			// start whatever the DHCP check says.
			if (!CheckNetworkLayer() && !CheckDhcpStatus())
				return false;

			// Setting this flag is what starts the measurement; returning true lets the base class
			// carry on with the start.
			m_modelProvider.SdtConfigurationModel.SdtMeasurementStatus.Value = true; //start sdt.

			return true;
		}

		/// <summary>
		/// Called when the StopPressed event occurs.
		/// </summary>
		/// <returns>Returns true if the test can be stopped; otherwise, returns false.</returns>
		protected override bool OnStopPressed()
		{
			// The flag is cleared only when set, so an idle measurement gets no redundant write.
			if (m_modelProvider.SdtConfigurationModel.SdtMeasurementStatus.Value)
			{
				m_modelProvider.SdtConfigurationModel.SdtMeasurementStatus.Value = false; //stop sdt.
			}

			return true;
		}

		/// <summary>
		/// Occurs when test stopped.
		/// </summary>
		protected override void OnTestStopped()
		{
			// Stops the measurement if it is still running, then either offers the report or ends
			// the stop directly.
			if (m_modelProvider != null)
			{
				if (m_modelProvider.SdtConfigurationModel.SdtMeasurementStatus.Value)
				{
					m_modelProvider.SdtConfigurationModel.SdtMeasurementStatus.Value = false; //stop sdt.
				}

				// With a connection but no remote or DTS control, the report reminder is offered;
				// under remote or DTS control the stop ends without it.
				if (ConnectionStatus)
				{
					if ((!RemoteStatus) && (!DTSStatus))
					{
						ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
						// Queued with BeginInvoke so the reminder is shown later through the
						// invokable rather than inside this stop handler.
						MethodInvoker methodInvoker = RequestShowReminder;
						Invokable.BeginInvoke(methodInvoker);
					}
					else
					{
						EndTestStop();
					}
				}
				else
				{
					// With no connection the reminder is always offered, whatever the remote and
					// DTS states are.
					ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
					MethodInvoker methodInvoker = RequestShowReminder;
					Invokable.BeginInvoke(methodInvoker);
				}
			}
		}

		/// <summary>
		/// Shows report reminder.
		/// </summary>
		protected override void OnShowReportReminder()
		{
			ReportService.ShowReminder(m_modelProvider);
		}

		/// <summary>
		/// Traffic stream model received event handler.
		/// </summary>
		/// <param name="baseobject">The received traffic stream model.</param>
		private void UpdateValuesFromTrafficStreamModel(IBaseObject baseobject)
		{
			ITrafficStreamInjection trafficStreamInjection = baseobject as ITrafficStreamInjection;
			// Any other model type throws here, so only traffic stream injections may be
			// registered with this handler.
			Guard.ThrowIfParamNull(trafficStreamInjection, "trafficStreamInjection");
			m_networkLayerType = trafficStreamInjection.NetworkLayerType;
		}

		#endregion

		#region Private Methodss

		private bool CheckNetworkLayer()
		{
			// Only the Raw layer passes this check.
			if (m_networkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone)
				return true;

			return false;
		}

		#endregion
	}
}
