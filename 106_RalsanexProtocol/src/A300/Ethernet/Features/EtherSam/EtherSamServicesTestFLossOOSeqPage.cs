/*
 * Displays the frame-loss and out-of-sequence results of the EtherSam services subtest for one of
 * ten services, local-to-remote and, in a dual test setup, remote-to-local as well.
 * OnInitializeView fetches every page model into the fields, and it must run before
 * RegisterForEvents, which requests those models, fills the configured CIR and frame-loss values
 * and subscribes to events. Changes in the overview statistics model decide whether the result
 * models of the selected service stay subscribed, and their ModelChanged handlers copy results
 * into the alarm rows, count boxes and verdicts. The stream buttons change m_streamNumber, the
 * zero-based index shared by every per-service array, and rebind the page to that service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using Ralsanex.Protocol.A300.Ethernet.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.CastleWindsorIntegration;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    public partial class EtherSamServicesTestFLossOOSeqPage : ProtocolPage
    {
        /// <summary>
        /// Ten local-to-remote result models, one per service, indexed by the zero-based
        /// m_streamNumber; filled in OnInitializeView with page model IDs 10 to 19 in a dual setup
        /// and 0 to 9 otherwise.
        /// </summary>
        private EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelLR;
        /// <summary>
        /// Ten remote-to-local result models, filled only in a dual setup (page model IDs 0 to 9);
        /// in a single setup every element stays null, which the null checks below rely on.
        /// </summary>
        private EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelRL;
        /// <summary>
        /// Supplies the dual-test, network-configuration and services-test flags that
        /// OnInitializeView copies into the boolean fields below.
        /// </summary>
        private EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Per-service status models; setServiceName reads the service name of the selected index
        /// from here.
        /// </summary>
        private EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
        private EtherSamOverviewStatisticsPageModel m_etherSamOverviewStatisticsPageModel;
        /// <summary>
        /// Profile page model 1, used for the local-to-remote configured values, the stream
        /// selection and the button highlighting.
        /// </summary>
        private ProfilePageModel m_profilePageModelLR;
        /// <summary>
        /// Profile page model 2, used for the remote-to-local CIR and, in a dual setup, for the
        /// local-to-remote frame-loss text.
        /// </summary>
        private ProfilePageModel m_profilePageModelRL;
        private Ralsanex.Protocol.TestCaseHandler.Presentation.TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Gives the current port speeds and rate unit used to format CIR values, and raises
        /// RateUnitElementChanged when the unit changes.
        /// </summary>
        private IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// The four row fields point at the designer's alarm list items: row 0 of each list is
        /// frame loss and row 1 is out of sequence, matching the texts set in LoadStrings.
        /// </summary>
        private readonly AlarmListViewItem m_errorFLossLR;
        private readonly AlarmListViewItem m_errorOOSeqLR;
        private readonly AlarmListViewItem m_errorFLossRL;
        private readonly AlarmListViewItem m_errorOOSeqRL;
        /// <summary>
        /// Only Enable and Disable are tested by DisableService and ResetServiceTable; Pending
        /// falls into their non-Enable paths.
        /// </summary>
        private enum ServiceEnableStatus { Enable, Disable, Pending };
        /// <summary>
        /// Zero-based index of the selected service, 0 to 9; it is cast straight to
        /// ETrafficStreamIdentifier when a stream identifier is needed.
        /// </summary>
        private int m_streamNumber;
        /// <summary>
        /// Copied once from the overview model in OnInitializeView and passed into each statistics
        /// snapshot.
        /// </summary>
        private bool m_IsSubtest2Enable;
        private bool m_IsSubtest1Enable;
        /// <summary>
        /// Copied once in OnInitializeView; decides whether the remote-to-local models exist and
        /// whether remote-to-local controls are touched.
        /// </summary>
        private bool m_IsDualTestSetup;
        /// <summary>
        /// Snapshot from the previous statistics change, compared with the new one so that
        /// subscriptions are only reworked when the state really changes.
        /// </summary>
        private EtherSamOverviewStatisticsData m_oldEtherSamOverviewStatisticsData;
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Overwritten in OnInitializeView from the expert mode status; when false, UpdateVerdict
        /// hides every verdict indicator.
        /// </summary>
        private bool m_showVerdicts=true;
        
        /// <summary>
        /// Builds the controls and then binds the four alarm rows; the binding must follow
        /// InitializeComponent because the items exist only after it runs.
        /// </summary>
        public EtherSamServicesTestFLossOOSeqPage()
		{
			InitializeComponent();
            // Subitems 0, 1 and 2 of a row receive seconds, count and rate in
            // setFlossSequenceControlsLR; the count and rate cells get their image aligned right.
            m_errorFLossLR = (AlarmListViewItem)m_errorListMainStream.Items[0];
            m_errorFLossLR.SubItems[1].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            m_errorFLossLR.SubItems[2].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            m_errorOOSeqLR = (AlarmListViewItem)m_errorListMainStream.Items[1];
            m_errorOOSeqLR.SubItems[1].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            m_errorOOSeqLR.SubItems[2].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            
            // Same binding for the remote-to-local list, which exists even when its group box is
            // hidden.
            m_errorFLossRL = (AlarmListViewItem)m_errorListMainStreamRtoL.Items[0];
            m_errorFLossRL.SubItems[1].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            m_errorFLossRL.SubItems[2].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            m_errorOOSeqRL = (AlarmListViewItem)m_errorListMainStreamRtoL.Items[1];
            m_errorOOSeqRL.SubItems[1].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            
            m_errorOOSeqRL.SubItems[2].ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

		/// <summary>
		/// Adds the page to the given container before building the controls.
		/// </summary>
		public EtherSamServicesTestFLossOOSeqPage(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
        
        protected override void RegisterControlsForAutomation()
        {
            base.RegisterControlsForAutomation();
        }
        
        /// <summary>
        /// Register events with objects using a delegate to the event handling procedure
        /// </summary>
        protected override void RegisterForEvents()
        {
            

            // Each PushDownButton in the stream panel reports a committed selection to
            // m_streamButtons_CheckedChangeCommitted; UnregisterForEvents detaches the same
            // handler in the same way.
            foreach (Control control in m_streamSelector.StreamPanel.Controls)
            {
                if (control is PushDownButton)
                {

                    ((PushDownButton)control).CheckedChangeCommitted += m_streamButtons_CheckedChangeCommitted;

                }
            }

            // The models are requested before their values are read by the set... helpers further
            // down.
            m_expertModePageModel.Request();
            m_testStatisticsPageModel.Request();
            m_etherSamOverviewStatisticsPageModel.Request();

            // Checks the button of the profile's selected stream, then highlights buttons for the
            // transmitting streams and fills the local-to-remote configured values.
            setSelectedStream(m_profilePageModelLR.Stream.SelectedValue);
            setSelectedStreamButton();
            setConfiguredValuesLR(m_profilePageModelLR.Stream.SelectedValue);
            // In a dual setup the button of profile 2's selected stream is checked as well;
            // OnInitializeView copied profile 1's index into profile 2, so both normally point at
            // the same stream.
            if (m_IsDualTestSetup)
            {
                setSelectedStream(m_profilePageModelRL.Stream.SelectedValue);              
                setConfiguredValuesRL(m_profilePageModelRL.Stream.SelectedValue);
            }

            // All ten services are requested, not only the selected one, so switching streams
            // needs no new request; the remote-to-local models are requested only when they exist.
            for (int index = 0; index < 10; index++)
            {
                m_etherSamServicesTestFLossOOSeqPageModelLR[index].Request(); 
                if (m_IsDualTestSetup)
                {
                    m_etherSamServicesTestFLossOOSeqPageModelRL[index].Request();
                }

            }
        
            // The per-service ModelChanged handlers are attached from
            // etherSamOverviewStatisticsPageModel_ModelChanged and
            // m_streamButtons_CheckedChangeCommitted, not here.
            m_etherSamOverviewStatisticsPageModel.ModelChanged += etherSamOverviewStatisticsPageModel_ModelChanged;

            if (m_etherSamOverviewPageModel != null)
            {
                m_etherSamOverviewPageModel.Request();
            }

            // A rate unit change reformats the CIR label and values through
            // UpdateDependentControls.
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementChanged += m_scenarioUIElementsProvider_RateUnitElementChanged;
            }
                                   
            // Shows or hides the remote-to-local group, then fills the service name and enables or
            // grays the rows for the selected service.
            ShowRemoteToLocalGroupBox();
            
            setServiceName();

            InitialisePageForSelectedService(m_streamNumber);
       
        }

        /// <summary>
        /// Undoes RegisterForEvents: detaches handlers and releases the requested models.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementChanged -= m_scenarioUIElementsProvider_RateUnitElementChanged;
            }

            m_expertModePageModel.Release();

            if (m_etherSamOverviewStatisticsPageModel != null)
            {
                m_etherSamOverviewStatisticsPageModel.ModelChanged -= etherSamOverviewStatisticsPageModel_ModelChanged;
                m_etherSamOverviewStatisticsPageModel.Release();
            }


            // Only the selected service's models can carry a ModelChanged handler, because every
            // attach in this class targets m_streamNumber.
            if (m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber] != null)
            {
                m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged;
            }

             // In a single setup this element is null, so the check skips it.
             if (m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber] != null)
            {
                m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged;

            }

            // Releases all ten services, mirroring the ten requests in RegisterForEvents;
            // remote-to-local models are released only in a dual setup.
            for (int index = 0; index < 10; index++)
            {
                if (m_etherSamServicesTestFLossOOSeqPageModelLR[index] != null)
                {
                    m_etherSamServicesTestFLossOOSeqPageModelLR[index].Release();
                }

                if (m_IsDualTestSetup && m_etherSamServicesTestFLossOOSeqPageModelRL[index] != null)
                {
                    m_etherSamServicesTestFLossOOSeqPageModelRL[index].Release();
                }

            }


            if (m_etherSamOverviewPageModel != null)
            {
                m_etherSamOverviewPageModel.Release();
            }

            if (m_testStatisticsPageModel != null)
            {
                m_testStatisticsPageModel.Release();
            }

            // Detaches the stream button handler from every PushDownButton, matching the loop in
            // RegisterForEvents.
            foreach (Control control in m_streamSelector.StreamPanel.Controls)
            {
                if (control is PushDownButton)
                {
                    ((PushDownButton)control).CheckedChangeCommitted -= m_streamButtons_CheckedChangeCommitted;

                }
            }
        }

        #region Update_Methods_
        /// <summary>
        /// Moves the page to the service whose button was committed: detaches the old service's
        /// models, changes m_streamNumber, reattaches and refreshes every control that depends on
        /// the index.
        /// </summary>
        private void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
        {
            // Detaching must happen before m_streamNumber changes, or the old service's handlers
            // would stay attached to a model no longer shown.
            if (m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber] != null)
            {
                m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged;
            }

            if (m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber] != null)
            {
                m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged;

            }
         
            // The button text is parsed as the service number and made zero-based; a text of "3"
            // gives index 2. Convert.ToInt32 throws a FormatException for non-numeric text, so the
            // button texts set in LoadStrings must be numbers.
            m_streamNumber = Convert.ToInt32(((PushDownButton)sender).Text)-1;

            ((PushDownButton)sender).Invalidate();
            // Enables or grays the rows for the new service before any values are written.
            InitialisePageForSelectedService(m_streamNumber);
            // Reattaches only when the last statistics snapshot says subtest 2 statistics are
            // shown, the same rule the statistics handler uses.
            if (m_oldEtherSamOverviewStatisticsData.ShowStatisticSubTest2())
            {
                if (m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber] != null)
                {
                    m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].ModelChanged += m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged;
                }
                if (m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber] != null)
                {
                    m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].ModelChanged += m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged;

                }
            }
            // Keeps profile 1's selected stream in step with the page so that the configured
            // values and a later RegisterForEvents use the same service.
            m_profilePageModelLR.Stream.SelectedIndex = m_streamNumber;
            setSelectedStream((ETrafficStreamIdentifier)m_streamNumber);
            setSelectedStreamButton();

            setServiceName();

            setConfiguredValuesLR((ETrafficStreamIdentifier)m_streamNumber);

            // Profile 2 and the remote-to-local configured values follow only in a dual test
            // setup, read here from the overview model rather than from m_IsDualTestSetup.
            if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value)
            {
                m_profilePageModelRL.Stream.SelectedIndex = m_streamNumber;
                setConfiguredValuesRL((ETrafficStreamIdentifier)m_streamNumber);
            }

            try
            {
                SuspendLayout();

            }

            finally
            {
                ResumeLayout();
            }
            
        }

        /// <summary>
        /// Keeps the selected service's result handlers attached only while the statistics state
        /// allows subtest 2 statistics to be shown.
        /// </summary>
        private void etherSamOverviewStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {

            EObjectState stateData;
            stateData = m_etherSamOverviewStatisticsPageModel.CurrentSubtestState.Value;
                  
          
            // Builds a snapshot from the current subtest, its state, the global status, the two
            // completion statuses and the flags fixed at initialisation.
            EtherSamOverviewStatisticsData etherSamOverviewStatisticsData = new EtherSamOverviewStatisticsData(stateData, m_etherSamOverviewStatisticsPageModel.CurrentSubtest.Value, m_IsSubtest1Enable, m_IsSubtest2Enable,
                m_etherSamOverviewStatisticsPageModel.CurrentGlobalStatus.Value, m_IsDualTestSetup, m_etherSamOverviewStatisticsPageModel.NetworkConfigurationTestCompletionStatus.Value, m_etherSamOverviewStatisticsPageModel.ServicesTestTestCompletionStatus.Value);    
           

            // Subscriptions are only reworked when the snapshot differs from the previous one; an
            // equal snapshot leaves them as they are.
            if (!etherSamOverviewStatisticsData.Compare(m_oldEtherSamOverviewStatisticsData))
            {
               // When subtest 2 statistics are shown, the selected service's models get their
               // handlers.
               if (etherSamOverviewStatisticsData.ShowStatisticSubTest2())
                {
                    if (m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber] != null)
                    {
                        // Removing before adding keeps exactly one subscription, since removing a
                        // handler that is not attached does nothing and a repeated add would call
                        // the handler twice per change.
                        m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged;
                        m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].ModelChanged += m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged;
                    }

                    if (m_IsDualTestSetup && m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber] != null)
                    {
                        m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged;
                        m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].ModelChanged += m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged;

                    }

                                      
                }
                else
                {
                    // When subtest 2 statistics are not shown, the handlers are removed, so the
                    // results stop updating and keep their last values.
                    if (m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber] != null)
                    {
                        m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged;
                    }

                    if (m_IsDualTestSetup && m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber] != null)
                    {
                        m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].ModelChanged -= m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged;

                    }

                  
                                                  
                }
                
            }
            // Stored in every case, so the next change is compared with this one.
            m_oldEtherSamOverviewStatisticsData = etherSamOverviewStatisticsData;

        }

        /// <summary>
        /// A new rate unit changes both the CIR label and the CIR values.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementChanged(object sender, EventArgs e)
        {
            UpdateDependentControls();
        }

        /// <summary>
        /// Eventhandler to handle model changes in the Loss of Frames page model for LtoR.
        /// </summary>
        private void m_etherSamServicesTestFLossOOSeqPageModelLR_ModelChanged(object sender, EventArgs e)
        {
            // While the test condition is not the literal "Idle", results are copied; when idle,
            // the rows and counts are cleared. The verdict is updated in both cases.
            if (m_testStatisticsPageModel.TestCondition.Value != "Idle")
            {
                
                updateFlossSequenceControlsLR();
            }else
            {
                ResetServiceTable(ServiceEnableStatus.Enable);
            }

            UpdateServiceVerdict();
        }

        /// <summary>
        /// Eventhandler to handle model changes in the Loss of Frames page model for RtoL.
        /// </summary>
        private void m_etherSamServicesTestFLossOOSeqPageModelRL_ModelChanged(object sender, EventArgs e)
        {
            // Unlike the local-to-remote handler, nothing is updated while the statistics model
            // reports the selected service as not enabled.
            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_streamNumber))
            {
                if (m_testStatisticsPageModel.TestCondition.Value != "Idle")
                {
                    updateFlossSequenceControlsRL();
                }
                else
                {
                    ResetServiceTable(ServiceEnableStatus.Enable);
                }

                UpdateServiceVerdict();

            }
        }
        
        /// <summary>
        /// Writes the alarm rows and verdict first, then the received frame count.
        /// </summary>
        private void updateFlossSequenceControlsLR()
        {
            setFlossSequenceControlsLR();

            setFrameCountControlsLR();
        }

        /// <summary>
        /// Remote-to-local counterpart of updateFlossSequenceControlsLR.
        /// </summary>
        private void updateFlossSequenceControlsRL()
        {
            setFlossSequenceControlsRL();
            
            setFrameCountControlsRL();

        }

        #endregion


        #region Control_Helper_Methods

        /// <summary>
        /// Sets the overall service indicator from the selected service's stream verdict.
        /// </summary>
        private void UpdateServiceVerdict()
        {
            if (m_IsDualTestSetup)
            {
                // Both directions must pass: a passing local-to-remote verdict with a failing
                // remote-to-local verdict gives a fail. The display state is taken from the
                // remote-to-local verdict.
                bool overallVerDictStatus = m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].StreamVerdict.Value && m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].StreamVerdict.Value;

                UpdateVerdict(m_passFailServiceVerdict, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].StreamVerdict.DisplayState, overallVerDictStatus);
            }
            else
            {
                UpdateVerdict(m_passFailServiceVerdict, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].StreamVerdict.DisplayState, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].StreamVerdict.Value);
            }
        }

       

        /// <summary>
        /// Applies a display state and a boolean result to a pass/fail indicator.
        /// </summary>
        private void UpdateVerdict(A200CompUIPassFailIndicator verdictControl, DisplayState displayState, bool verdictValue)
        {
            // With verdicts hidden the model's display state is ignored and the indicator becomes
            // Unapplicable.
            if (m_showVerdicts)
            {
                verdictControl.DisplayState = displayState;
            }
            else
            {
                verdictControl.DisplayState = DisplayState.Unapplicable;
            }

            // Only ReadOnly and Editable show pass or fail; any other state, including Pending,
            // shows no result, whatever verdictValue is.
            if (verdictControl.DisplayState == DisplayState.ReadOnly || verdictControl.DisplayState == DisplayState.Editable)
            {

                verdictControl.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(verdictValue);   
            }
            else
            {
                verdictControl.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(ResultStatus.NONE);
            }
        }

        /// <summary>
        /// Copies the selected service's local-to-remote out-of-sequence and frame-loss results
        /// into the two alarm rows and sets the frame-loss verdict.
        /// </summary>
        private void setFlossSequenceControlsLR()
        {

            // FillControl takes the row's state from the model; the three cell texts are then set
            // to seconds, count and rate, passed through EvaluateValue so that pending values read
            // "--".
            m_errorOOSeqLR.FillControl(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence);
            m_errorOOSeqLR.SubItems[0].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence.Seconds, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence.DisplayState);
            m_errorOOSeqLR.SubItems[1].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence.CountInDouble, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence.DisplayState);
            m_errorOOSeqLR.SubItems[2].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence.Rate, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].OutOfSequence.DisplayState);
            
            // The frame-loss row is filled the same way.
            m_errorFLossLR.FillControl(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss);
            m_errorFLossLR.SubItems[0].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss.Seconds, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss.DisplayState);
            m_errorFLossLR.SubItems[1].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss.CountInDouble, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss.DisplayState);
            m_errorFLossLR.SubItems[2].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss.Rate, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLoss.DisplayState);

            // Verdict indicator for this direction, subject to m_showVerdicts like every other
            // indicator.
            UpdateVerdict(m_passFailFrameLossverdictLtoR,  m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLossVerdict.DisplayState, m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].FrameLossVerdict.Value);
        }

        /// <summary>
        /// Remote-to-local counterpart of setFlossSequenceControlsLR; it reads the remote-to-local
        /// array, whose elements exist only in a dual setup.
        /// </summary>
        private void setFlossSequenceControlsRL()
        {
            m_errorOOSeqRL.FillControl(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence);
            m_errorOOSeqRL.SubItems[0].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence.Seconds, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence.DisplayState);
            m_errorOOSeqRL.SubItems[1].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence.CountInDouble, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence.DisplayState);
            m_errorOOSeqRL.SubItems[2].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence.Rate, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].OutOfSequence.DisplayState);
            
            m_errorFLossRL.FillControl(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss);
            m_errorFLossRL.SubItems[0].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss.Seconds, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss.DisplayState);
            m_errorFLossRL.SubItems[1].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss.CountInDouble, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss.DisplayState);
            m_errorFLossRL.SubItems[2].Text = EvaluateValue(m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss.Rate, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLoss.DisplayState);

            UpdateVerdict(m_passFailFrameLossverdictRtoL, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLossVerdict.DisplayState, m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].FrameLossVerdict.Value);
            		       
        }

        /// <summary>
        /// Shows the received frame count of the selected service with the model's display state.
        /// </summary>
        private void setFrameCountControlsLR()
        {
            m_tbRxFrameCountLtoR.DisplayState = m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].TotalRxCount.DisplayState;
            m_tbRxFrameCountLtoR.Text = m_etherSamServicesTestFLossOOSeqPageModelLR[m_streamNumber].TotalRxCount.Value;
        }

        /// <summary>
        /// Remote-to-local counterpart of setFrameCountControlsLR.
        /// </summary>
        private void setFrameCountControlsRL()
        {
            m_tbRxFrameCountRtoL.DisplayState = m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].TotalRxCount.DisplayState;
            m_tbRxFrameCountRtoL.Text = m_etherSamServicesTestFLossOOSeqPageModelRL[m_streamNumber].TotalRxCount.Value;

        }
        
        /// <summary>
        /// Shows the name of the selected service in the read-only box next to the overall verdict.
        /// </summary>
        private void setServiceName()
        {
            m_txtServiceverdict.DisplayState = m_etherSamServicesStatusPageModel[m_streamNumber].ServiceName.DisplayState;
            m_txtServiceverdict.Text = m_etherSamServicesStatusPageModel[m_streamNumber].ServiceName.Value;
        }

        /// <summary>
        /// Fills the configured CIR and frame-loss percentage for the given stream in the
        /// local-to-remote group.
        /// </summary>
        private void setConfiguredValuesLR(ETrafficStreamIdentifier SelectedStream)
        {
            
            // The CIR text is formatted for the local port speed and the current rate unit, so it
            // changes whenever either does.
            m_tbCIRLtoR.DisplayState = m_profilePageModelLR.CIR.GetDisplayState(SelectedStream);
            m_tbCIRLtoR.Text = m_profilePageModelLR.CIR.GetValue(SelectedStream, (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed), m_scenarioUIElementsProvider.CurrentRateUnit);

            // In a dual setup the frame-loss text comes from profile 2, while its display state
            // still comes from profile 1.
            ProfilePageModel profilePage = m_profilePageModelLR;
            if (m_IsDualTestSetup)
            {
                profilePage = m_profilePageModelRL;
            }

            m_tbFrameLossLtoR.DisplayState = m_profilePageModelLR.FrameLossPercentage.GetDisplayState(SelectedStream);
            m_tbFrameLossLtoR.Text = profilePage.FrameLossPercentage.GetValue(SelectedStream);       
           
        }

        /// <summary>
        /// Fills the remote-to-local configured values; the CIR uses profile 2 and the remote port
        /// speed.
        /// </summary>
        private void setConfiguredValuesRL(ETrafficStreamIdentifier SelectedStream)
        {

            m_tbCIRRtoL.DisplayState = m_profilePageModelRL.CIR.GetDisplayState(SelectedStream);
            m_tbCIRRtoL.Text = m_profilePageModelRL.CIR.GetValue(SelectedStream, (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed), m_scenarioUIElementsProvider.CurrentRateUnit);

            // The remote-to-local frame-loss percentage is read from profile 1.
            m_tbFrameLossRtoL.DisplayState = m_profilePageModelLR.FrameLossPercentage.GetDisplayState(SelectedStream);
            m_tbFrameLossRtoL.Text = m_profilePageModelLR.FrameLossPercentage.GetValue(SelectedStream);       

        }

        /// <summary>
        /// The remote-to-local group is visible only in a dual test setup.
        /// </summary>
        private void ShowRemoteToLocalGroupBox()
        {

            if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value)
            {
                m_gpFrameLossOoseqRtoL.Visible = true;              

            }
            else
            {
                m_gpFrameLossOoseqRtoL.Visible = false;
                // With one direction only, the local-to-remote group loses its caption.
                m_gpFrameLossOoseqLToR.Text = "";
            }

        }

        /// <summary>
        /// Turns a model value into cell text according to its display state: Editable and ReadOnly
        /// show the value, Pending shows "--", Unapplicable and Unsupported show an empty string.
        /// </summary>
        private string EvaluateValue(string value, DisplayState displayState)
        {
            // Any display state not named in the switch also gives an empty string.
            string result = string.Empty;
            switch (displayState)
            {
                case DisplayState.Editable:
                case DisplayState.ReadOnly:
                    result = value;
                    break;
                case DisplayState.Pending:
                    result = "--";
                    break;
                case DisplayState.Unapplicable:
                    result = string.Empty;
                    break;
                case DisplayState.Unsupported:
                    result = string.Empty;
                    break;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Loads all visible texts from the globalization service.
        /// </summary>
        protected override void LoadStrings()
        {
            IGlobalizationServices globalizationService = this.WorkContext.Services.GetService<IGlobalizationServices>();
            // These button texts are what m_streamButtons_CheckedChangeCommitted parses to find
            // the service index.
            m_streamSelector.StreamButton1.Text = globalizationService.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1"); 
            m_streamSelector.StreamButton2.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
            m_streamSelector.StreamButton3.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3");
            m_streamSelector.StreamButton4.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
            m_streamSelector.StreamButton5.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5");
            m_streamSelector.StreamButton6.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
            m_streamSelector.StreamButton7.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
            m_streamSelector.StreamButton8.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8");
            m_streamSelector.StreamButton9.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
            m_streamSelector.StreamButton10.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");
            m_streamSelector.StreamLabel.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.TitleService2");

            m_lblserviceverdict.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.ServiceName");
            m_lblFrameLossLtoR.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossPercentage");
            m_lblFrameLossRtoL.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.FrameLossPercentage");
            m_lblRxFrameCountLtoR.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.RxFrameCount");
            m_lblRxFrameCountRtoL.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.RxFrameCount");
            m_lblSecondsFLLtoR.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.Seconds");
            m_lblSecondsFLRtoL.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.Seconds");
            m_lblCountFLLtoR.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.Count");
            m_lblCountFLRtoL.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.Count");
            m_lblRateFLLtoR.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.FrameRate");
            m_lblRateFLRtoL.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.FrameRate");
            // Rows 0 and 1 of each alarm list get the frame-loss and out-of-sequence captions,
            // matching the fields bound in the constructor.
            alarmListViewItem1.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.FrameLoss");
            alarmListViewItem2.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.OutOfSequence");
            alarmListViewItem3.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.FrameLoss");
            alarmListViewItem4.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.OutOfSequence");
            // Group captions; ShowRemoteToLocalGroupBox clears the first one in a single setup.
            m_gpFrameLossOoseqLToR.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.LocaltoRemote");
            m_gpFrameLossOoseqRtoL.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.RemotetoLocal");
            
        }

       
        /// <summary>
        /// Checks the stream button for the given identifier; an identifier outside the ten cases
        /// checks nothing.
        /// </summary>
        private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
        {
            switch (streamIdentifier)
            {

                case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                    (m_streamSelector.StreamButton1).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                    (m_streamSelector.StreamButton2).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                    (m_streamSelector.StreamButton3).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                    (m_streamSelector.StreamButton4).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                    (m_streamSelector.StreamButton5).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                    (m_streamSelector.StreamButton6).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                    (m_streamSelector.StreamButton7).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                    (m_streamSelector.StreamButton8).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                    (m_streamSelector.StreamButton9).Checked = true;
                    break;
                case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                    (m_streamSelector.StreamButton10).Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Highlights each of the ten stream buttons whose stream has frame transmission turned on
        /// in profile 1.
        /// </summary>
        private void setSelectedStreamButton()
        {
            // The loop steps through the enum with ++, so it visits every value from
            // TrafficStreamIdentifier1 to TrafficStreamIdentifier10 as consecutive numbers.
            for (ETrafficStreamIdentifier currentStream = ETrafficStreamIdentifier.TrafficStreamIdentifier1; currentStream <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; currentStream++)
            {
                // A false value removes the highlight, so each call sets all ten buttons.
                bool highlighted = m_profilePageModelLR.FrameTransmissionTyped.GetValue(currentStream);
                
                            
                switch (currentStream)
                {

                    case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                        m_streamSelector.StreamButton1.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                        m_streamSelector.StreamButton2.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                        m_streamSelector.StreamButton3.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                        m_streamSelector.StreamButton4.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                        m_streamSelector.StreamButton5.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                        m_streamSelector.StreamButton6.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                        m_streamSelector.StreamButton7.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                        m_streamSelector.StreamButton8.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                        m_streamSelector.StreamButton9.Highlighted = highlighted;
                        break;
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                        m_streamSelector.StreamButton10.Highlighted = highlighted;
                        break;
                }
            }

                try
                {
                    SuspendLayout();

                }

                finally
                {
                    ResumeLayout();
                }
            
        }

         #region

        /// <summary>
        /// Refreshes everything that depends on the rate unit: the CIR labels and the CIR values of
        /// the selected service.
        /// </summary>
        private void UpdateDependentControls()
        {
            setTransmitRateUnitLabel();
            setConfiguredValuesLR((ETrafficStreamIdentifier)m_streamNumber);
            if (m_IsDualTestSetup)
            {
                setConfiguredValuesRL((ETrafficStreamIdentifier)m_streamNumber);
            }
        }

     
        /// <summary>
        /// Builds the CIR caption from the CIR string and the current rate unit's name.
        /// </summary>
        private void  setTransmitRateUnitLabel()
        {
            IGlobalizationServices globalizationService = this.WorkContext.Services.GetService<IGlobalizationServices>();
            string bandwidthUnit = m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
            string cirText = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.CIR");

            // With a CIR string of "CIR" and a unit name of "Mbps" the label reads "CIR (Mbps)";
            // the remote-to-local label is set only in a dual setup.
            m_lblCIRLtoR.Text = string.Format("{0} ({1})", cirText, bandwidthUnit);
            if (m_IsDualTestSetup)
            {
                m_lblCIRRtoL.Text = string.Format("{0} ({1})", cirText, bandwidthUnit);
            }

        }
        #endregion

        /// <summary>
        /// Grays and empties the result rows when the selected service is not tested, or restores
        /// the normal colors when it is; isDTS decides whether the remote-to-local controls are
        /// included.
        /// </summary>
        private void DisableService(bool isDTS, ServiceEnableStatus serviceEnableStatus)
        {
            Color serviceColor = Color.Black;
            // Only Disable grays the page; Enable and Pending both take the restoring path.
            if (serviceEnableStatus == ServiceEnableStatus.Disable)
            {
                serviceColor = Color.Gray;
                m_errorListMainStream.AlarmOnForeColor = Color.Gray;
                m_errorListMainStream.AlarmOffForeColor = Color.Gray;
                m_errorListMainStream.NoAlarmResultForeColor = Color.Gray;
                m_errorOOSeqLR.SubItems[0].Text = "";
                m_errorOOSeqLR.SubItems[1].Text = "";
                m_errorOOSeqLR.SubItems[2].Text = "";
                m_errorFLossLR.SubItems[0].Text = "";
                m_errorFLossLR.SubItems[1].Text = "";
                m_errorFLossLR.SubItems[2].Text = "";
                m_tbRxFrameCountLtoR.Text = "";

                if (isDTS)
                {
                     m_errorListMainStreamRtoL.AlarmOnForeColor = Color.Gray;
                    m_errorListMainStreamRtoL.AlarmOffForeColor = Color.Gray;
                    m_errorListMainStreamRtoL.NoAlarmResultForeColor = Color.Gray;
                    m_tbRxFrameCountRtoL.Text = "";
                    m_errorOOSeqRL.SubItems[0].Text = "";
                    m_errorOOSeqRL.SubItems[1].Text = "";
                    m_errorOOSeqRL.SubItems[2].Text = "";
                    m_errorFLossRL.SubItems[0].Text = "";
                    m_errorFLossRL.SubItems[1].Text = "";
                    m_errorFLossRL.SubItems[2].Text = "";
                }
            }
            else
            {
                // Restoring sets the colors back to the designer's values (white on alarm, black
                // otherwise) but leaves the cell texts for the next model update.
                m_errorListMainStream.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
                m_errorListMainStream.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
                m_errorListMainStream.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);

                if (isDTS)
                {
                    m_errorListMainStreamRtoL.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
                    m_errorListMainStreamRtoL.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
                    m_errorListMainStreamRtoL.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
                }
            }

            // The service name and received count turn gray for Disable and black otherwise.
            m_txtServiceverdict.ForeColor = serviceColor;
            m_tbRxFrameCountLtoR.ForeColor = serviceColor;

            if (isDTS)
            {
                m_tbRxFrameCountRtoL.ForeColor = serviceColor;
            }

        }

        /// <summary>
        /// Empties every result cell and received count while the test is idle; a status other than
        /// Enable changes nothing.
        /// </summary>
        private void ResetServiceTable(ServiceEnableStatus serviceEnableStatus)
        {
            if (serviceEnableStatus == ServiceEnableStatus.Enable)
            {
                m_errorOOSeqLR.SubItems[0].Text = "";
                m_errorOOSeqLR.SubItems[1].Text = "";
                m_errorOOSeqLR.SubItems[2].Text = "";
                m_errorFLossLR.SubItems[0].Text = "";
                m_errorFLossLR.SubItems[1].Text = "";
                m_errorFLossLR.SubItems[2].Text = "";

                m_tbRxFrameCountLtoR.Text = "";
                if (m_IsDualTestSetup)
                {

                    m_tbRxFrameCountRtoL.Text = "";
                    m_errorOOSeqRL.SubItems[0].Text = "";
                    m_errorOOSeqRL.SubItems[1].Text = "";
                    m_errorOOSeqRL.SubItems[2].Text = "";
                    m_errorFLossRL.SubItems[0].Text = "";
                    m_errorFLossRL.SubItems[1].Text = "";
                    m_errorFLossRL.SubItems[2].Text = "";
                }
            }
        }

        private void InitialisePageForSelectedService(int m_serviceNumber)
        {
            // A service counts as tested only if the statistics model reports it enabled and the
            // services subtest is enabled in the overview; otherwise the page is grayed.
            if (m_etherSamOverviewStatisticsPageModel.ServiceEnableStatus.GetValue((ETrafficStreamIdentifier)m_serviceNumber) && m_IsSubtest2Enable)
            {

                DisableService(m_IsDualTestSetup, ServiceEnableStatus.Enable);
            }
            else
            {
                // disable the page since the selected service is not tested
                DisableService(m_IsDualTestSetup, ServiceEnableStatus.Disable);

            }

        }

        /// <summary>
        /// Fetches every page model the page uses and sets the flags; RegisterForEvents later
        /// requests these models and reads them.
        /// </summary>
        protected override void OnInitializeView()
        {
            // handle the event "InitializeView" comes from framework
            base.OnInitializeView();

            // Each model is looked up by type and instance number through the page model provider.
            PageModelID expertModePageModelID = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)this.PageModelProvider.GetPageModel(expertModePageModelID);

            // Verdicts are shown only when the expert mode status equals its maximum value.
            if (m_expertModePageModel.ExpertModeStatus.Value.Equals(m_expertModePageModel.ExpertModeStatus.Max))
            {
                m_showVerdicts = true;
            }
            else
            {
                m_showVerdicts = false;
            }

            PageModelID testStatisticsPageModelID = new PageModelID(typeof(TestStatisticsPageModel), 1);
            m_testStatisticsPageModel = (TestStatisticsPageModel)this.PageModelProvider.GetPageModel(testStatisticsPageModelID);

            // Instance 1 of ProfilePageModel is used for local-to-remote and instance 2 for
            // remote-to-local.
            PageModelID particularProfilePageModelIDLR = new PageModelID(typeof(ProfilePageModel), 1);
            m_profilePageModelLR = (ProfilePageModel)this.PageModelProvider.GetPageModel(particularProfilePageModelIDLR);
            PageModelID particularProfilePageModelIDRL = new PageModelID(typeof(ProfilePageModel), 2);
            m_profilePageModelRL = (ProfilePageModel)this.PageModelProvider.GetPageModel(particularProfilePageModelIDRL);

            // The page starts on the service selected in profile 1.
            m_streamNumber = m_profilePageModelLR.Stream.SelectedIndex;
  
            PageModelID etherSamOverviewPageModelID = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)this.PageModelProvider.GetPageModel(etherSamOverviewPageModelID);

            // The flags are read once here; later changes in the overview model do not update
            // them.
            m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;
            m_IsSubtest1Enable = m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value;
            m_IsSubtest2Enable = m_etherSamOverviewPageModel.ServicesTestStatusTyped.Value;

            

            PageModelID etherSamOverviewStatisticsPageModelID = new PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1);
            m_etherSamOverviewStatisticsPageModel = (EtherSamOverviewStatisticsPageModel)this.PageModelProvider.GetPageModel(etherSamOverviewStatisticsPageModelID);


            // All three arrays have ten elements, one per service, matching the ten stream
            // buttons.
            m_etherSamServicesTestFLossOOSeqPageModelLR = new EtherSamServicesTestFLossOOSeqPageModel[10];
            m_etherSamServicesTestFLossOOSeqPageModelRL = new EtherSamServicesTestFLossOOSeqPageModel[10];
          
            m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
            
                 // The numbering of the result models depends on the setup, so the same model ID
                 // means a different direction in each branch.
                 if (m_IsDualTestSetup)
                 {
                     
                     for (int index = 0; index < 10; index++)
                     {
                         // In a dual setup service index 2, for example, takes remote-to-local
                         // model 2 and local-to-remote model 12.
                         PageModelID EtherSamServicesConfigPageModelIDRL = new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), index);
                         m_etherSamServicesTestFLossOOSeqPageModelRL[index] = (EtherSamServicesTestFLossOOSeqPageModel)this.PageModelProvider.GetPageModel(EtherSamServicesConfigPageModelIDRL);
                         PageModelID EtherSamServicesConfigPageModelIDLR = new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), 10 + index);
                         m_etherSamServicesTestFLossOOSeqPageModelLR[index] = (EtherSamServicesTestFLossOOSeqPageModel)this.PageModelProvider.GetPageModel(EtherSamServicesConfigPageModelIDLR);

                         // Profile 2 is given profile 1's selected index so that both directions
                         // start on the same service.
                         m_profilePageModelRL.Stream.SelectedIndex = m_profilePageModelLR.Stream.SelectedIndex;

                         PageModelID EtherSamServicesStatusPageModelID = new PageModelID(typeof(EtherSamServicesStatusPageModel), index);
                         m_etherSamServicesStatusPageModel[index] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(EtherSamServicesStatusPageModelID);

                     }

                     m_profilePageModelRL.Stream.SelectedIndex = m_profilePageModelLR.Stream.SelectedIndex;   
                 }
                 else
                 {

                     // In a single setup the local-to-remote models take IDs 0 to 9 and the
                     // remote-to-local array stays all null.
                     for (int index = 0; index < 10; index++)
                     {
                         PageModelID EtherSamServicesConfigPageModelIDLR = new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), index);
                         m_etherSamServicesTestFLossOOSeqPageModelLR[index] = (EtherSamServicesTestFLossOOSeqPageModel)this.PageModelProvider.GetPageModel(EtherSamServicesConfigPageModelIDLR);
                         PageModelID EtherSamServicesStatusPageModelID = new PageModelID(typeof(EtherSamServicesStatusPageModel), index);
                         m_etherSamServicesStatusPageModel[index] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(EtherSamServicesStatusPageModelID);
                     }

                 }
                           
            // The scenario provider supplies the speeds, rate unit and rate unit event used by the
            // CIR formatting.
            IEtherSamScenarioModelProvider myScenarioModelProvider = this.PageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>();
            m_scenarioUIElementsProvider = myScenarioModelProvider.ScenarioUIElementsProvider;
            
        }

    }
}
