/*
 * Drives a test's start/stop control and decides when to offer report generation after a run ends.
 * View button events and the F21 key on the main form call StartTest or StopTest on the model
 * provider's test activation. Delivered test-activation models update the button state and the
 * last known running status, and a running-to-stopped change is kept until OnEndShipmentDelivery
 * acts on it. Suspend and resume callbacks arrive through a remotable wrapper, are posted through
 * m_invoker, and set a flag that stops a suspend or resume from being treated as an instrument
 * stop. Connect and disconnect of the view and the models must pair up, because each disconnect
 * undoes what its connect subscribed or registered.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
using Action = System.Action;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region StartStopPresenter Class

    /// <summary>
    /// Implements ISuspendResumeListener explicitly, but the notifier is given
    /// m_suspendResumeListenerMbr, the remotable wrapper around this instance, and never this
    /// object itself.
    /// </summary>
    public class StartStopPresenter : DbModelApplicationViewPresenter, ISuspendResumeListener
    {
        #region Class Data Fields

        private readonly IStartStopView m_startStopView;
        private readonly IStartStopModelProvider m_startStopModelProvider;
        private readonly IViewActivationService m_viewActivationService;
        private readonly IStartStopViewIDLayoutParam m_startStopViewIdLayoutParam;
        /// <summary>
        /// False until the first test-activation model after a model connect, so the initial
        /// running status is taken as a baseline and not as a start or stop transition.
        /// </summary>
        private bool m_firstUpdateReceived;
        /// <summary>
        /// Running status from the most recent test-activation delivery; the F21 handler uses it to
        /// choose between StopTest and StartTest.
        /// </summary>
        private bool m_currentRunningStatus;
        private readonly Form m_mainForm;
        /// <summary>
        /// Copied from the report generation info model's ReportPrompt; GenerateAReport shows
        /// nothing while it is false.
        /// </summary>
        private bool m_promptToGenerateAReport;
        /// <summary>
        /// Set by the Stop button; together with the instrument flag it keeps a user stop, which
        /// already prompted, from prompting a second time at the end of the shipment.
        /// </summary>
        private bool m_testStoppedByUser;
        private bool m_testStoppedByInstrument;
        /// <summary>
        /// True from the start to the end of a suspend or a resume, as reported through the posted
        /// listener callbacks.
        /// </summary>
        private bool m_isSuspendResume;
        /// <summary>
        /// Captured when models connect and cleared when they disconnect, so the same notifier is
        /// used for both Register and Unregister.
        /// </summary>
        private ISuspendResumeNotifier m_suspendResumeNotifier;

        private readonly IInvokable m_invoker;
        private readonly IRemotableObjectSponsor m_remotableObjectSponsor;
        /// <summary>
        /// Remotable object created for this presenter; it is the object registered with the
        /// notifier and passed to the sponsor.
        /// </summary>
        private readonly ISuspendResumeListener m_suspendResumeListenerMbr;

        #endregion

        #region Public Methods

        public StartStopPresenter(
            IStartStopView view,
            IMainFormService mainFormService,
            IStartStopModelProvider startStopModelProvider,
            IViewActivationService viewActivationService,
            IStartStopViewIDLayoutParam param,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IInvokable invoker,
            IRemotableObjectFactory remotableObjectFactory,
            IRemotableObjectSponsor remotableObjectSponsor)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(startStopModelProvider, "startStopModelProvider");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(param, "summaryPageViewID");
            Guard.ThrowIfParamNull(invoker, "invoker");
            Guard.ThrowIfParamNull(remotableObjectFactory, "remotableObjectFactory");
            Guard.ThrowIfParamNull(remotableObjectSponsor, "remotableObjectSponsor");

            m_startStopView = view;
            m_startStopModelProvider = startStopModelProvider;
            m_viewActivationService = viewActivationService;
            m_startStopViewIdLayoutParam = param;
            // The main form is fetched once, so KeyDown is later added to and removed from the
            // same form instance.
            m_mainForm = mainFormService.GetMainForm();

            m_invoker = invoker;
            m_remotableObjectSponsor = remotableObjectSponsor;
            m_suspendResumeListenerMbr = remotableObjectFactory.CreateRemotableObjectForTarget<ISuspendResumeListener>(this);
        }

        #endregion Public Methods

        #region Protected Methods

        protected sealed override void OnApplicationConnectView()
        {
            m_startStopView.StartPressed += m_startStopView_StartPressed;
            m_startStopView.StopPressed += m_startStopView_StopPressed;

            m_mainForm.KeyDown += StartStopPresenter_KeyDown;       // Used by F21 for start stop.

            m_startStopView.Enabled = true;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(
                Distribution.Of(m_startStopModelProvider.TestActivationID).To(TestActivationReceivedHandler).At(0));

            ModelDistributionOrder.Add(
                Distribution.Of(m_startStopModelProvider.ReportGenerationInfoModelID).At(0)
                            .To(OnReportGenerationInfoModelHandler));

            // All flags are reset on every model connect, so after a reconnect the first
            // test-activation delivery is again only a baseline and no earlier stop carries over.
            m_firstUpdateReceived = false;
            m_promptToGenerateAReport = false;
            m_testStoppedByUser = false;
            m_testStoppedByInstrument = false;

            m_suspendResumeNotifier = m_startStopModelProvider.SuspendResumeNotifier;
            // Registration is confirmed later through RegistrationConfirmation, which is where
            // sponsoring of the wrapper starts.
            m_suspendResumeNotifier.Register(m_suspendResumeListenerMbr);
        }

        protected override void OnApplicationDisconnectModels()
        {
           // The matching UnregistrationConfirmation callback stops sponsoring the wrapper.
           m_suspendResumeNotifier.Unregister(m_suspendResumeListenerMbr);
           m_suspendResumeNotifier = null;
        }
        
        protected sealed override void OnApplicationDisconnectView()
        {
            m_mainForm.KeyDown -= StartStopPresenter_KeyDown;

            m_startStopView.StartPressed -= m_startStopView_StartPressed;
            m_startStopView.StopPressed -= m_startStopView_StopPressed;
        }

        protected override void OnEndShipmentDelivery()
        {
            // Worked case: the instrument ends a run on its own, so the delivery sets the
            // instrument flag, the user flag is false and no suspend or resume is in progress,
            // which gives true and shows the prompt. After a Stop press the user flag is also
            // true, so the prompt already shown in the Stop handler is not repeated.
            bool stoppedByInstrument = m_testStoppedByInstrument && !m_testStoppedByUser && !m_isSuspendResume;
            // Both stop flags are cleared on every delivery, before the modal question (whose loop
            // delivers the objects changed meanwhile), so each stop is acted on only once.
            m_testStoppedByUser = false;
            m_testStoppedByInstrument = false;
            if (stoppedByInstrument)
            {
                GenerateAReport();
            }
        }

        #endregion Protected Methods

        #region Private Methods

        #region Private Event Handlers

        /// <summary>
        /// Shows nothing unless the last report info model asked for a prompt. On Yes, the report
        /// unit presentation group is activated, the report form is shown modally, and the group is
        /// deactivated only after that form closes.
        /// </summary>
        private void GenerateAReport()
        {
            if (m_promptToGenerateAReport)
            {
                var result = MessageBox.ShowWithKeypadNavigation(LanguageResources.AskToGenerateReport, LanguageResources.AskToGenerateReportTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    m_startStopModelProvider.UnitPresentationGroupActivatorProcessor.Activate(m_startStopViewIdLayoutParam.GenerateReportFormLayoutParam.ReportUnitPresentationGroupID);
                    m_startStopViewIdLayoutParam.GenerateReportFormLayoutParam.GenerateReportForm.ShowDialog();
                    m_startStopModelProvider.UnitPresentationGroupActivatorProcessor.Deactivate(m_startStopViewIdLayoutParam.GenerateReportFormLayoutParam.ReportUnitPresentationGroupID);
                }
            }
        }

        private void m_startStopView_StartPressed(object sender, EventArgs e)
        {
            // Only sends the command; the started view is loaded later, when a delivered model
            // reports the false-to-true running change.
            m_startStopModelProvider.TestActivation.StartTest();
        }

        private void m_startStopView_StopPressed(object sender, EventArgs e)
        {
            // The flag is set before StopTest, and the prompt is offered right away, without
            // waiting for the instrument to report that the test has stopped.
            m_testStoppedByUser = true;
            m_startStopModelProvider.TestActivation.StopTest();
            GenerateAReport();
        }

        private void StartStopPresenter_KeyDown(object sender, KeyEventArgs e)
        {
            // F21 toggles using the last delivered running status. It does not set the user-stop
            // flag, so a stop made with F21 reaches the prompt through the instrument-stop path in
            // OnEndShipmentDelivery.
            if (e.KeyCode == Keys.F21)
            {
                if (m_currentRunningStatus)
                {
                    m_startStopModelProvider.TestActivation.StopTest();
                }
                else
                {
                    m_startStopModelProvider.TestActivation.StartTest();
                }
            }
        }

        #endregion Private Event Handlers

        #region Private Model Handlers

        /// <summary>
        /// Handles the test activation data model received event. This model will specify when a test has stopped.
        /// </summary>
        /// <param name="modelID">The model identifier of the registered data model. i.e. Instrument DB ID</param>
        /// <param name="dataModel">Handle to the new received data model.</param>
        public void TestActivationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A direct cast, so a delivered model that is not an ITestActivation throws instead of
            // being ignored.
            ITestActivation testActivationModel = (ITestActivation) dataModel;

            m_startStopView.State = testActivationModel.RunningStatus.Value
                                        ? StartButtonState.Stop
                                        : StartButtonState.Start;

            // Activate test results when test started or switched automatically when stopped by instrument.
            if (m_firstUpdateReceived)
            {
                // Example: the previous status was false and the new one is true, so the started
                // view is loaded. The previous status was true and the new one is false, so only
                // the flag is set, and the prompt waits for the end of the shipment.
                if (!m_currentRunningStatus && testActivationModel.RunningStatus.Value)
                {
                    m_viewActivationService.LoadView(m_startStopViewIdLayoutParam.StartedViewIDToShow);
                }
                else if (m_currentRunningStatus && !testActivationModel.RunningStatus.Value)
                {
                    m_testStoppedByInstrument = true;
                }

            }

            // Both values are updated after the comparison, so the next delivery is compared with
            // this one.
            m_firstUpdateReceived = true;
            m_currentRunningStatus = testActivationModel.RunningStatus.Value;
        }

        private void OnReportGenerationInfoModelHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbReportGenerationInfoModel reportInfo = (IDbReportGenerationInfoModel) dataModel;

            m_promptToGenerateAReport = reportInfo.ReportPrompt.Value;
        }

        #endregion Private Model Handlers

        #region Explicit on ISuspendResumeListener

        #region ISuspendResumeListener Implementation
        /// <summary>
        /// Each explicit listener method only posts the matching private method through
        /// m_invoker.BeginInvoke and returns without waiting; EndResumeTest's instrumentState and
        /// resumeState arguments are not passed on.
        /// </summary>
        void ISuspendResumeListener.RegistrationConfirmation(Kernos.Instrument.State instrumentState)
        {
            Action action = () => RegistrationConfirmation(instrumentState);
            m_invoker.BeginInvoke(action);
        }

        void ISuspendResumeListener.UnregistrationConfirmation()
        {
            Action action = UnregistrationConfirmation;
            m_invoker.BeginInvoke(action);
        }

        void ISuspendResumeListener.BeginSuspendTest()
        {
            Action action = BeginSuspendTest;
            m_invoker.BeginInvoke(action);
        }

        void ISuspendResumeListener.EndSuspendTest()
        {
            Action action = EndSuspendTest;
            m_invoker.BeginInvoke(action);
        }

        void ISuspendResumeListener.BeginResumeTest()
        {
            Action action = BeginResumeTest;
            m_invoker.BeginInvoke(action);
        }
        void ISuspendResumeListener.EndResumeTest(Kernos.Instrument.State instrumentState, ResumeState resumeState)
        {
            Action action = EndResumeTest;
            m_invoker.BeginInvoke(action);
        }
        #endregion

        #region Management methods (execution on UI thread)
        private void RegistrationConfirmation(Kernos.Instrument.State instrumentState)
        {
            // The wrapper is passed with an as-cast to MarshalByRefObject, so it is sponsored only
            // after the notifier has confirmed the registration.
            m_remotableObjectSponsor.StartSponsoring(m_suspendResumeListenerMbr as MarshalByRefObject);
        }

        private void UnregistrationConfirmation()
        {
            m_remotableObjectSponsor.StopSponsoring(m_suspendResumeListenerMbr as MarshalByRefObject);
        }

        private void BeginSuspendTest()
        {
            // Suspend and resume both keep the flag true from their begin callback to their end
            // callback; OnEndShipmentDelivery reads it to skip the report prompt.
            m_isSuspendResume = true;
        }

        private void EndSuspendTest()
        {
            m_isSuspendResume = false;
        }

        private void BeginResumeTest()
        {
            m_isSuspendResume = true;
        }

        private void EndResumeTest()
        {
            m_isSuspendResume = false;
        }
        #endregion
        #endregion

        #endregion Private Methods
    }

    #endregion StartStopPresenter Class
}
