/*
 * Adds through-mode rules to the generic start/stop presenter for what follows a stopped test.
 * OnTestStopped either posts RequestShowReminder through the invokable or calls EndTestStop
 * straight away. Before posting the reminder, it names the current report feature from the model
 * provider's report generator. OnShowReportReminder hands the same model provider to the report
 * service's ShowReminder.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Start Stop presenter for ThroughMode Feature.
    /// This class handles the Start and Stop function.
    /// </summary>
    public class ThroughModeStartStopPresenter : StartStopPresenter
    {
        #region Variables
        /// <summary>
        /// Also passed to the base constructor. It is kept here typed as the through-mode provider
        /// so its ReportGenerator can be reached.
        /// </summary>
        private readonly IThroughModeStartStopModelProvider m_modelProvider;
        #endregion
           
        #region Constructor
        public ThroughModeStartStopPresenter(IStartStopView view, IInvokable invokable, IGlobalizationServices globalizationServices, IMainFormService mainFormService, IThroughModeStartStopModelProvider startStopModelProvider, IViewActivationService viewActivationService , Ralsanex.Protocol.Application.Core.IStartStopViewIDLayoutParam startStopViewIDLayoutParam , IReportService reportService)
            : base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
        {
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
            m_modelProvider = startStopModelProvider;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Override function to show the report reminder only when not connected,
        /// or when both DTS and remote are off.
        /// </summary>
        protected override void OnTestStopped()
        {
            // Not connected gives a reminder. Connected with remote and DTS both off also gives a
            // reminder. Connected with either remote or DTS on skips the reminder and ends the
            // stop directly. With no model provider, nothing happens.
            if (m_modelProvider != null)
            {
                if (ConnectionStatus == false)
                {
                    // The feature name is set before the reminder is posted, so it is in place
                    // when RequestShowReminder runs later on the invokable.
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    System.Windows.Forms.MethodInvoker showReminderDelegate = new System.Windows.Forms.MethodInvoker(RequestShowReminder);
                    Invokable.BeginInvoke(showReminderDelegate);
                }
                else
                {
                    if (RemoteStatus == false && DTSStatus == false)
                    {
                        ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                        System.Windows.Forms.MethodInvoker showReminderDelegate = new System.Windows.Forms.MethodInvoker(RequestShowReminder);
                        Invokable.BeginInvoke(showReminderDelegate);
                    }
                    else
                    {
                        this.EndTestStop();
                    }
                }
            }
        }

        protected override void OnShowReportReminder()
        {
            // The reminder gets the through-mode model provider rather than a generic one.
            ReportService.ShowReminder(m_modelProvider);
        }

        #endregion
    }
}
