/*
 * Gates and finishes RFC 2544 test runs from the shared start/stop control. A notification on the
 * RFC 2544 configuration model keeps a flag that records whether any subtest is enabled. The start
 * handler reads that flag, together with the DTS and remote state from the base presenter, to
 * refuse a start. When the test stops, the presenter either ends the stop at once or queues a
 * report reminder on the UI invoker, depending on the connection, remote and DTS status.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// Start/stop presenter of the RFC 2544 test.
    /// </summary>
    public class RFC2544StartStopPresenter : StartStopPresenter
    {
        /// <summary>
        /// Guarded non-null in the constructor and also used to name the report and to show the
        /// reminder.
        /// </summary>
        private readonly IRFC2544StartStopModelProvider m_modelProvider;

        /// <summary>
        /// Written only by UpdateValuesFromTrafficStreamModel. It stays false until that handler
        /// has run at least once, so a start before the first notification is refused.
        /// </summary>
        private bool m_subtestEnabled;

        /// <summary>
        /// Initializes a new instance of the RFC2544StartStopPresenter class.
        /// </summary>
        public RFC2544StartStopPresenter(
            IStartStopView view,
            IInvokable invokable,
            IGlobalizationServices globalizationServices,
            IMainFormService mainFormService,
            IRFC2544StartStopModelProvider startStopModelProvider,
            IViewActivationService viewActivationService,
            IStartStopViewIDLayoutParam startStopViewIDLayoutParam,
            IReportService reportService)
            : base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
        { 
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");

            m_modelProvider = startStopModelProvider;
        }

        protected override void OnRegisterStartStopModelsForNotification()
        {
            // Each change of the RFC 2544 configuration re-evaluates which subtests are enabled.
            RegisterBaseObjectForNotification(
                m_modelProvider.RFC2544ConfigurationModel,
                UpdateValuesFromTrafficStreamModel);
        }

        /// <summary>
        /// Processes the start button click event
        /// </summary>
        protected override bool OnStartPressed()
        {
            if (DTSStatus && RemoteStatus)
            {
                // The button is put back to its Start state because the press is being rejected.
                View.State = StartButtonState.Start;
                string message = Globalization.GetString(LanguageRfc.ID, "Rfc.DTS.Message");
                string title = Globalization.GetString(LanguageRfc.ID, "Rfc.DTS.Message.Title");

                MessageBox.ShowWithKeypadNavigation(message, title, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Checked after the DTS case, so with DTS and remote both active the user sees only
            // the DTS message.
            if (!m_subtestEnabled)
            {
                View.State = StartButtonState.Start;
                string message = Globalization.GetString(LanguageRfc.ID, "Rfc.SUBTESTDISABLED.Msg");
                string title = Globalization.GetString(LanguageRfc.ID, "Rfc.SUBTESTDISABLED.Title");

                MessageBox.ShowWithKeypadNavigation(message, title, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The final decision is left to the DHCP check once both local gates pass.
            return CheckDhcpStatus();
        }

        protected override void OnTestStopped()
        {
            if (m_modelProvider == null)
            {
                return;
            }

            // Four cases. Connected without remote shows the reminder; connected with remote ends
            // the stop. Disconnected with both remote and DTS ends the stop; disconnected
            // otherwise shows the reminder.
            if (ConnectionStatus)
            {
                if (!RemoteStatus)
                {
                    // The report feature name is set before the reminder is queued, so the
                    // reminder opens against the RFC 2544 report.
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    MethodInvoker showReminder = RequestShowReminder;
                    // BeginInvoke queues the reminder on the invoker rather than calling it
                    // inline, and OnTestStopped returns without waiting for it.
                    Invokable.BeginInvoke(showReminder);
                }
                else
                {
                    EndTestStop();
                }
            }
            else
            {
                if (RemoteStatus && DTSStatus)
                {
                    EndTestStop();
                }
                else
                {
                    ReportService.CurrentFeatureName = m_modelProvider.ReportGenerator.ReportShortName;
                    MethodInvoker showReminder = RequestShowReminder;
                    Invokable.BeginInvoke(showReminder);
                }
            }
        }

        protected override void OnShowReportReminder()
        {
            // Passes the RFC 2544 provider itself to the report service as the source of the
            // reminder.
            ReportService.ShowReminder(m_modelProvider);
        }

        private void UpdateValuesFromTrafficStreamModel(IBaseObject baseobject)
        {
            // A notification object that is not an IRFC2544Configuration makes the guard throw.
            var rfcObject = baseobject as IRFC2544Configuration;
            Guard.ThrowIfParamNull(rfcObject, "rfc2544Configuration");

            // Any one of the four subtests (throughput, frame loss, latency, back-to-back) is
            // enough. For example, latency alone enabled sets the flag to true.
            if (rfcObject.GetTestStatus(ERFC2544TestType.RFC2544TestTypeThroughput)
                || rfcObject.GetTestStatus(ERFC2544TestType.RFC2544TestTypeFrameLoss)
                || rfcObject.GetTestStatus(ERFC2544TestType.RFC2544TestTypeLatency)
                || rfcObject.GetTestStatus(ERFC2544TestType.RFC2544TestTypeBackToBack))
            {
                m_subtestEnabled = true;
                return;
            }

            m_subtestEnabled = false;
        }
    }
}
