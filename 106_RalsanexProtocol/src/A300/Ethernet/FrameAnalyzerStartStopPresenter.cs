/*
 * Adapts the shared start/stop presenter to the frame analyzer. Once registered, notifications
 * from the traffic stream model cache its network layer type, and the start check reads that
 * cached value. Start is refused only when a network layer is set and the DHCP check also fails.
 * On stop, the report reminder is posted through the invokable, unless the presenter is connected
 * with remote or DTS status; in that case the stop ends at once.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public class FrameAnalyzerStartStopPresenter : StartStopPresenter
    {
        #region Constructor

        public FrameAnalyzerStartStopPresenter(IStartStopView view, IInvokable invokable,
                            IGlobalizationServices globalizationServices, IMainFormService mainFormService,
                            IFrameAnalyzerStartStopModelProvider startStopModelProvider,
                            IViewActivationService viewActivationService, IStartStopViewIDLayoutParam startStopViewIDLayoutParam,
                            IReportService reportService)
            : base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService,
                    startStopViewIDLayoutParam, reportService)
        {
            // The base class also receives this provider; the typed copy kept here gives access to
            // the traffic stream model and the report generator.
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");

            m_modelProvider = startStopModelProvider;
        }
        #endregion

        #region StartStopPresenter Implementation

        protected override void OnRegisterStartStopModelsForNotification()
        {
            // Links UpdateValuesFromTrafficStreamModel to the traffic stream model so that
            // m_networkLayerType follows its network layer type.
            RegisterBaseObjectForNotification(m_modelProvider.TrafficStreamModel, UpdateValuesFromTrafficStreamModel);
        }

        protected override bool OnStartPressed()
        {
            // Example: with layer None, CheckNetworkLayer is true and start proceeds without
            // calling CheckDhcpStatus. With a layer set and CheckDhcpStatus false, start is
            // refused.
            if (!CheckNetworkLayer() && !CheckDhcpStatus())
                return (false);

            return (true);
        }

        protected override void OnTestStopped()
        {
            if (null == m_modelProvider)
                return;

            // There are three outcomes. Connected with neither remote nor DTS status shows the
            // reminder. Connected with either one calls EndTestStop. Not connected shows the
            // reminder.
            if (ConnectionStatus)
            {
                if (!(RemoteStatus || DTSStatus))
                {
                    // The report name is set before the reminder is posted, so the reminder uses
                    // this feature's short name.
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    // For Report Name    
                    MethodInvoker stopTestDelegate = RequestShowReminder;
                    // BeginInvoke posts RequestShowReminder through the invokable and returns
                    // without waiting for it.
                    Invokable.BeginInvoke(stopTestDelegate);
                }
                else
                {
                    EndTestStop();
                }
            }

            else
            {
                // For Report Name    
                ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                MethodInvoker stopTestDelegate = RequestShowReminder;
                Invokable.BeginInvoke(stopTestDelegate);
            }
        }

        protected override void OnShowReportReminder()
        {
            // Passes the model provider to the report service, which shows the reminder.
            ReportService.ShowReminder(m_modelProvider);
        }
        #endregion

        private void UpdateValuesFromTrafficStreamModel(IBaseObject baseobject)
        {
            var trafficStreamInjection = baseobject as ITrafficStreamInjection;
            // Throws if the notified object is not an ITrafficStreamInjection.
            Guard.ThrowIfParamNull(trafficStreamInjection, "trafficStreamInjection");

            m_networkLayerType = trafficStreamInjection.NetworkLayerType;
        }


        private bool CheckNetworkLayer()
        {
            // Returns true only for TrafficStreamNetworkLayerNone; every other layer type returns
            // false.
            if (m_networkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone)
            {
                return (true);
            }

            return false;
        }

        #region private attributes

        private readonly IFrameAnalyzerStartStopModelProvider m_modelProvider;
        /// <summary>
        /// Holds the enum's default value until the first traffic stream notification arrives.
        /// </summary>
        private ETrafficStreamNetworkLayer m_networkLayerType;
        #endregion

    }
}
