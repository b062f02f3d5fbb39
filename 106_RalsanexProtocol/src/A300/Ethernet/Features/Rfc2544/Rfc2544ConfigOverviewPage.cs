/*
 * Shows the RFC 2544 test configuration and keeps its controls and the underlying page models in
 * step in both directions. OnInitializeView gets five page models, reads the persisted frame-count
 * and frame-size settings, builds the frame text boxes' keypads and then runs a full sync from
 * model to controls. Each ModelChanged handler re-reads one model into its controls. Checkbox
 * clicks and combo commits write straight back to model properties. m_noOfFrames is shared by the
 * frames combo, the model's quantity string and GetFrameSize. The model fields are null until
 * OnInitializeView assigns them, and every handler dereferences them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
    /// <summary>
    /// Configuration overview page for the RFC 2544 test. It keeps the frame-size, subtest,
    /// verdict, rate-unit and dual-test-set controls in step with several page models and with
    /// persisted settings. The page models are obtained in OnInitializeView and released in
    /// Dispose.
    /// </summary>
    [ToolboxItem(false)]
    public class Rfc2544ConfigOverviewPage : ProtocolPage
    {
        #region Members
        private Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
        private ExpertModePageModel m_expertModePageModel;
        private ExpertModeRfc2544PageModel m_expertModeRfc2544PageModel;
        private RscPageModel m_rscPageModel;
        /// <summary>
        /// Persisted settings "Rfc2544Frame1" to "Rfc2544Frame7", stored at indices 0 to 6 and
        /// written only by RestoreToDefault.
        /// </summary>
        private readonly SuiSetting<int>[] m_Rfc2544Frame = new SuiSetting<int>[7];
        /// <summary>
        /// Persisted zero-based index of the frames combo: a value of n means n + 1 frames, so 3
        /// shows "4" and is sent to the model as "4".
        /// </summary>
        private SuiSetting<int> m_noOfFrames;
        private ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
        private VirtualKBValidator m_virtualKbValidator;
        /// <summary>
        /// Last connection flag read from the RSC model by SetRscControls.
        /// </summary>
        private bool m_connectionStatus;
        private IGlobalizationServices m_globalizationServices;
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor
        public Rfc2544ConfigOverviewPage()
        {
            // InitializeComponent must run first because the loop below adds each box to
            // m_gbFrameDistribution, which it creates.
            this.InitializeComponent();
            m_txtFrame = new A200CompUITextBox[7];
            // The seven boxes start stacked 30 px apart at y = 82, 112, … 262; GetFrameSize later
            // moves them to a grid that starts at 80.
            int iFrameTxtYLocation = 82;

            for (int i = 0; i < 7; i++)
            {
                m_txtFrame[i] = new A200CompUITextBox();
                m_txtFrame[i].ControlIDString = "Frame" + i;
                m_txtFrame[i].Location = new System.Drawing.Point(138, iFrameTxtYLocation);
                m_txtFrame[i].Name = "m_txtFrame" + i;
                m_txtFrame[i].Size = new System.Drawing.Size(150, 22);
                
                this.m_gbFrameDistribution.Controls.Add(m_txtFrame[i]);
                iFrameTxtYLocation = iFrameTxtYLocation + 30;
            }
        }
        #endregion Constructor

        /// <summary>
        /// Hands each listed control to the base class for registration before the base
        /// implementation runs.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            base.RegisterControl(this.m_btnRestoreRFCDefaults);
            base.RegisterControl(this.m_chkThroughputTest);
            base.RegisterControl(this.m_cbPassFailMode);
            base.RegisterControl(this.m_chkLatencyTest);
            base.RegisterControl(this.m_cbFrameSize);
            base.RegisterControl(this.m_cbNoOfFrames);
            base.RegisterControl(this.m_chkFrameLostTest);
            base.RegisterControl(this.m_chkBack2BackTest);
            base.RegisterControl(this.m_cbRateUnit);
            base.RegisterControl(this.m_chkDualTest);
           
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Forces an immediate repaint before the model subscriptions are attached.
            this.Invalidate();
            this.Update();

            this.m_rfc2544OverviewPageModel.ModelChanged += new System.EventHandler(m_rfc2544OverviewPageModel_ModelChanged);
            this.m_expertModePageModel.ModelChanged += new System.EventHandler(m_expertModePageModel_ModelChanged);
            this.m_rscPageModel.ModelChanged += new System.EventHandler(m_rscPageModel_ModelChanged);
            
        }

        /// <summary>
        /// Detaches every handler that RegisterForEvents and UpdateTextControls attached. The five
        /// page models requested in RequestPageModels are released in Dispose.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // The provider is assigned only in OnInitializeView, so this guard covers an
            // unsubscribe before initialization.
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged -= new System.EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }
            this.m_rfc2544OverviewPageModel.ModelChanged -= new System.EventHandler(m_rfc2544OverviewPageModel_ModelChanged);
            this.m_expertModePageModel.ModelChanged -= new System.EventHandler(m_expertModePageModel_ModelChanged);
            this.m_rscPageModel.ModelChanged -= new System.EventHandler(m_rscPageModel_ModelChanged);

        }

        /// <summary>
        /// A new rate-unit list is loaded into the combo, and the provider's current index is
        /// selected again.
        /// </summary>
        void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
        {
            FillRateUnit();
        }

        private void m_cbPassFailMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The selected entry is compared with the model's Max entry, which
                // LoadExpertModeControls puts at index 0; any other selection counts as the Min
                // case.
                if((String)m_cbPassFailMode.SelectedItem == m_expertModePageModel.ExpertModeStatus.Max)
                {
                    // When the mode is turned on, the status is written before the four subtest
                    // flags; when it is turned off, the flags are cleared first.
                    this.m_expertModePageModel.ExpertModeStatus.Value = (String)m_cbPassFailMode.SelectedItem;
                    m_expertModeRfc2544PageModel.ThroughputStatusTyped.Value = true;
                    m_expertModeRfc2544PageModel.BackToBackStatusTyped.Value = true;
                    m_expertModeRfc2544PageModel.FrameLossStatusTyped.Value = true;
                    m_expertModeRfc2544PageModel.LatencyStatusTyped.Value = true;
                }
                else
                {
                    m_expertModeRfc2544PageModel.ThroughputStatusTyped.Value = false;
                    m_expertModeRfc2544PageModel.BackToBackStatusTyped.Value = false;
                    m_expertModeRfc2544PageModel.FrameLossStatusTyped.Value = false;
                    m_expertModeRfc2544PageModel.LatencyStatusTyped.Value = false;
                    this.m_expertModePageModel.ExpertModeStatus.Value = (String)m_cbPassFailMode.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the model writes is passed to the page's exception handler
                // rather than escaping the combo event.
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbFrameSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Distribution index 0 fixes the count at seven read-only frames; other indices
                // let the user choose a count from the combo.
                this.m_rfc2544OverviewPageModel.FrameSizeDistribution.SelectedIndex = m_cbFrameSize.SelectedIndex;
                if (m_cbFrameSize.SelectedIndex == 0)
                {
                    m_cbNoOfFrames.SelectedIndex = 6;
                    m_cbNoOfFrames.DisplayState = DisplayState.ReadOnly;
                }
                else
                {
                    m_cbNoOfFrames.DisplayState = DisplayState.Editable;

                    // Restores the persisted count only when it is at most 6, so that it stays a
                    // valid combo index.
                    if (m_noOfFrames != null && m_noOfFrames.Value <= 6)
                    {
                        m_cbNoOfFrames.SelectedIndex = m_noOfFrames.Value;
                    }
                    // The model holds a one-based count as a string: index 3 becomes "4".
                    m_rfc2544OverviewPageModel.UserFrameSizeQuantity.Value = Convert.ToString(m_cbNoOfFrames.SelectedIndex + 1);
                }
            }
            catch (Exception ex)
            {

                this.ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbRateUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, and the provider is left unchanged.
            int iSelectedIndex = m_cbRateUnit.SelectedIndex;

            if (iSelectedIndex < 0)
            {
                return;
            }
            m_scenarioUIElementsProvider.RateUnitIndex = iSelectedIndex;
        }

        private void m_btnRestoreRFCDefaults_Click(object sender, EventArgs e)
        {
            RestoreToDefault();
        }

        private void m_cbNoOfFrames_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Persists the zero-based index and sends the one-based count to the model, keeping
            // both in step.
            m_noOfFrames.Value = this.m_cbNoOfFrames.SelectedIndex;
            m_rfc2544OverviewPageModel.UserFrameSizeQuantity.Value = Convert.ToString(m_cbNoOfFrames.SelectedIndex + 1);
        }

        private void m_chkDualTest_Click(object sender, EventArgs e)
        {
            // Checked already holds the new state here. Unchecking appends the Disabled entry at
            // index 2 and selects it; checking removes it and falls back to Local.
            if (!this.m_chkDualTest.Checked) 
            {
                m_cbMode.Items.Add(m_rfc2544OverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Disabled.ToString()));
                m_cbMode.SelectedIndex = 2;
                m_cbMode.DisplayState = DisplayState.ReadOnly;
            }
             else
            {
                // Relies on the Disabled entry being present at index 2 whenever the box goes from
                // unchecked to checked, as SetRfcConfigOverviewControls leaves it.
                m_cbMode.Items.RemoveAt(2);
                m_cbMode.SelectedIndex = 0;
            }
            // Maps the resulting mode index onto the model's dual-test and remote flags.
            m_CbMode_SelectedIndexChange(m_cbMode.SelectedIndex);
        }

        private void m_chkThroughputTest_Click(object sender, EventArgs e)
        {
             this.m_rfc2544OverviewPageModel.ThroughputStatus.Value = this.m_chkThroughputTest.Checked;
        }

        private void m_chkBack2BackTest_Click(object sender, EventArgs e)
        {
            this.m_rfc2544OverviewPageModel.BackToBackStatus.Value = this.m_chkBack2BackTest.Checked;
        }

        private void m_chkFrameLostTest_Click(object sender, EventArgs e)
        {
            this.m_rfc2544OverviewPageModel.FrameLossStatus.Value = this.m_chkFrameLostTest.Checked;
        }

        private void m_chkLatencyTest_Click(object sender, EventArgs e)
        {
            this.m_rfc2544OverviewPageModel.LatencyStatus.Value = this.m_chkLatencyTest.Checked;
        }

        private void m_cbMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_CbMode_SelectedIndexChange(m_cbMode.SelectedIndex);
        }

        private void m_btnremote_Click(object sender, EventArgs e)
        {
            DeckWorkspaceBuilder remoteWorkspace = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            // The popup is modal, and the using block disposes it once ShowDialog returns.
            using (RemoteDiscoveryPopup remoteDiscovery = new RemoteDiscoveryPopup(this.WorkContext, remoteWorkspace, this.PageModelProvider))
            {
                // Title of the Remote discovery popup window
            
                remoteDiscovery.Text = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageRsc.ID, "RSC.RemoteDiscoveryPopUpName");
                remoteDiscovery.StartPosition = FormStartPosition.CenterParent;
                remoteDiscovery.ShowDialog();
            }
        }

        void m_rfc2544OverviewPageModel_ModelChanged(object sender, EventArgs e)
        {
            this.UpdateRfcConfigOverviewControls();
        }

        void m_expertModePageModel_ModelChanged(object sender, EventArgs e)
        {
            this.UpdateExpertModeControls();
        }

        void m_rscPageModel_ModelChanged(object sender, EventArgs e)
        {
                this.UpdateRscControls();
        }


        private void UpdateRscControls()
        {
            SetRscControls();
        }

        private void SetRscControls()
        {
            // Three cases are handled: connected with both flags off, connected with dual test on,
            // and not connected. Connected with dual test off and remote on matches none of them,
            // and the controls are left as they were.
            m_connectionStatus = m_rscPageModel.ConnectionStatusTyped.Value;
            if (m_connectionStatus && !m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_lblDTSIcon1.Image = Properties.Resources.Display_Disabled;
                m_lblDTSIcon2.Image = Properties.Resources.Display_Disabled;
                m_lblDisabledCableIcon.Location = new Point(293, 35);
                m_lblDualTestSetEnabled.ForeColor = Color.Black;
                m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Disabled.Message");
                this.m_lblConnectedStatus.Text = m_globalizationServices.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusNotConnected");
            }
            else if (m_connectionStatus && m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
            {
                // Positions such as (870, 40) and (968, 144) lie past the page's 666 px width, so
                // these moves put an icon out of view, while the smaller coordinates bring it into
                // the dual-test area.
                m_lblDisabledCableIcon.Location = new Point(870, 40);
                m_lblEnabledSignalIcon.Location = new Point(297, 35);
                m_lblDeleteIcon.Location = new Point(968, 144);
                this.m_lblConnectedStatus.ForeColor = Color.Green;
                this.m_lblConnectedStatus.Text = m_globalizationServices.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusConnected");
            }
            else if (!m_connectionStatus)
            {
                m_lblEnabledSignalIcon.Location = new Point(870, 40);
                m_lblDisabledCableIcon.Location = new Point(293, 35);

                // With no connection, the delete icon is shown only while dual test is on.
                m_lblDeleteIcon.Location = m_rfc2544OverviewPageModel.DualTestStatusTyped.Value ? new Point(298, 42) : new Point(968, 144);
                this.m_lblConnectedStatus.ForeColor = Color.Black;
                this.m_lblConnectedStatus.Text = m_globalizationServices.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusNotConnected");
            }
        }

        private void UpdateExpertModeControls()
        {
            SetExpertModeControls();
        }



        private void UpdateRfcConfigOverviewControls()
        {
            // The count is loaded first so that SetRfcConfigOverviewControls and GetFrameSize lay
            // out the model's current count.
            LoadRfcConfigOverviewControls();
            SetRfcConfigOverviewControls();
        }

        private void LoadRfcConfigOverviewControls()
        {
            // "4" becomes 3. Int32.Parse throws on a non-numeric string, and nothing here catches
            // it.
            m_noOfFrames.Value = Int32.Parse(m_rfc2544OverviewPageModel.UserFrameSizeQuantity.Value) - 1;
        }

        private void LoadRfcConfigOverviewControlsOnlyonce()
        {
            // The order Local, Remote, Disabled fixes the indices 0, 1 and 2 that
            // m_CbMode_SelectedIndexChange and the dual-test code rely on.
            List<String> modeItems = new List<string>(3);
            modeItems.Add(m_rfc2544OverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Local.ToString()));
            modeItems.Add(m_rfc2544OverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Remote.ToString()));
            modeItems.Add(m_rfc2544OverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Disabled.ToString()));
            m_cbMode.FillFromList(new ReadOnlyCollection<String>(modeItems));
            m_cbFrameSize.FillFromList(m_rfc2544OverviewPageModel.FrameSizeDistribution.Items);
        }

        private void LoadExpertModeControls()
        {
            // Clearing first prevents duplicate entries when this runs again; Max always ends up
            // at index 0 and Min at index 1.
            m_cbPassFailMode.Items.Clear();
            m_cbPassFailMode.Items.Add(m_expertModePageModel.ExpertModeStatus.Max);
            m_cbPassFailMode.Items.Add(m_expertModePageModel.ExpertModeStatus.Min);
        }

        private void SetExpertModeControls()
        {
            m_cbPassFailMode.DisplayState = m_expertModePageModel.ExpertModeStatus.DisplayState;
            m_cbPassFailMode.SelectedItem = m_expertModePageModel.ExpertModeStatus.Value;

        }

        private void SetRfcConfigOverviewControls()
        {
            m_cbFrameSize.DisplayState = m_rfc2544OverviewPageModel.FrameSizeDistribution.DisplayState;
            m_cbFrameSize.SelectedIndex = m_rfc2544OverviewPageModel.FrameSizeDistribution.SelectedIndex;

            if (m_cbFrameSize.SelectedIndex == 0)
            {
                m_cbNoOfFrames.SelectedIndex = 6; //to select 7 in combo box
                m_cbNoOfFrames.DisplayState = DisplayState.ReadOnly;           
            }
            else
            {
                // Both bounds are checked, so a persisted value outside 0 to 6 leaves the combo's
                // current selection in place.
                if (m_noOfFrames != null && m_noOfFrames.Value <= 6 && m_noOfFrames.Value >=0)
                {
                    m_cbNoOfFrames.SelectedIndex = m_noOfFrames.Value;
                }
                // The frames combo follows the frame-size combo's state, so both lock together.
                m_cbNoOfFrames.DisplayState = m_cbFrameSize.DisplayState;
            }

            m_chkDualTest.DisplayState = this.m_rfc2544OverviewPageModel.DualTestStatus.DisplayState;
            m_cbMode.DisplayState = this.m_rfc2544OverviewPageModel.DualTestStatus.DisplayState;
            // Dual test off: the mode combo must show Disabled, so the third entry is added if it
            // is missing and then selected.
            if (!this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
            {
                m_cbMode.DisplayState = DisplayState.ReadOnly;
                m_chkDualTest.Checked = false; 
                if (m_cbMode.Items.Count != 3)
                {
                    m_cbMode.Items.Add(m_rfc2544OverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Disabled.ToString()));
                    m_cbMode.SelectedIndex = 2;
                }
                else
                {
                    m_cbMode.SelectedIndex = 2;
                }
            }
            else if (!m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_chkDualTest.Checked = true;
                // Local is selected before the Disabled entry is removed, so the removed item is
                // never the current selection.
                this.m_cbMode.SelectedIndex = 0;
                if (m_cbMode.Items.Count > 2)
                {
                    m_cbMode.Items.RemoveAt(2);
                }
            }
            else
            {
                m_chkDualTest.Checked = true;
                m_cbMode.SelectedIndex = 1;
                if (m_cbMode.Items.Count > 2)
                {
                    m_cbMode.Items.RemoveAt(2);
                }
                if (m_btnRemote.DisplayState != DisplayState.ReadOnly)
                {
                    m_btnRemote.DisplayState = DisplayState.ReadOnly;
                }

            }
            // Icons follow the flags only after the mode combo has been brought in line with them.
            SetDTSIcons();

            this.m_chkThroughputTest.DisplayState = this.m_rfc2544OverviewPageModel.ThroughputStatus.DisplayState;
            this.m_chkThroughputTest.Checked = this.m_rfc2544OverviewPageModel.ThroughputStatus.Value;

            this.m_chkBack2BackTest.DisplayState = this.m_rfc2544OverviewPageModel.BackToBackStatus.DisplayState;
            this.m_chkBack2BackTest.Checked = this.m_rfc2544OverviewPageModel.BackToBackStatus.Value;

            this.m_chkFrameLostTest.DisplayState = this.m_rfc2544OverviewPageModel.FrameLossStatus.DisplayState;
            this.m_chkFrameLostTest.Checked = this.m_rfc2544OverviewPageModel.FrameLossStatus.Value;

            this.m_chkLatencyTest.DisplayState = this.m_rfc2544OverviewPageModel.LatencyStatus.DisplayState;
            this.m_chkLatencyTest.Checked = this.m_rfc2544OverviewPageModel.LatencyStatus.Value;
           
            // Runs after LoadRfcConfigOverviewControls has refreshed m_noOfFrames, so the box
            // count matches the model.
            GetFrameSize();

            this.m_cbRateUnit.DisplayState = this.m_rfc2544OverviewPageModel.Unit.DisplayState;

            // While a test is running, or when the rate unit does not apply, both buttons are
            // locked; otherwise both are made editable.
            if(m_rfc2544OverviewPageModel.TestStateTyped.Value == Rfc2544TestState.Rfc2544TestStateInProgress 
                || m_cbRateUnit.DisplayState == DisplayState.Unapplicable)
            {
                this.m_btnRestoreRFCDefaults.DisplayState = DisplayState.ReadOnly;
                this.m_btnRemote.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                this.m_btnRestoreRFCDefaults.DisplayState = DisplayState.Editable;
                this.m_btnRemote.DisplayState = DisplayState.Editable;
            }
        }

        protected override void LoadStrings()
        {
            this.m_gbFrameDistribution.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Config.FrameSizeDistribution");
            this.m_gbSubtests.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Global.Subtests");
            this.m_gbDualTestSet.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.BiDirectionalDualTest");
            this.m_lblFrameSize.Text = m_rfc2544OverviewPageModel.StringLoader.FrameSizeDistribution;
            this.m_cbFrameSize.LabelText = m_rfc2544OverviewPageModel.StringLoader.FrameSizeDistribution;
            this.m_chkThroughputTest.Text = m_rfc2544OverviewPageModel.ThroughputStatus.Label;
            this.m_chkDualTest.Text = m_rfc2544OverviewPageModel.DualTestStatus.Label;
            this.m_chkBack2BackTest.Text = m_rfc2544OverviewPageModel.BackToBackStatus.Label;
            this.m_chkFrameLostTest.Text = m_rfc2544OverviewPageModel.FrameLossStatus.Label;
            this.m_chkLatencyTest.Text = m_rfc2544OverviewPageModel.LatencyStatus.Label;
            this.m_cbPassFailMode.LabelText = m_expertModePageModel.ExpertModeStatus.Label;
            this.m_cbNoOfFrames.LabelText = m_rfc2544OverviewPageModel.StringLoader.NbOfFrames;
            this.m_btnRemote.Text = m_globalizationServices.GetString(LanguageRsc.ID, "RSC.RemoteDiscoveryPopUpName");
            this.m_lblFrameSizes.Text = m_rfc2544OverviewPageModel.StringLoader.FrameSize;
            this.m_btnRestoreRFCDefaults.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Global.RestoreButton");
            this.m_lblRateUnit.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Global.RateUnit");
            this.m_lblMode.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Results.Mode");
            this.a200CompUIGroupBox3.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.Global.Options");
            
        }

        private void FillRateUnit()
        {
            // The list is filled first so that the provider's index refers to an entry that
            // exists.
            this.m_cbRateUnit.FillFromList(m_scenarioUIElementsProvider.GetAvailableRateUnit());
            this.m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
        }

        /// <summary>
        /// Distributions other than index 0 show boxes 0 through m_noOfFrames inclusive and remove
        /// the rest. For example, a value of 3 shows four boxes at y = 80, 110, 140 and 170.
        /// Distribution index 0 lays out all seven boxes. Each box's text and display state come from the model's frame size at the
        /// same index.
        /// </summary>
        private void GetFrameSize()
        {
            int iFrameTxtYLocation = 80;

            if (m_rfc2544OverviewPageModel.FrameSizeDistribution.SelectedIndex != 0)
            {              
                // m_noOfFrames.Value must be from 0 to 6, because it indexes the seven-element box
                // array.
                for (int i = 0; i <= m_noOfFrames.Value; i++)
                {
                    this.m_gbFrameDistribution.Controls.Add(m_txtFrame[i]);
                    m_txtFrame[i].Location = new System.Drawing.Point(138, iFrameTxtYLocation);
                    m_txtFrame[i].Size = new System.Drawing.Size(150, 22);
                    iFrameTxtYLocation = iFrameTxtYLocation + 30;
                    m_txtFrame[i].DisplayState = m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).DisplayState;
                    m_txtFrame[i].Text = m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Value;
                }
                for (int i = m_noOfFrames.Value + 1; i < 7; i++)
                {
                    // Boxes past the count are only detached from the group box; they keep their
                    // text and state for when they are shown again.
                    this.m_gbFrameDistribution.Controls.Remove(m_txtFrame[i]);
                }
            }
            else
            {
                for (int i = 0; i <= 6; i++)
                {
                    this.m_gbFrameDistribution.Controls.Add(m_txtFrame[i]);
                    m_txtFrame[i].Location = new System.Drawing.Point(138, iFrameTxtYLocation);
                    m_txtFrame[i].Size = new System.Drawing.Size(150, 22);
                    iFrameTxtYLocation = iFrameTxtYLocation + 30;
                    m_txtFrame[i].DisplayState = m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).DisplayState;
                    m_txtFrame[i].Text = m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Value;
                }
            }
        }

        private void RestoreToDefault()
        {
            String RestoreToDefaultMessage = m_rfc2544OverviewPageModel.StringLoader.GetString(LanguageRfc.ID, "Rfc.RestoreToDefault.Message");
            String RestoreToDefaultMessageTitle = m_rfc2544OverviewPageModel.StringLoader.GetString(LanguageRfc.ID, "Rfc.RestoreToDefault.Title");

            // show a "Query box with Yes/No Options to the UI"
            DialogResult result = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(RestoreToDefaultMessage, RestoreToDefaultMessageTitle, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question);

            // Nothing changes unless the user answers Yes.
            if (result == DialogResult.Yes)
            {
                
                m_rfc2544OverviewPageModel.RestoreDefaultsAction.SendAction();
                // After a restore the page always returns to seven read-only frames and the
                // provider's default rate unit.
                m_cbNoOfFrames.SelectedIndex = 6;
                m_cbNoOfFrames.DisplayState = DisplayState.ReadOnly;           
                m_scenarioUIElementsProvider.RestoreDefaults();
                m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
                // This persists index 6, so the loop below copies all seven model frame sizes,
                // indices 0 to 6, into m_Rfc2544Frame. Convert.ToInt32 turns each model string
                // into the stored integer.
                m_noOfFrames.Value = this.m_cbNoOfFrames.SelectedIndex;
                for (int i = 0; i <= m_noOfFrames.Value; i++)
                {
                    m_Rfc2544Frame[i].Value = Convert.ToInt32(m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Value);
                }
            }
        }

        /// <summary>
        /// Refreshes the subtest and dual-test checkboxes from the model each time the view
        /// finishes showing.
        /// </summary>
        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            this.m_chkThroughputTest.Checked = this.m_rfc2544OverviewPageModel.ThroughputStatus.Value;
            this.m_chkThroughputTest.DisplayState = this.m_rfc2544OverviewPageModel.ThroughputStatus.DisplayState;
            this.m_chkBack2BackTest.Checked = this.m_rfc2544OverviewPageModel.BackToBackStatus.Value;
            this.m_chkBack2BackTest.DisplayState = this.m_rfc2544OverviewPageModel.BackToBackStatus.DisplayState;
            this.m_chkFrameLostTest.Checked = this.m_rfc2544OverviewPageModel.FrameLossStatus.Value;
            this.m_chkFrameLostTest.DisplayState = this.m_rfc2544OverviewPageModel.FrameLossStatus.DisplayState;
            this.m_chkLatencyTest.Checked = this.m_rfc2544OverviewPageModel.LatencyStatus.Value;
            this.m_chkLatencyTest.DisplayState = this.m_rfc2544OverviewPageModel.LatencyStatus.DisplayState;

            this.m_chkDualTest.DisplayState = this.m_rfc2544OverviewPageModel.DualTestStatus.DisplayState;
            this.m_chkDualTest.Checked = this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value;
           
        }

        /// <summary>
        /// Index 0 gives dual on and remote off, 1 gives dual and remote on, and 2 gives dual off
        /// with remote on. Any other index changes nothing, and each flag is written only when it
        /// differs from the wanted value.
        /// </summary>
        private void m_CbMode_SelectedIndexChange(int index)
        {
            switch (index)
            {
                case 0:
                    //Local mode
                    if (!this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
                    {
                        this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value = true;
                    }
                    if (this.m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                    {
                        this.m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value = false;
                    }
                    break;
                case 1:
                    //Remote mode
                    if (!this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
                    {
                        this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value = true;
                    }
                    if (!this.m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                    {
                        this.m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value = true;
                    }
                    break;
                case 2:
                    if (this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value)
                    {
                        this.m_rfc2544OverviewPageModel.DualTestStatusTyped.Value = false;
                    }
                    if (!this.m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
                    {
                        this.m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value = true;
                    }
                    break;
            }
        }

        private void SetDTSIcons()
        {

            // Whenever dual test is on, both enabled branches give the same enabled look. Dual off
            // with remote on, the Disabled mode's flags, gives the disabled look. Both flags off
            // leaves the icons unchanged.
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_lblDTSIcon1.Image = Properties.Resources.Display_Enabled;
                m_lblDTSIcon2.Image = Properties.Resources.Display_Enabled;
                m_lblDualTestSetEnabled.ForeColor = Color.Green;
                m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Enabled.Message");
            }
            if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_lblDTSIcon1.Image = Properties.Resources.Display_Enabled;
                m_lblDTSIcon2.Image = Properties.Resources.Display_Enabled;
                m_lblDualTestSetEnabled.ForeColor = Color.Green;
                m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Enabled.Message");
            }
            if (!m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_lblDTSIcon1.Image = Properties.Resources.Display_Disabled;
                m_lblDTSIcon2.Image = Properties.Resources.Display_Disabled;
                m_lblDualTestSetEnabled.ForeColor = Color.Black;
                m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Disabled.Message");
            }
        }

        private void ValidateFrameSize(Object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The sender is matched against each box's input manager to find which frame size to
            // validate against: box i uses FrameSize(i + 1). If no box matches, the arguments are
            // left untouched.
            if (m_txtFrame[0].TextInputManager != null && m_txtFrame[0].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize1), ref textInputValidationArgs);
            }
            if (m_txtFrame[1].TextInputManager != null && m_txtFrame[1].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize2), ref textInputValidationArgs);
            }
            if (m_txtFrame[2].TextInputManager != null && m_txtFrame[2].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize3), ref textInputValidationArgs);
            }
            if (m_txtFrame[3].TextInputManager != null && m_txtFrame[3].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize4), ref textInputValidationArgs);
            }
            if (m_txtFrame[4].TextInputManager != null && m_txtFrame[4].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize5), ref textInputValidationArgs);
            }
            if (m_txtFrame[5].TextInputManager != null && m_txtFrame[5].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize6), ref textInputValidationArgs);
            }
            if (m_txtFrame[6].TextInputManager != null && m_txtFrame[6].TextInputManager.Equals(sender))
            {
                m_virtualKbValidator.ValidateInputValue(m_rfc2544OverviewPageModel.GetUserFrameSize(Rfc2544FrameSize.FrameSize7), ref textInputValidationArgs);
            }
          
        }

        private void SetVirtualKeyboard()
        {
            VirtualKeyboardFactory factory = new VirtualKeyboardFactory();

            for (int i = 0; i < 7 ; i++)
            {
                // Each box gets an integer keypad bounded by its model entry's Min and Max. The
                // cast (Rfc2544FrameSize)i agrees with ValidateFrameSize's FrameSize1 to
                // FrameSize7 only if those members have the values 0 to 6.
                m_txtFrame[i].TextInputManager = factory.CreateIntegerTextInputManager(MaskStrings.ElevenDigitsMask, Convert.ToInt32(m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Min), Convert.ToInt32(m_rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)i).Max), m_rfc2544OverviewPageModel.StringLoader.FrameSize, new TextInputValidationMethod(ValidateFrameSize));
            }
        }

        /// <summary>
        /// Each model requested here is released in Dispose.
        /// </summary>
        private void RequestPageModels()
        {
            m_rfc2544OverviewPageModel.Request();
            m_expertModePageModel.Request();
            m_expertModeRfc2544PageModel.Request();
            m_expertModeRfc2544ThroughputPageModel.Request();
            m_rscPageModel.Request();
        }

        private void UpdateTextControls()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                // Subscribed here rather than in RegisterForEvents; UnregisterForEvents detaches
                // it.
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }
            LoadExpertModeControls();
            // The mode and frame-size combos must be filled before UpdateRfcConfigOverviewControls
            // selects entries or removes one from them.
            LoadRfcConfigOverviewControlsOnlyonce();
            UpdateRfcConfigOverviewControls();
            UpdateRscControls();
        }
        protected override void OnInitializeView()
        {
            // Every model is fetched with instance 1 and then requested before any of its values
            // are read.
            PageModelID pageModelId = new PageModelID(typeof(Rfc2544OverviewPageModel), 1);
            this.m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)PageModelProvider.GetPageModel(pageModelId);
            PageModelID expertModeId = new PageModelID(typeof(ExpertModePageModel), 1);
            this.m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(expertModeId);
            pageModelId = new PageModelID(typeof(ExpertModeRfc2544PageModel), 1);
            this.m_expertModeRfc2544PageModel = (ExpertModeRfc2544PageModel)PageModelProvider.GetPageModel(pageModelId);
            PageModelID pageModelIdRfc2544Throughput = new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1);
            this.m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)PageModelProvider.GetPageModel(pageModelIdRfc2544Throughput);
            PageModelID pageModelIdRsc = new PageModelID(typeof(RscPageModel), 1);
            this.m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(pageModelIdRsc);
      
            RequestPageModels();
            
            m_noOfFrames = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Rfc2544ConfigOverview_NoOfFrames");

            for (int i = 1; i <= 7; i++)
            {
                // Setting keys are one-based while the array is zero-based: key "Rfc2544Frame1"
                // goes to index 0.
                m_Rfc2544Frame[i - 1] = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Rfc2544Frame" + i);
            }
            

            if (m_cbNoOfFrames.Items.Count > 0)
            {
                m_cbNoOfFrames.Items.Clear();
            }
            // The combo shows "1" to "7", so the persisted zero-based value can be used directly
            // as the selected index; a value outside -1 to 6 makes the SelectedIndex setter throw.
            for (int i = 0; i <= 6; i++)
            {
                m_cbNoOfFrames.Items.Add(Convert.ToString(i + 1));
            }
            m_cbNoOfFrames.SelectedIndex = m_noOfFrames.Value;
            base.OnInitializeView();
            m_virtualKbValidator = new VirtualKBValidator(this.ClientExceptionHandler);
            // Globalization services must be set before UpdateTextControls, because SetRscControls
            // and SetDTSIcons read strings through them.
            m_globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IRfc2544ScenarioModelProvider>().ScenarioUIElementsProvider;
            // Keypads are created before the first sync; they need the model's frame-size limits
            // and the boxes made in the constructor.
            SetVirtualKeyboard();
            UpdateTextControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // m_rscPageModel is set to null after releasing, so a second Dispose skips all five
            // releases.
            if (disposing && (this.m_rscPageModel != null))
            {
                this.m_rscPageModel.Release();
                this.m_rfc2544OverviewPageModel.Release();
                this.m_expertModePageModel.Release();
                this.m_expertModeRfc2544PageModel.Release();
                this.m_expertModeRfc2544ThroughputPageModel.Release();
                this.m_rscPageModel = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_gbFrameDistribution = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblFrameSizes = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbNoOfFrames = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblNoOfFrames = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_btnRestoreRFCDefaults = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_gbDualTestSet = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_btnRemote = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_cbMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblDTSIcon2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblConnectedStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblDTSIcon1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblDualTestSetEnabled = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_chkDualTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_lblDisabledCableIcon = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbSubtests = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_chkThroughputTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkLatencyTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkFrameLostTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkBack2BackTest = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.a200CompUIGroupBox3 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_cbRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbPassFailMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblPassFailMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblEnabledSignalIcon = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblDeleteIcon = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbFrameDistribution.SuspendLayout();
            this.m_gbDualTestSet.SuspendLayout();
            this.m_gbSubtests.SuspendLayout();
            this.a200CompUIGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbFrameDistribution
            // 
            this.m_gbFrameDistribution.AvsRegistrationName = null;
            this.m_gbFrameDistribution.ControlIDString = "FrameDistribution";
            this.m_gbFrameDistribution.Controls.Add(this.m_lblFrameSizes);
            this.m_gbFrameDistribution.Controls.Add(this.m_cbNoOfFrames);
            this.m_gbFrameDistribution.Controls.Add(this.m_cbFrameSize);
            this.m_gbFrameDistribution.Controls.Add(this.m_lblFrameSize);
            this.m_gbFrameDistribution.Controls.Add(this.m_lblNoOfFrames);
            this.m_gbFrameDistribution.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbFrameDistribution.Location = new System.Drawing.Point(354, 112);
            this.m_gbFrameDistribution.Name = "m_gbFrameDistribution";
            this.m_gbFrameDistribution.Size = new System.Drawing.Size(296, 290);
            this.m_gbFrameDistribution.TabIndex = 61;
            this.m_gbFrameDistribution.TabStop = false;
            this.m_gbFrameDistribution.Text = "Frame Distribution";
            // 
            // m_lblFrameSizes
            // 
            this.m_lblFrameSizes.AvsRegistrationName = null;
            this.m_lblFrameSizes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFrameSizes.ControlIDString = "Frame Sizes";
            this.m_lblFrameSizes.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameSizes.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameSizes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFrameSizes.Location = new System.Drawing.Point(8, 83);
            this.m_lblFrameSizes.Name = "m_lblFrameSizes";
            this.m_lblFrameSizes.Size = new System.Drawing.Size(124, 21);
            this.m_lblFrameSizes.TabIndex = 65;
            this.m_lblFrameSizes.Text = "Frame Sizes (Bytes)";
            // 
            // m_cbNoOfFrames
            // 
            this.m_cbNoOfFrames.AvsRegistrationName = null;
            this.m_cbNoOfFrames.BackColor = System.Drawing.Color.White;
            this.m_cbNoOfFrames.ControlIDString = "NoOfFrame";
            this.m_cbNoOfFrames.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbNoOfFrames.DropDownHeight = 243;
            this.m_cbNoOfFrames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbNoOfFrames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbNoOfFrames.FormattingEnabled = true;
            this.m_cbNoOfFrames.Label = this.m_lblNoOfFrames;
            this.m_cbNoOfFrames.Location = new System.Drawing.Point(138, 51);
            this.m_cbNoOfFrames.Name = "m_cbNoOfFrames";
            this.m_cbNoOfFrames.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbNoOfFrames.Size = new System.Drawing.Size(150, 23);
            this.m_cbNoOfFrames.TabIndex = 64;
            this.m_cbNoOfFrames.SelectionChangeCommitted += new System.EventHandler(this.m_cbNoOfFrames_SelectionChangeCommitted);
            // 
            // m_lblNoOfFrames
            // 
            this.m_lblNoOfFrames.AutoSize = true;
            this.m_lblNoOfFrames.AvsRegistrationName = null;
            this.m_lblNoOfFrames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblNoOfFrames.ControlIDString = "NoOfFrames";
            this.m_lblNoOfFrames.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblNoOfFrames.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblNoOfFrames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNoOfFrames.Location = new System.Drawing.Point(8, 54);
            this.m_lblNoOfFrames.Name = "m_lblNoOfFrames";
            this.m_lblNoOfFrames.Size = new System.Drawing.Size(91, 16);
            this.m_lblNoOfFrames.TabIndex = 61;
            this.m_lblNoOfFrames.Text = "Nb. of frames:";
            // 
            // m_cbFrameSize
            // 
            this.m_cbFrameSize.AvsRegistrationName = null;
            this.m_cbFrameSize.BackColor = System.Drawing.Color.White;
            this.m_cbFrameSize.ControlIDString = "FrameSize";
            this.m_cbFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbFrameSize.DropDownHeight = 243;
            this.m_cbFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFrameSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbFrameSize.FormattingEnabled = true;
            this.m_cbFrameSize.Label = this.m_lblFrameSize;
            this.m_cbFrameSize.Location = new System.Drawing.Point(138, 20);
            this.m_cbFrameSize.Name = "m_cbFrameSize";
            this.m_cbFrameSize.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbFrameSize.Size = new System.Drawing.Size(150, 23);
            this.m_cbFrameSize.TabIndex = 63;
            this.m_cbFrameSize.SelectionChangeCommitted += new System.EventHandler(this.m_cbFrameSize_SelectionChangeCommitted);
            // 
            // m_lblFrameSize
            // 
            this.m_lblFrameSize.AutoSize = true;
            this.m_lblFrameSize.AvsRegistrationName = null;
            this.m_lblFrameSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFrameSize.ControlIDString = "FrameSize";
            this.m_lblFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameSize.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFrameSize.Location = new System.Drawing.Point(8, 23);
            this.m_lblFrameSize.Name = "m_lblFrameSize";
            this.m_lblFrameSize.Size = new System.Drawing.Size(0, 16);
            this.m_lblFrameSize.TabIndex = 62;
            // 
            // m_btnRestoreRFCDefaults
            // 
            this.m_btnRestoreRFCDefaults.AvsRegistrationName = null;
            this.m_btnRestoreRFCDefaults.ControlIDString = "RestoreRFCDefaults";
            this.m_btnRestoreRFCDefaults.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnRestoreRFCDefaults.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRestoreRFCDefaults.Label = null;
            this.m_btnRestoreRFCDefaults.Location = new System.Drawing.Point(5, 370);
            this.m_btnRestoreRFCDefaults.Name = "m_btnRestoreRFCDefaults";
            this.m_btnRestoreRFCDefaults.RepeatKeyboardClick = false;
            this.m_btnRestoreRFCDefaults.RepeatMouseClick = false;
            this.m_btnRestoreRFCDefaults.Size = new System.Drawing.Size(296, 32);
            this.m_btnRestoreRFCDefaults.TabIndex = 81;
            this.m_btnRestoreRFCDefaults.Text = "Restore RFC 2544 Defaults";
            this.m_btnRestoreRFCDefaults.UseVisualStyleBackColor = true;
            this.m_btnRestoreRFCDefaults.Click += new System.EventHandler(this.m_btnRestoreRFCDefaults_Click);
            // 
            // m_gbDualTestSet
            // 
            this.m_gbDualTestSet.AvsRegistrationName = null;
            this.m_gbDualTestSet.ControlIDString = "DualTestSet";
            this.m_gbDualTestSet.Controls.Add(this.m_btnRemote);
            this.m_gbDualTestSet.Controls.Add(this.m_cbMode);
            this.m_gbDualTestSet.Controls.Add(this.m_lblDTSIcon2);
            this.m_gbDualTestSet.Controls.Add(this.m_lblConnectedStatus);
            this.m_gbDualTestSet.Controls.Add(this.m_lblDTSIcon1);
            this.m_gbDualTestSet.Controls.Add(this.m_lblDualTestSetEnabled);
            this.m_gbDualTestSet.Controls.Add(this.m_chkDualTest);
            this.m_gbDualTestSet.Controls.Add(this.m_lblMode);
            this.m_gbDualTestSet.Controls.Add(this.m_lblDisabledCableIcon);
            this.m_gbDualTestSet.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbDualTestSet.Location = new System.Drawing.Point(5, 5);
            this.m_gbDualTestSet.Name = "m_gbDualTestSet";
            this.m_gbDualTestSet.Size = new System.Drawing.Size(645, 104);
            this.m_gbDualTestSet.TabIndex = 82;
            this.m_gbDualTestSet.TabStop = false;
            // 
            // m_btnRemote
            // 
            this.m_btnRemote.AvsRegistrationName = null;
            this.m_btnRemote.ControlIDString = "Remote";
            this.m_btnRemote.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnRemote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRemote.Label = null;
            this.m_btnRemote.Location = new System.Drawing.Point(127, 18);
            this.m_btnRemote.Name = "m_btnRemote";
            this.m_btnRemote.RepeatKeyboardClick = false;
            this.m_btnRemote.RepeatMouseClick = false;
            this.m_btnRemote.Size = new System.Drawing.Size(113, 32);
            this.m_btnRemote.TabIndex = 66;
            this.m_btnRemote.UseVisualStyleBackColor = true;
            this.m_btnRemote.Click += new System.EventHandler(this.m_btnremote_Click);
            // 
            // m_cbMode
            // 
            this.m_cbMode.AvsRegistrationName = null;
            this.m_cbMode.BackColor = System.Drawing.Color.White;
            this.m_cbMode.ControlIDString = "PassFailModeAll";
            this.m_cbMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbMode.DropDownHeight = 243;
            this.m_cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbMode.FormattingEnabled = true;
            this.m_cbMode.Label = this.m_lblMode;
            this.m_cbMode.Location = new System.Drawing.Point(90, 62);
            this.m_cbMode.Name = "m_cbMode";
            this.m_cbMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbMode.Size = new System.Drawing.Size(150, 23);
            this.m_cbMode.TabIndex = 85;
            this.m_cbMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbMode_SelectionChangeCommitted);
            // 
            // m_lblMode
            // 
            this.m_lblMode.AutoSize = true;
            this.m_lblMode.AvsRegistrationName = null;
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMode.ControlIDString = "Mode";
            this.m_lblMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMode.Location = new System.Drawing.Point(8, 65);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(39, 16);
            this.m_lblMode.TabIndex = 61;
            this.m_lblMode.Text = "Mode";
            // 
            // m_lblDTSIcon2
            // 
            this.m_lblDTSIcon2.AvsRegistrationName = null;
            this.m_lblDTSIcon2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDTSIcon2.ControlIDString = "DTSIcon2";
            this.m_lblDTSIcon2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDTSIcon2.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDTSIcon2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDTSIcon2.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.Display_Disabled;
            this.m_lblDTSIcon2.Location = new System.Drawing.Point(461, 20);
            this.m_lblDTSIcon2.Name = "m_lblDTSIcon2";
            this.m_lblDTSIcon2.Size = new System.Drawing.Size(46, 53);
            this.m_lblDTSIcon2.TabIndex = 90;
            // 
            // m_lblConnectedStatus
            // 
            this.m_lblConnectedStatus.AvsRegistrationName = null;
            this.m_lblConnectedStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblConnectedStatus.ControlIDString = "ConnectedStatus";
            this.m_lblConnectedStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblConnectedStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblConnectedStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.m_lblConnectedStatus.Location = new System.Drawing.Point(314, 72);
            this.m_lblConnectedStatus.Name = "m_lblConnectedStatus";
            this.m_lblConnectedStatus.Size = new System.Drawing.Size(117, 18);
            this.m_lblConnectedStatus.TabIndex = 84;
            this.m_lblConnectedStatus.Text = "Disconnected";
            this.m_lblConnectedStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblDTSIcon1
            // 
            this.m_lblDTSIcon1.AvsRegistrationName = null;
            this.m_lblDTSIcon1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDTSIcon1.ControlIDString = "DTSIcon1";
            this.m_lblDTSIcon1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDTSIcon1.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDTSIcon1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDTSIcon1.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.Display_Disabled;
            this.m_lblDTSIcon1.Location = new System.Drawing.Point(250, 20);
            this.m_lblDTSIcon1.Name = "m_lblDTSIcon1";
            this.m_lblDTSIcon1.Size = new System.Drawing.Size(46, 53);
            this.m_lblDTSIcon1.TabIndex = 90;
            // 
            // m_lblDualTestSetEnabled
            // 
            this.m_lblDualTestSetEnabled.AvsRegistrationName = null;
            this.m_lblDualTestSetEnabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDualTestSetEnabled.ControlIDString = "DualTestSetEnabled";
            this.m_lblDualTestSetEnabled.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDualTestSetEnabled.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDualTestSetEnabled.ForeColor = System.Drawing.Color.Black;
            this.m_lblDualTestSetEnabled.Location = new System.Drawing.Point(523, 20);
            this.m_lblDualTestSetEnabled.Name = "m_lblDualTestSetEnabled";
            this.m_lblDualTestSetEnabled.Size = new System.Drawing.Size(114, 53);
            this.m_lblDualTestSetEnabled.TabIndex = 84;
            this.m_lblDualTestSetEnabled.Text = "Dual Test Set Disabled";
            this.m_lblDualTestSetEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chkDualTest
            // 
            this.m_chkDualTest.AvsRegistrationName = null;
            this.m_chkDualTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkDualTest.ControlIDString = "DualTest";
            this.m_chkDualTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkDualTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkDualTest.Label = null;
            this.m_chkDualTest.Location = new System.Drawing.Point(8, 20);
            this.m_chkDualTest.Name = "m_chkDualTest";
            this.m_chkDualTest.PaintSelection = false;
            this.m_chkDualTest.Size = new System.Drawing.Size(113, 28);
            this.m_chkDualTest.TabIndex = 83;
            this.m_chkDualTest.Text = "Dual Test Set";
            this.m_chkDualTest.UseVisualStyleBackColor = true;
            this.m_chkDualTest.Click += new System.EventHandler(this.m_chkDualTest_Click);
            // 
            // m_lblDisabledCableIcon
            // 
            this.m_lblDisabledCableIcon.AvsRegistrationName = null;
            this.m_lblDisabledCableIcon.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDisabledCableIcon.ControlIDString = "DisabledCableIcon";
            this.m_lblDisabledCableIcon.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDisabledCableIcon.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDisabledCableIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDisabledCableIcon.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.DisabledCable;
            this.m_lblDisabledCableIcon.Location = new System.Drawing.Point(293, 35);
            this.m_lblDisabledCableIcon.Name = "m_lblDisabledCableIcon";
            this.m_lblDisabledCableIcon.Size = new System.Drawing.Size(171, 24);
            this.m_lblDisabledCableIcon.TabIndex = 90;
            // 
            // m_gbSubtests
            // 
            this.m_gbSubtests.AvsRegistrationName = null;
            this.m_gbSubtests.ControlIDString = "Subtests";
            this.m_gbSubtests.Controls.Add(this.m_chkThroughputTest);
            this.m_gbSubtests.Controls.Add(this.m_chkLatencyTest);
            this.m_gbSubtests.Controls.Add(this.m_chkFrameLostTest);
            this.m_gbSubtests.Controls.Add(this.m_chkBack2BackTest);
            this.m_gbSubtests.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbSubtests.Location = new System.Drawing.Point(5, 112);
            this.m_gbSubtests.Name = "m_gbSubtests";
            this.m_gbSubtests.Size = new System.Drawing.Size(343, 142);
            this.m_gbSubtests.TabIndex = 85;
            this.m_gbSubtests.TabStop = false;
            this.m_gbSubtests.Text = "Subtests";
            // 
            // m_chkThroughputTest
            // 
            this.m_chkThroughputTest.AvsRegistrationName = null;
            this.m_chkThroughputTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkThroughputTest.ControlIDString = "ThroughputTest";
            this.m_chkThroughputTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkThroughputTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkThroughputTest.Label = null;
            this.m_chkThroughputTest.Location = new System.Drawing.Point(8, 20);
            this.m_chkThroughputTest.Name = "m_chkThroughputTest";
            this.m_chkThroughputTest.PaintSelection = false;
            this.m_chkThroughputTest.Size = new System.Drawing.Size(126, 21);
            this.m_chkThroughputTest.TabIndex = 85;
            this.m_chkThroughputTest.Text = "Throughput";
            this.m_chkThroughputTest.UseVisualStyleBackColor = true;
            this.m_chkThroughputTest.Click += new System.EventHandler(this.m_chkThroughputTest_Click);
            // 
            // m_chkLatencyTest
            // 
            this.m_chkLatencyTest.AvsRegistrationName = null;
            this.m_chkLatencyTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkLatencyTest.ControlIDString = "LatencyTest";
            this.m_chkLatencyTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkLatencyTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkLatencyTest.Label = null;
            this.m_chkLatencyTest.Location = new System.Drawing.Point(8, 104);
            this.m_chkLatencyTest.Name = "m_chkLatencyTest";
            this.m_chkLatencyTest.PaintSelection = false;
            this.m_chkLatencyTest.Size = new System.Drawing.Size(126, 21);
            this.m_chkLatencyTest.TabIndex = 88;
            this.m_chkLatencyTest.Text = "Latency";
            this.m_chkLatencyTest.UseVisualStyleBackColor = true;
            this.m_chkLatencyTest.Click += new System.EventHandler(this.m_chkLatencyTest_Click);
            // 
            // m_chkFrameLostTest
            // 
            this.m_chkFrameLostTest.AvsRegistrationName = null;
            this.m_chkFrameLostTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkFrameLostTest.ControlIDString = "FrameLostTest";
            this.m_chkFrameLostTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkFrameLostTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkFrameLostTest.Label = null;
            this.m_chkFrameLostTest.Location = new System.Drawing.Point(8, 77);
            this.m_chkFrameLostTest.Name = "m_chkFrameLostTest";
            this.m_chkFrameLostTest.PaintSelection = false;
            this.m_chkFrameLostTest.Size = new System.Drawing.Size(126, 21);
            this.m_chkFrameLostTest.TabIndex = 87;
            this.m_chkFrameLostTest.Text = "Frame Loss";
            this.m_chkFrameLostTest.UseVisualStyleBackColor = true;
            this.m_chkFrameLostTest.Click += new System.EventHandler(this.m_chkFrameLostTest_Click);
            // 
            // m_chkBack2BackTest
            // 
            this.m_chkBack2BackTest.AvsRegistrationName = null;
            this.m_chkBack2BackTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkBack2BackTest.ControlIDString = "Back2BackTest";
            this.m_chkBack2BackTest.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkBack2BackTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkBack2BackTest.Label = null;
            this.m_chkBack2BackTest.Location = new System.Drawing.Point(8, 48);
            this.m_chkBack2BackTest.Name = "m_chkBack2BackTest";
            this.m_chkBack2BackTest.PaintSelection = false;
            this.m_chkBack2BackTest.Size = new System.Drawing.Size(126, 21);
            this.m_chkBack2BackTest.TabIndex = 86;
            this.m_chkBack2BackTest.Text = "Back To Back";
            this.m_chkBack2BackTest.UseVisualStyleBackColor = true;
            this.m_chkBack2BackTest.Click += new System.EventHandler(this.m_chkBack2BackTest_Click);
            // 
            // a200CompUIGroupBox3
            // 
            this.a200CompUIGroupBox3.AvsRegistrationName = null;
            this.a200CompUIGroupBox3.ControlIDString = "CompUIGroupBox3";
            this.a200CompUIGroupBox3.Controls.Add(this.m_cbRateUnit);
            this.a200CompUIGroupBox3.Controls.Add(this.m_cbPassFailMode);
            this.a200CompUIGroupBox3.Controls.Add(this.m_lblPassFailMode);
            this.a200CompUIGroupBox3.Controls.Add(this.m_lblRateUnit);
            this.a200CompUIGroupBox3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.a200CompUIGroupBox3.Location = new System.Drawing.Point(5, 258);
            this.a200CompUIGroupBox3.Name = "a200CompUIGroupBox3";
            this.a200CompUIGroupBox3.Size = new System.Drawing.Size(343, 82);
            this.a200CompUIGroupBox3.TabIndex = 89;
            this.a200CompUIGroupBox3.TabStop = false;
            this.a200CompUIGroupBox3.Text = "Global Options";
            // 
            // m_cbRateUnit
            // 
            this.m_cbRateUnit.AvsRegistrationName = null;
            this.m_cbRateUnit.BackColor = System.Drawing.Color.White;
            this.m_cbRateUnit.ControlIDString = "RateUnit";
            this.m_cbRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbRateUnit.DropDownHeight = 243;
            this.m_cbRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRateUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRateUnit.FormattingEnabled = true;
            this.m_cbRateUnit.Label = this.m_lblRateUnit;
            this.m_cbRateUnit.Location = new System.Drawing.Point(185, 51);
            this.m_cbRateUnit.Name = "m_cbRateUnit";
            this.m_cbRateUnit.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRateUnit.Size = new System.Drawing.Size(150, 23);
            this.m_cbRateUnit.TabIndex = 84;
            this.m_cbRateUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbRateUnit_SelectionChangeCommitted);
            // 
            // m_lblRateUnit
            // 
            this.m_lblRateUnit.AutoSize = true;
            this.m_lblRateUnit.AvsRegistrationName = null;
            this.m_lblRateUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRateUnit.ControlIDString = "RateUnit";
            this.m_lblRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateUnit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRateUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRateUnit.Location = new System.Drawing.Point(8, 54);
            this.m_lblRateUnit.Name = "m_lblRateUnit";
            this.m_lblRateUnit.Size = new System.Drawing.Size(60, 16);
            this.m_lblRateUnit.TabIndex = 81;
            this.m_lblRateUnit.Text = "Rate Unit";
            // 
            // m_cbPassFailMode
            // 
            this.m_cbPassFailMode.AvsRegistrationName = null;
            this.m_cbPassFailMode.BackColor = System.Drawing.Color.White;
            this.m_cbPassFailMode.ControlIDString = "PassFailModeAll";
            this.m_cbPassFailMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPassFailMode.DropDownHeight = 243;
            this.m_cbPassFailMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPassFailMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbPassFailMode.FormattingEnabled = true;
            this.m_cbPassFailMode.Label = this.m_lblPassFailMode;
            this.m_cbPassFailMode.Location = new System.Drawing.Point(185, 20);
            this.m_cbPassFailMode.Name = "m_cbPassFailMode";
            this.m_cbPassFailMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbPassFailMode.Size = new System.Drawing.Size(150, 23);
            this.m_cbPassFailMode.TabIndex = 83;
            this.m_cbPassFailMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbPassFailMode_SelectionChangeCommitted);
            // 
            // m_lblPassFailMode
            // 
            this.m_lblPassFailMode.AutoSize = true;
            this.m_lblPassFailMode.AvsRegistrationName = null;
            this.m_lblPassFailMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPassFailMode.ControlIDString = "PassFailMode";
            this.m_lblPassFailMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPassFailMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPassFailMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPassFailMode.Location = new System.Drawing.Point(8, 23);
            this.m_lblPassFailMode.Name = "m_lblPassFailMode";
            this.m_lblPassFailMode.Size = new System.Drawing.Size(108, 16);
            this.m_lblPassFailMode.TabIndex = 82;
            this.m_lblPassFailMode.Text = "Pass/Fail Verdict:";
            // 
            // m_lblEnabledSignalIcon
            // 
            this.m_lblEnabledSignalIcon.AvsRegistrationName = null;
            this.m_lblEnabledSignalIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblEnabledSignalIcon.ControlIDString = "EnabledSignalIcon";
            this.m_lblEnabledSignalIcon.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblEnabledSignalIcon.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblEnabledSignalIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblEnabledSignalIcon.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.EnabledSignal;
            this.m_lblEnabledSignalIcon.Location = new System.Drawing.Point(904, 79);
            this.m_lblEnabledSignalIcon.Name = "m_lblEnabledSignalIcon";
            this.m_lblEnabledSignalIcon.Size = new System.Drawing.Size(169, 43);
            this.m_lblEnabledSignalIcon.TabIndex = 90;
            // 
            // m_lblDeleteIcon
            // 
            this.m_lblDeleteIcon.AvsRegistrationName = null;
            this.m_lblDeleteIcon.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDeleteIcon.ControlIDString = "DeleteIcon";
            this.m_lblDeleteIcon.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDeleteIcon.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDeleteIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDeleteIcon.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.DisabledCableDelete;
            this.m_lblDeleteIcon.Location = new System.Drawing.Point(904, 135);
            this.m_lblDeleteIcon.Name = "m_lblDeleteIcon";
            this.m_lblDeleteIcon.Size = new System.Drawing.Size(171, 24);
            this.m_lblDeleteIcon.TabIndex = 90;
            // 
            // Rfc2544ConfigOverviewPage
            // 
            this.Controls.Add(this.m_lblDeleteIcon);
            this.Controls.Add(this.m_lblEnabledSignalIcon);
            this.Controls.Add(this.a200CompUIGroupBox3);
            this.Controls.Add(this.m_gbSubtests);
            this.Controls.Add(this.m_gbDualTestSet);
            this.Controls.Add(this.m_btnRestoreRFCDefaults);
            this.Controls.Add(this.m_gbFrameDistribution);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Rfc2544ConfigOverviewPage";
            this.Size = new System.Drawing.Size(666, 408);
            this.m_gbFrameDistribution.ResumeLayout(false);
            this.m_gbFrameDistribution.PerformLayout();
            this.m_gbDualTestSet.ResumeLayout(false);
            this.m_gbDualTestSet.PerformLayout();
            this.m_gbSubtests.ResumeLayout(false);
            this.a200CompUIGroupBox3.ResumeLayout(false);
            this.a200CompUIGroupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The seven frame-size boxes, created in the constructor. Index i shows the model's frame
        /// size at the same position.
        /// </summary>
        private readonly A200CompUITextBox[]  m_txtFrame;
        private A200CompUIGroupBox m_gbFrameDistribution;
        private A200CompUIComboBox m_cbNoOfFrames;
        private A200CompUILabel m_lblNoOfFrames;
        private A200CompUIComboBox m_cbFrameSize;
        private A200CompUILabel m_lblFrameSize;
        private A200CompUIButton m_btnRestoreRFCDefaults;
        private A200CompUIGroupBox m_gbDualTestSet;
        private A200CompUILabel m_lblDualTestSetEnabled;
        private A200CompUICheckBox m_chkDualTest;
        private A200CompUIGroupBox m_gbSubtests;
        private A200CompUICheckBox m_chkThroughputTest;
        private A200CompUICheckBox m_chkLatencyTest;
        private A200CompUICheckBox m_chkFrameLostTest;
        private A200CompUICheckBox m_chkBack2BackTest;
        private A200CompUIGroupBox a200CompUIGroupBox3;
        private A200CompUIComboBox m_cbRateUnit;
        private A200CompUIComboBox m_cbPassFailMode;
        private A200CompUILabel m_lblPassFailMode;
        private A200CompUILabel m_lblRateUnit;
        private A200CompUIComboBox m_cbMode;
        private A200CompUILabel m_lblMode;
        private A200CompUILabel m_lblConnectedStatus;
        private A200CompUILabel m_lblFrameSizes;
        private A200CompUILabel m_lblDTSIcon1;
        private A200CompUILabel m_lblDTSIcon2;
        private A200CompUILabel m_lblDisabledCableIcon;
        private A200CompUILabel m_lblEnabledSignalIcon;
        private A200CompUILabel m_lblDeleteIcon;
        private A200CompUIButton m_btnRemote;
       
    }
}
