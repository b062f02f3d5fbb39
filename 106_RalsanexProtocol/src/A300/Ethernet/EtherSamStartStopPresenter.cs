/*
 * Drives the EtherSam start/stop button. It subscribes to the traffic stream model so it keeps the
 * current network layer type. It uses that value, together with the DTS, remote and connection
 * flags inherited from StartStopPresenter, to decide whether a start may proceed. After a stop it
 * loads the summary view. Depending on the same flags, it then either queues a report reminder
 * through the invokable or ends the stop directly. The reminder shown is built from the same model
 * provider.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public class EtherSamStartStopPresenter : StartStopPresenter
    {
        #region Private Member Variables

        private readonly IEtherSamStartStopModelProvider m_modelProvider;
        private readonly IStartStopViewIDLayoutParam m_layoutParam;
        /// <summary>
        /// Written only by UpdateValuesFromTrafficStreamModel. Until the first notification arrives
        /// it holds the enum's default value.
        /// </summary>
        private ETrafficStreamNetworkLayer m_networkLayerType;
        private readonly IViewActivationService m_viewActivationService;

        #endregion

        #region constructor

        public EtherSamStartStopPresenter(Ralsanex.Protocol.Application.UI.IStartStopView view,
                                           IInvokable invokable,
                                           IGlobalizationServices globalizationServices,
                                           IMainFormService mainFormService,
                                           IEtherSamStartStopModelProvider startStopModelProvider,
                                           IStartStopViewIDLayoutParam startStopViewIDLayoutParam,
                                           IViewActivationService viewActivationService,
                                           IReportService reportService) :
            base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
        {
            // The base constructor receives the same provider first, so the guard here runs only
            // after the base has been built.
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");

            this.m_modelProvider = startStopModelProvider;
            this.m_viewActivationService = viewActivationService;
            this.m_layoutParam = startStopViewIDLayoutParam;
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Ties traffic stream model changes to UpdateValuesFromTrafficStreamModel, which keeps
        /// m_networkLayerType current for CheckNetworkLayer.
        /// </summary>
        protected override void OnRegisterStartStopModelsForNotification()
        {
            base.RegisterBaseObjectForNotification(m_modelProvider.TrafficStreamModel, this.UpdateValuesFromTrafficStreamModel);
        }

        protected override bool OnStartPressed()
        {
            Trace.WriteLine("**********OnStartPressed ");

            // When both DTS and remote are active, the button is put back to Start and a warning
            // is shown before refusing the start.
            if (DTSStatus && RemoteStatus)
            {
                View.State = StartButtonState.Start;
                var message = Globalization.GetString(LanguageEtherSam.ID, "EtherSam.DTS.Message");
                var title = Globalization.GetString(LanguageEtherSam.ID, "EtherSam.DTS.Message.Title");
                MessageBox.ShowWithKeypadNavigation(message, title, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool isNetworkLayerEnabled = CheckNetworkLayer();
            Trace.WriteLine("**********OnStartPressed  : CheckNetworkLayer : " + isNetworkLayerEnabled);

            // With no network layer the start goes ahead without any DHCP check. With any other
            // layer, the base DHCP check decides. For example, if the layer is not None and
            // CheckDhcpStatus returns false, the start is refused.
            if (!isNetworkLayerEnabled)
            {
                bool isDhcpDiscoverAllowed = base.CheckDhcpStatus();
                Trace.WriteLine("**********OnStartPressed  : CheckDhcpStatus : " + isDhcpDiscoverAllowed);
                if (!isDhcpDiscoverAllowed)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Every branch loads the summary view. The reminder branches set the report feature name
        /// before queuing the reminder and do not call EndTestStop here. The other branches end the
        /// stop right away.
        /// </summary>
        protected override void OnTestStopped()
        {
            if (m_modelProvider == null)
                return;

            // When connected, only RemoteStatus chooses the branch. When not connected, the
            // reminder is queued unless both RemoteStatus and DTSStatus are true.
            if (ConnectionStatus == true)
            {
                if (RemoteStatus == false)
                {
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    JumpToSummaryPage();
                    MethodInvoker showReportReminder = new MethodInvoker(this.RequestShowReminder);
                    // BeginInvoke queues the reminder on the invokable instead of showing it
                    // inside this call.
                    this.Invokable.BeginInvoke(showReportReminder);
                    return;
                }
                else
                {
                    JumpToSummaryPage();
                    this.EndTestStop();
                    return;
                }
            }
            else
            {
                if (RemoteStatus == false || DTSStatus == false)
                {
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    JumpToSummaryPage();
                    MethodInvoker showReportReminder = new MethodInvoker(this.RequestShowReminder);
                    this.Invokable.BeginInvoke(showReportReminder);
                    return;
                }
                else
                {
                    JumpToSummaryPage();
                    this.EndTestStop();
                    return;
                }
            }
        }

        /// <summary>
        /// Loads the started view only when it is not already loaded, so repeated stops do not load
        /// it twice.
        /// </summary>
        private void JumpToSummaryPage()
        {
            if (!m_viewActivationService.IsViewLoaded(m_layoutParam.StartedViewIDToShow))
                m_viewActivationService.LoadView(m_layoutParam.StartedViewIDToShow);
        }


        protected override void OnShowReportReminder()
        {
            this.ReportService.ShowReminder(m_modelProvider);
        }

        #endregion

        private void UpdateValuesFromTrafficStreamModel(IBaseObject baseobject)
        {
            // A notifying object that is not an ITrafficStreamInjection becomes null and is
            // stopped by the guard.
            ITrafficStreamInjection trafficStreamInjection = baseobject as ITrafficStreamInjection;
            Guard.ThrowIfParamNull(trafficStreamInjection, "trafficStreamInjection");

            m_networkLayerType = trafficStreamInjection.NetworkLayerType;
        }

        /// <summary>
        /// True only for TrafficStreamNetworkLayerNone. OnStartPressed skips the DHCP check in that
        /// case.
        /// </summary>
        private bool CheckNetworkLayer()
        {
            if (m_networkLayerType == ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone)
                return true;
            return false;
        }
    }
}
