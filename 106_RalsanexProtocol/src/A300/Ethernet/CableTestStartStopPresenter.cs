using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.CableTest.Presentation;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Presenter for the Cable Test
    /// </summary>
    public sealed class CableTestStartStopPresenter : StartStopPresenter
    {
        /// <summary>
        /// The null check in the constructor ensures this is set, but OnTestStopped still checks it
        /// again.
        /// </summary>
        private readonly ICableTestStartStopModelProvider m_modelProvider;
        private readonly IClientApplicationInfo m_applicationInfo;
        /// <summary>Constructor.</summary>
        public CableTestStartStopPresenter(IStartStopView view,
                                           IInvokable invokable,
                                           IGlobalizationServices globalizationServices,
                                           IMainFormService mainFormService,
                                           ICableTestStartStopModelProvider startStopModelProvider,
                                           IViewActivationService viewActivationService,
                                           IStartStopViewIDLayoutParam startStopViewIDLayoutParam,
                                           IReportService reportService, 
                                           IClientApplicationInfo applicationInfo)
            : base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
        {
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
            // The parameter name passed to the guard differs from the real parameter name.
            Guard.ThrowIfParamNull(applicationInfo, "applicationArguments");
            m_modelProvider = startStopModelProvider;
            m_applicationInfo = applicationInfo;
        }

        /// <summary>
        /// Outside demo mode the button stays disabled until OnTestStopped enables it again, so a
        /// second start cannot be pressed while the test is stopping.
        /// </summary>
        protected override bool OnStartPressed()
        {
            // We can differenciate the conditions for Button Start, because, this condition can cause problems in Upgrade
            if (!m_applicationInfo.IsDemoModeEnabled)
            {
                // We disable the button here, we enable it again when the test really stops
                View.Enabled = false;
            }
            // Start always
            return true;
        }

        /// <summary>
        /// Returning false refuses the stop request. Outside demo mode, the button cannot stop the
        /// test.
        /// </summary>
        protected override bool OnStopPressed()
        {
            // We can differenciate the conditions for Button Stop, because, this condition can cause problems in Upgrade
            if (!m_applicationInfo.IsDemoModeEnabled)
            {
                // Don't stop
                return false;
            }
            // Always Stop in Demo Mode
            return true;
        }

        /// <summary>
        /// The button is enabled first, so even the early return below leaves it usable.
        /// </summary>
        protected override void OnTestStopped()
        {
            // The Start Stop button disabled at start is enabled again here
            EnableSartStopButton(true);

            if (m_modelProvider == null)
            {
                return;
            }
            // When connected, the reminder is shown only if the session is neither remote nor DTS;
            // otherwise the stop is finished directly, without a reminder.
            if( ConnectionStatus )
            {
                //Verify inside the remote case
                if ((false == RemoteStatus) && (false == DTSStatus))
                {
                    //Manage the report
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    // The reminder is queued with BeginInvoke, so it runs later on the UI thread
                    // and not inside this stop callback.
                    MethodInvoker requestShowReminderMethod = RequestShowReminder;
                    Invokable.BeginInvoke(requestShowReminderMethod);
                }
                else
                {
                    EndTestStop();
                }
            }
            else
            {
                //Manage the report
                ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                //Request the showing reminder dialog to generate a new report in the Report List
                MethodInvoker requestShowReminderMethod = RequestShowReminder;
                // When not connected, the reminder is always requested.
                Invokable.BeginInvoke(requestShowReminderMethod);
            }
        }

        protected override void OnShowReportReminder()
        {
            ReportService.ShowReminder(m_modelProvider);
        }

        /// <summary>
        /// The view may be touched from a non-UI thread, so the change is passed to the UI thread
        /// when needed.
        /// </summary>
        private void EnableSartStopButton(bool enable)
        {
            if (Invokable.InvokeRequired)
            {
                Invokable.Invoke((MethodInvoker)delegate
                {
                    View.Enabled = enable;
                });
            }
            else
            {
                View.Enabled = enable;
            }
        }
    }
}
