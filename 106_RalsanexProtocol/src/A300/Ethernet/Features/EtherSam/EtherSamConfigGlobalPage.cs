/*
 * Builds and drives the global EtherSAM configuration page. The page covers dual-test-set mode,
 * the choice of subtests with an estimated total duration, and the global options for rate unit,
 * pass/fail verdict and direction coupling. OnInitializeView fetches the overview, RAM-config,
 * profile, RSC and expert-mode page models, the scenario UI provider and the test injection.
 * RegisterForEvents then requests three of those models, fills the fixed combo lists and
 * subscribes to their ModelChanged events; UnregisterForEvents undoes this and releases them.
 * Model changes flow into the Set* methods, which copy values and display states onto controls,
 * while control handlers write user choices back into the models. Several methods keep the mode
 * combo's item count (two or three) in step with the dual-test and remote-test flags.
 */
#region using directives
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;

using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.A300.Ethernet.Properties;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

#endregion


namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    /// Hidden from the designer toolbox. The page is created in code and fed by page models rather
    /// than placed by hand.
    /// </summary>
    [ToolboxItem(false)]
    public class EtherSamConfigGlobalPage : ProtocolPage
    {
        /// <summary>
        /// One slot per traffic stream identifier, 0 to 9. SetTestControls sets a slot to true when
        /// that stream's frame transmission is on.
        /// </summary>
        private readonly Boolean[] m_IsServiceEnabled = new Boolean[10];
       
        /// <summary>
        /// Only builds the controls. Models and providers are fetched later, in OnInitializeView.
        /// </summary>
        public EtherSamConfigGlobalPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the dual-test box, mode combo, duration editor and seconds-per-service box to
        /// automation before the base class registers its own.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            base.RegisterControl(m_chkDualTest);
            base.RegisterControl(m_cbMode);
            base.RegisterControl(m_timeEditorDuration);
            base.RegisterControl(m_txtSecondsperService);

            base.RegisterControlsForAutomation();
        }
        

        #region register unregister events
        /// <summary>
        /// Requests the overview, RSC and expert-mode models before anything reads them, then fills
        /// the fixed combo lists and the duration keyboard. ModelChanged subscriptions come last,
        /// so no update handler runs before the mode combo holds its items. m_testInjection is used
        /// here without a check, so OnInitializeView must already have set it.
        /// </summary>
        protected override void RegisterForEvents()
        {
            ((Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification)m_testInjection).BaseObjectChanged +=
                TestInjection_NotifyObjectChanged;

            // Each Request here is paired with a Release in UnregisterForEvents.
            m_etherSamOverviewPageModel.Request();
            m_rscPageModel.Request();
            m_expertModePageModel.Request();


            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged += m_scenarioUIElementsProvider_RateUnitElementCollectionChanged;
            }

            // Loads Local, Remote and Disabled into the mode combo as indexes 0, 1 and 2, and
            // loads the Max then Min direction-coupling entries.
            LoadEtherSamConfigOverviewControlsOnlyonce();
            SetVirtualKeyboard();

            m_etherSamOverviewPageModel.ModelChanged += m_etherSamOverviewPageModel_ModelChanged;
            m_rscPageModel.ModelChanged += m_rscPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged += m_expertModePageModel_ModelChanged;
        }


        /// <summary>
        /// Reverses RegisterForEvents. Handlers are detached first, then the three models are
        /// released in the reverse order of their requests.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_testInjection != null)
            {
                ((Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification)m_testInjection).BaseObjectChanged -=
                    TestInjection_NotifyObjectChanged;
            }


            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged -= m_scenarioUIElementsProvider_RateUnitElementCollectionChanged;
            }

            m_etherSamOverviewPageModel.ModelChanged -= m_etherSamOverviewPageModel_ModelChanged;
            m_rscPageModel.ModelChanged -= m_rscPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged -= m_expertModePageModel_ModelChanged;

            m_expertModePageModel.Release();
            m_rscPageModel.Release();
            m_etherSamOverviewPageModel.Release();
        }

       
        /// <summary>
        /// The provider's list of rate units changed, so the combo is refilled and reselected from
        /// the provider's stored index.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
        {
            FillRateUnit();
        }


        /// <summary>
        /// Runs on a click of the dual-test box, after Checked has already toggled. When unchecked,
        /// the Disabled entry is appended back as index 2, selected, and the combo made read-only.
        /// When checked, index 2 is removed, which requires the combo to hold three items, and
        /// Local (0) is selected. Either way the resulting index is pushed into the model flags.
        /// </summary>
        private void m_chkDualTest_CheckedChanged(object sender, EventArgs e)
        {
            string msgID;
            if (m_chkDualTest.Checked)
            {
                msgID = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageEtherSam.ID, "EtherSam.DTSConfigurationWaitMessage");
            }
            else
            {
                msgID = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageEtherSam.ID, "EtherSam.DTSDisableConfigurationWaitMessage");
            }

            // The wait message for enabling or disabling stays shown over the form until the using
            // block disposes the scope.
            using (DefaultUIActivityIndicator.ScopeIndication(msgID, this.FindForm()))
            {
            if (!m_chkDualTest.Checked)
            {
                m_cbMode.Items.Add(m_etherSamOverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Disabled.ToString()));
                m_cbMode.SelectedIndex = 2;
                m_cbMode.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                m_cbMode.Items.RemoveAt(2);
                m_cbMode.SelectedIndex = 0;
            }
            m_CbMode_SelectedIndexChange(m_cbMode.SelectedIndex);
        }
        }


        /// <summary>
        /// Maps a mode index to the two model flags. Index 0 sets dual-test on and remote off, 1
        /// sets both on, and 2 sets dual-test off and remote on. Each flag is assigned only when it
        /// differs from its current value. Any other index, such as -1 for no selection, changes
        /// nothing.
        /// </summary>
        private void m_CbMode_SelectedIndexChange(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value == false)
                        {
                            m_etherSamOverviewPageModel.DualTestStatusTyped.Value = true;
                        }
                        if (m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value)
                        {
                            m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value = false;
                        }
                    }
                    break;
                case 1:
                    {
                        if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value == false)
                        {
                            m_etherSamOverviewPageModel.DualTestStatusTyped.Value = true;
                        }
                        if (m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value == false)
                        {
                            m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value = true;
                        }
                    }
                    break;
                case 2:
                    {
                        if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value)
                        {
                            m_etherSamOverviewPageModel.DualTestStatusTyped.Value = false;
                        }
                        if (m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value == false)
                        {
                            m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value = true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
     
  
    // XXGOP-4212 to handle *Enter* key hit on cbMode control
    private void m_cbMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires for user choices, including Enter on the list, but
            // not for the programmatic SelectedIndex assignments this page makes. Only user picks
            // therefore reach the model through this path.
            int index = m_cbMode.SelectedIndex;
            m_CbMode_SelectedIndexChange(index);
        }
        
        /// <summary>
        /// Writes the box state straight to the model. This also runs when VerifyUpdateChkBox or
        /// OnShowViewCompleted set Checked from the model.
        /// </summary>
        private void m_chkNetworkConfigTest_CheckedChanged(object sender, EventArgs e)
        {
            m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value = m_chkNetworkConfigTest.Checked;
        }

        private void m_chkServicesTest_CheckedChanged(object sender, EventArgs e)
        {
            m_etherSamOverviewPageModel.ServicesTestStatus.Value = m_chkServicesTest.Checked;
        }

        private void m_cbRateUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {

            // XXGOP-4212 to handle *Enter* key hit on cbRateUnit control
            int index = m_cbRateUnit.SelectedIndex;
            // No selection gives -1, which is ignored so the provider never receives a negative
            // index.
            if (index < 0)
                return;
            
            m_scenarioUIElementsProvider.RateUnitIndex = index;

        }

        private void m_cbDirectionCoupling_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Any exception, for example from a null SelectedItem, is passed to
            // ClientExceptionHandler instead of escaping the event.
            try
            {
                m_etherSamOverviewPageModel.DirectionCoupling.Value = m_cbDirectionCoupling.SelectedItem.ToString();
            }
             catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbPassFailVerdict_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Writes the chosen verdict text into ExpertModeStatus. A non-string item fails the
            // cast and, like any other exception, goes to ClientExceptionHandler.
            try
            {
            bool isExpertMode = ((string)m_cbPassFailVerdict.SelectedItem == m_expertModePageModel.ExpertModeStatus.Max);
            if (isExpertMode == true)
                {
                    m_expertModePageModel.ExpertModeStatus.Value = (string)m_cbPassFailVerdict.SelectedItem;
                }
            else
                {
                    m_expertModePageModel.ExpertModeStatus.Value = (string)m_cbPassFailVerdict.SelectedItem;
                }
            }
             catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }
    #endregion

        
        private void m_btnDiscoverremote_Click(object sender, System.EventArgs e)
        {

            // A popup deck workspace gives the discovery dialog its own view context; the dialog
            // shares this page's model provider.
            DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

            // Shown modally and centred on the parent; the using block disposes the dialog once
            // ShowDialog returns.
            using (RemoteDiscoveryPopup discoveryPopup = new RemoteDiscoveryPopup(WorkContext, deckBuilder, base.PageModelProvider))
            {
                discoveryPopup.Text = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageRsc.ID, "RSC.RemoteDiscoveryPopUpName");
                discoveryPopup.StartPosition = FormStartPosition.CenterParent;
                discoveryPopup.ShowDialog();
            }
        }


        private void m_btnRestoreEtherSamDefaults_Click(object sender, EventArgs e)
        {
            RestoreToDefault();
        }


        /// <summary>
        /// Decides whether the discover and restore buttons may be used. While a test runs, both
        /// are read-only. When idle, they are editable unless dual-test and remote-test are both
        /// on. Example: idle with dual-test on and remote on gives read-only; idle with dual-test
        /// off gives editable whatever the remote flag.
        /// </summary>
        private void TestInjection_NotifyObjectChanged(object sender, Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs e)
        {
            if (m_testInjection.RunningStatus)
            {
                m_btnDiscoverremote.DisplayState = DisplayState.ReadOnly;
                m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.ReadOnly; 
            }
            else
            {
                if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value == false)
                {
                    m_btnDiscoverremote.DisplayState = DisplayState.Editable;
                    m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.Editable;
                }
                else
                {
                    if (m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value)
                    {
                        m_btnDiscoverremote.DisplayState = DisplayState.ReadOnly;
                        m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.ReadOnly;
                    }
                    else
                    {
                        m_btnDiscoverremote.DisplayState = DisplayState.Editable;
                        m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.Editable; 
                    }
                }
            }
        }



        /// <summary>
        /// An overview model change refreshes both the dual-test and subtest controls and the
        /// duration estimate.
        /// </summary>
        void m_etherSamOverviewPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateRfcConfigOverviewControls();
            UpdateTestControls();
        }

        void m_rscPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateRscControls();
        }

        void m_expertModePageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateExpertModeControls();
        }
        

        private void UpdateRfcConfigOverviewControls()
        {
            SetEtherSamConfigOverviewControls();
           }

        private void UpdateExpertModeControls()
        {
            SetExpertModeControls();
        }

       /// <summary>
       /// Builds the three mode entries each time events are registered. Their order fixes the
       /// index meanings used by m_CbMode_SelectedIndexChange: Local 0, Remote 1, Disabled 2.
       /// </summary>
       private void LoadEtherSamConfigOverviewControlsOnlyonce()
        {
            List<string> completeList = new List<string>(3);

            completeList.Add(m_etherSamOverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Local.ToString()));

            completeList.Add(m_etherSamOverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Remote.ToString()));

            completeList.Add(m_etherSamOverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Disabled.ToString()));

            m_cbMode.FillFromList(new ReadOnlyCollection<string>(completeList));

            // Clearing first drops the designer's two placeholder items, so the list holds only
            // the model's Max and Min.
            m_cbDirectionCoupling.Items.Clear();
            m_cbDirectionCoupling.Items.Add(m_etherSamOverviewPageModel.DirectionCoupling.Max);
            m_cbDirectionCoupling.Items.Add(m_etherSamOverviewPageModel.DirectionCoupling.Min);
          
        }

        /// <summary>
        /// Copies the overview model onto the dual-test group and subtests. Button states are set
        /// first and can be replaced further down: in remote mode they become Unsupported. With
        /// dual-test off, the combo keeps three items with Disabled selected and read-only. With
        /// dual-test on, the Disabled entry is removed and Local or Remote is selected according to
        /// the remote flag.
        /// </summary>
        private void SetEtherSamConfigOverviewControls()
        {
           

            m_chkDualTest.DisplayState = m_etherSamOverviewPageModel.DualTestStatus.DisplayState;
            m_cbMode.DisplayState = m_etherSamOverviewPageModel.DualTestStatus.DisplayState;


            // When the RSC remote capability text equals the localized smart-loopback name, the
            // buttons are editable whenever no test runs. Otherwise they follow the dual-test
            // display state.
            if ((m_rscPageModel.RemoteCapability.SelectedValue == m_rscPageModel.StringLoader.GetString(LanguageRsc.ID, "RSC.RemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack")))
            {
                if (!m_testInjection.RunningStatus)
                {
                    m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.Editable;
                    m_btnDiscoverremote.DisplayState = DisplayState.Editable;
                }
                else
                {
                    m_btnRestoreEtherSamDefaults.DisplayState = m_etherSamOverviewPageModel.DualTestStatus.DisplayState;
                    m_btnDiscoverremote.DisplayState = m_etherSamOverviewPageModel.DualTestStatus.DisplayState;
                }
            }
            else
            {
            m_btnRestoreEtherSamDefaults.DisplayState = m_etherSamOverviewPageModel.DualTestStatus.DisplayState; 
            m_btnDiscoverremote.DisplayState = m_etherSamOverviewPageModel.DualTestStatus.DisplayState;
            }


          

            // Overrides the combo display state set at the top of this method.
            if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value == false)
            {
                m_cbMode.DisplayState =DisplayState.ReadOnly;
                m_chkDualTest.Checked = false;

                 // Re-adds Disabled only when it is missing, so repeated updates never create a
                 // fourth item.
                 if (m_cbMode.Items.Count !=3)
                    {
                        m_cbMode.Items.Add(m_etherSamOverviewPageModel.StringLoader.GetRscModeItem(ERscMode.Disabled.ToString()));
                    }
                     m_cbMode.SelectedIndex= 2;
                                 
            }
            else
            {
             
                if (m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value == false)
                   {
                     m_chkDualTest.Checked = true;
                     m_cbMode.SelectedIndex =0;
                      // Guarded by the count, so a second update while only two items remain does
                      // not throw.
                      if (m_cbMode.Items.Count >2)
                      {
                        m_cbMode.Items.RemoveAt(2);
                      } 
                     m_cbPassFailVerdict.DisplayState = DisplayState.Editable;
                     m_cbRateUnit.DisplayState = DisplayState.Editable;
                     m_timeEditorDuration.DisplayState = m_etherSamOverviewPageModel.TestDuration.DisplayState; 
                     
                   }
                   else
                  {
                    m_chkDualTest.Checked = true;
                    m_cbMode.SelectedIndex = 1;
                     if (m_cbMode.Items.Count >2)
                      {
                        m_cbMode.Items.RemoveAt(2);
                      } 

                    // Remote mode: these states replace the ones chosen by the smart-loopback
                    // check above.
                    m_btnDiscoverremote.DisplayState = DisplayState.Unsupported;
                    m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.Unsupported;
                    m_cbPassFailVerdict.DisplayState = DisplayState.ReadOnly;
                    m_cbRateUnit.DisplayState = DisplayState.ReadOnly;
                    m_timeEditorDuration.DisplayState = m_etherSamOverviewPageModel.TestDuration.DisplayState; 
           
                   }

            }

            SetDTSIcons();

            // Setting Checked raises the box's CheckedChanged, whose handler writes the same value
            // back to the model.
            VerifyUpdateChkBox(m_chkNetworkConfigTest,
                m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.DisplayState,
                m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value);

            VerifyUpdateChkBox(m_chkServicesTest,
               m_etherSamOverviewPageModel.ServicesTestStatus.DisplayState,
               m_etherSamOverviewPageModel.ServicesTestStatus.Value);


            m_cbDirectionCoupling.DisplayState = m_etherSamOverviewPageModel.DirectionCoupling.DisplayState;
            // Refills only when empty; the model value is then selected through SafeSelectedItem.
            if (m_cbDirectionCoupling.Items.Count == 0)
            {
                m_cbDirectionCoupling.Items.Add(m_etherSamOverviewPageModel.DirectionCoupling.Max);
                m_cbDirectionCoupling.Items.Add(m_etherSamOverviewPageModel.DirectionCoupling.Min);
            }
            m_cbDirectionCoupling.SafeSelectedItem = m_etherSamOverviewPageModel.DirectionCoupling.Value;
        }

        /// <summary>
        /// Applies a model display state, then a model value, to one check box.
        /// </summary>
        private static void VerifyUpdateChkBox(A200CompUICheckBox checkBox, DisplayState displayState, bool value)
        {

            checkBox.DisplayState = displayState;
           
            // XXIBEX-470 bug fix
            if (displayState != DisplayState.Unsupported || displayState != DisplayState.Unapplicable)
            {
                checkBox.Checked = value;
            }

        }

        private void UpdateRscControls()
        {
            SetRscControls();
        }

        /// <summary>
        /// Positions the connection-status graphics from the RSC connection flag and the dual-test
        /// and remote flags. Icons moved to x 870 or 968 sit beyond the group box's 655-pixel
        /// width, out of view. Connected with both flags off shows disabled icons and not-connected
        /// text. Connected with dual-test on shows the connected text in green. Not connected shows
        /// not-connected text in black, and brings the delete icon into view at (298, 42) only when
        /// dual-test is on. Connected with dual-test off and remote on matches no branch, so
        /// nothing changes.
        /// </summary>
        private void SetRscControls()
        {
            m_connectionStatus = m_rscPageModel.ConnectionStatusTyped.Value;
            if (m_connectionStatus && !m_etherSamOverviewPageModel.DualTestStatusTyped.Value && !m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value)
            {
                m_lblDTSIcon1.Image = Resources.Display_Disabled;
                m_lblDTSIcon2.Image = Resources.Display_Disabled;

                m_lblDisabledCableIcon.Location = new Point(293, 35);

                m_lblDualTestSetEnabled.ForeColor = Color.Black;
                m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Disabled.Message");

                m_lblConnectedStatus.Text  = m_globalizationServices.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusNotConnected");
            }
            else if (m_connectionStatus && m_etherSamOverviewPageModel.DualTestStatusTyped.Value) //Connected and 2nd TA matched
            {
                m_lblDisabledCableIcon.Location = new Point(870, 40);
                m_lblEnabledSignalIcon.Location = new Point(297, 35);
                m_lblDeleteIcon.Location = new Point(968, 144);

                m_lblConnectedStatus.ForeColor = Color.Green;
                m_lblConnectedStatus.Text = m_globalizationServices.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusConnected"); 

            }
            else if (!m_connectionStatus) //Not connected
            {
                m_lblEnabledSignalIcon.Location = new Point(870, 40);
                m_lblDisabledCableIcon.Location = new Point(293, 35);
                m_lblDeleteIcon.Location = m_etherSamOverviewPageModel.DualTestStatusTyped.Value ? new Point(298, 42) : new Point(968, 144);
               
                m_lblConnectedStatus.ForeColor = Color.Black;
                m_lblConnectedStatus.Text = m_globalizationServices.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusNotConnected");
            }
            

        }

        /// <summary>
        /// Replaces the rate-unit list from the provider and selects the provider's stored index,
        /// which must be valid for the new list.
        /// </summary>
        private void FillRateUnit()
        {
            m_cbRateUnit.FillFromList(m_scenarioUIElementsProvider.GetAvailableRateUnit());
            m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
        }

        private void UpdateTestControls()
        {
            SetTestControls();
        }

        private void UpdateControls()
        {
            LoadExpertModeControls();
        }
          /// <summary>
          /// Clears the verdict combo and fills it with Max then Min. SetExpertModeControls selects
          /// among these two by value.
          /// </summary>
          private void LoadExpertModeControls()
        {
            m_cbPassFailVerdict.Items.Clear();
            m_cbPassFailVerdict.Items.Add(m_expertModePageModel.ExpertModeStatus.Max);
            m_cbPassFailVerdict.Items.Add(m_expertModePageModel.ExpertModeStatus.Min);
         }
        
         /// <summary>
         /// The display state is applied before the selection, which is made by the model's verdict
         /// text.
         /// </summary>
         private void SetExpertModeControls()
        {
         
                 m_cbPassFailVerdict.DisplayState = m_expertModePageModel.ExpertModeStatus.DisplayState;
                 m_cbPassFailVerdict.SelectedItem = m_expertModePageModel.ExpertModeStatus.Value;
        }


        #region local methods

        /// <summary>
        /// Shows the subtest duration and computes the estimated total. Services are counted over
        /// stream identifiers 0 to 9 with frame transmission on, and timeAllServices equals
        /// services times steps times step time. Example: 3 services, 5 steps and a step time of 10
        /// give 150. The four ifs run in order and later ones overwrite the text. Network-only
        /// shows the seconds of the fixed zero string plus 150. Services-only shows the subtest
        /// duration. Both shows that duration plus 150, so 60 + 150 gives 210 seconds. Neither
        /// shows 00d:00:00:00.
        /// </summary>
        private void SetTestControls()
        {


            m_timeEditorDuration.DisplayState = m_etherSamOverviewPageModel.TestDuration.DisplayState;
            // The model holds a duration string; it is parsed to seconds and reformatted as
            // day-hour-minute-second text for the editor.
            int durationInSeconds = TestTimerConversion.GetSecondsFromUserDefinedDuration(m_etherSamOverviewPageModel.TestDuration.Value);

            string secondsdur = TestTimerConversion.ConvertSecondToDayHourMinSec(durationInSeconds);

            m_timeEditorDuration.Text = secondsdur;

            // Update the final estimated duration
            int numberOfSteps = m_etherSamRamConfigPageModel.GetTotalNumberOfStpes();
            int stepTime = Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Value);

            int sum;
            // k counts enabled services for this call only.
            int k = 0;

            String testdurationests = TestTimerConversion.ConvertSecondToDayHourMinSec(durationInSeconds);

            // Update number of services enabled
            for (sum = 0; sum < 10; sum++)
            {
                if (m_profilePageModelLR.FrameTransmissionTyped.GetValue(
                        (ETrafficStreamIdentifier)(sum)))
                {
                    m_IsServiceEnabled[sum] = true;
                    k++;
               }
            }

            // Same step arithmetic as the per-service figure in OnInitializeView, multiplied by
            // the service count.
            int timeAllServices = k * numberOfSteps * stepTime;

            if (m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value)
            {

                // Update estimated test duration value
                int NetConfDurationInSeconds = TestTimerConversion.GetSecondsFromUserDefinedDuration("00d:00:00:00");
                
 
                int TotalDurationInSeconds = NetConfDurationInSeconds + timeAllServices;

                string TotalDuration = TestTimerConversion.ConvertSecondToDayHourMinSec(TotalDurationInSeconds);
                m_txtPerformanceTestDuration.Text = TotalDuration;
            }
            if (m_etherSamOverviewPageModel.ServicesTestStatusTyped.Value)
            {
                m_txtPerformanceTestDuration.Text = testdurationests;
            }

            if (m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value && m_etherSamOverviewPageModel.ServicesTestStatusTyped.Value)
            {
                int TestDurationSeconds = TestTimerConversion.GetSecondsFromUserDefinedDuration(testdurationests);
                int TotalDurationInSeconds = TestDurationSeconds + timeAllServices;

                string TotalDuration = TestTimerConversion.ConvertSecondToDayHourMinSec(TotalDurationInSeconds);
                m_txtPerformanceTestDuration.Text = TotalDuration ;
            }
            if (!m_etherSamOverviewPageModel.NetworkConfigurationStatusTyped.Value && !m_etherSamOverviewPageModel.ServicesTestStatusTyped.Value)
            {
                m_txtPerformanceTestDuration.Text = "00d:00:00:00";
            }
        }

        /// <summary>
        /// Dual-test on shows enabled icons and green enabled text whatever the remote flag.
        /// Dual-test off with remote on shows disabled icons and black disabled text. With both
        /// flags off, no branch runs and the icons keep whatever SetRscControls or the designer
        /// set.
        /// </summary>
        void SetDTSIcons()
        {
            if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value && !m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value) //2nd TA Enabled/Remote Smart Loopback
           {
               m_lblDTSIcon1.Image = Resources.Display_Enabled;
               m_lblDTSIcon2.Image = Resources.Display_Enabled;

               m_lblDualTestSetEnabled.ForeColor = Color.Green;
               m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Enabled.Message");
               
           }
            if (m_etherSamOverviewPageModel.DualTestStatusTyped.Value && m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value) //2nd TA Enabled/Remote Smart Loopback
            {
                m_lblDTSIcon1.Image = Resources.Display_Enabled;
                m_lblDTSIcon2.Image = Resources.Display_Enabled;
               
                m_lblDualTestSetEnabled.ForeColor = Color.Green;
                m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Enabled.Message");
                
            }
           

           else if (!m_etherSamOverviewPageModel.DualTestStatusTyped.Value && m_etherSamOverviewPageModel.RemoteTestStatusTyped.Value) //2nd TA Disabled/Remote Smart Loopback
            {

               m_lblDTSIcon1.Image = Resources.Display_Disabled;
               m_lblDTSIcon2.Image = Resources.Display_Disabled;

               m_lblDualTestSetEnabled.ForeColor = Color.Black;
               m_lblDualTestSetEnabled.Text = m_globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTS.Disabled.Message");
           }
        }

        /// <summary>
        /// Asks for Yes/No confirmation with keypad navigation. Only Yes sends the model's restore
        /// action, resets the scenario provider, and reselects the rate unit from the provider's
        /// reset index.
        /// </summary>
        private void RestoreToDefault()
        {
            string msg = m_etherSamOverviewPageModel.StringLoader.GetString(LanguageEtherSam.ID, "EtherSam.RestoreEtherSAMDefaults.Message");

            string title = m_etherSamOverviewPageModel.StringLoader.GetString(LanguageEtherSam.ID, "EtherSam.RestoreEtherSAMDefaults.Title");

            DialogResult result = MessageBox.ShowWithKeypadNavigation(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                m_etherSamOverviewPageModel.RestoreDefaultsAction.SendAction();
                m_scenarioUIElementsProvider.RestoreDefaults();
                m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
            }
        }

        /// <summary>
        /// Localized texts for group boxes, labels and combo labels. The connected-status label
        /// starts as not connected until SetRscControls updates it.
        /// </summary>
        protected override void LoadStrings()
        {
            var globalizationService = WorkContext.Services.GetService<IGlobalizationServices>();

            m_gbDualTestSet.Text = globalizationService.GetString(LanguageRsc.ID, "DualTestSet.DualTestSet");
            m_btnDiscoverremote.Text = globalizationService.GetString(LanguageRsc.ID, "RSC.RemoteDiscoveryPopUpName");
            m_cbMode.LabelText = globalizationService.GetString(LanguageDesign.ID, "Design.Common.Mode");
            m_lblConnectedStatus.Text = globalizationService.GetString(LanguageRsc.ID, "DualTestSet.EConnectivityStatus.EConnectivityStatusNotConnected");
            m_chkDualTest.Text = globalizationService.GetString(LanguageRsc.ID, "DualTestSet.DualTestSet");

            m_gbSubtests.Text = globalizationService.GetString(LanguageRfc.ID, "Rfc.Global.Subtests");
            m_chkNetworkConfigTest.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.NetworkConfig");
            m_chkServicesTest.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.Services");

            m_gbGlobalOptions.Text = globalizationService.GetString(LanguageCableTest.ID, "CableTest.GlobalOptions");
            m_btnRestoreEtherSamDefaults.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.RestoreEtherSAMDefaults");
            m_lblPerformanceTestDuration.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.GlobalTestDurationEstimate");
            m_lblTestDuration.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.SubtestDuration");
            m_lblSecondsPerService.Text = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.SecondsperService");

            m_cbRateUnit.LabelText = globalizationService.GetString(LanguageDesign.ID, "Design.Common.RateUnit");
            m_cbPassFailVerdict.LabelText = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.PassFailVerdict");
            m_cbDirectionCoupling.LabelText = globalizationService.GetString(LanguageEtherSam.ID, "EtherSam.DirectionCoupling");

        }

        /// <summary>
        /// Keyboard validation callback that checks the typed duration against the model's
        /// TestDuration Min and Max.
        /// </summary>
        private void ValidateDuration(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue((m_etherSamOverviewPageModel.TestDuration),
                                                    ref textInputValidationArgs,
                                                    m_etherSamOverviewPageModel.TestDuration.Min,
                                                    m_etherSamOverviewPageModel.TestDuration.Max);
        }


        /// <summary>
        /// Attaches a day-hour-minute-second keyboard manager to the duration editor. Its limits
        /// run from 00d:00:00:05 to 30d:00:00:00, and each entry is routed through
        /// ValidateDuration.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            ITextInputPresets durationPresets =
                new TextInputPresets(1);

            durationPresets.Add(new TextInputPreset("01d:00:00:00"));
            durationPresets.Add(new TextInputPreset("01d:02:03:00"));
            durationPresets.Add(new TextInputPreset("10d:30:24:58"));

            m_timeEditorDuration.TextInputManager =
                new VirtualKeyboardFactory().CreateDurationTextInputManager(
                    DurationFormatType.DurationDhms,
                    "00d:00:00:05",
                    "30d:00:00:00",
                    "Duration",
                    ValidateDuration);

        }

        /// <summary>
        /// After the view shows, copies the two subtest flags and display states onto their boxes.
        /// Setting Checked raises their CheckedChanged handlers, which write the same values back
        /// to the model.
        /// </summary>
        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            
            m_chkNetworkConfigTest.Checked = m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.Value;
            m_chkNetworkConfigTest.DisplayState = m_etherSamOverviewPageModel.NetworkConfigurationTestStatus.DisplayState;

            m_chkServicesTest.Checked = m_etherSamOverviewPageModel.ServicesTestStatus.Value;
            m_chkServicesTest.DisplayState = m_etherSamOverviewPageModel.ServicesTestStatus.DisplayState;

            m_txtSecondsperService.DisplayState = m_etherSamOverviewPageModel.SecondsperService.DisplayState;
        }

        /// <summary>
        /// Resolves every model and provider the page uses, fetching each page model by its type
        /// with instance 1. RegisterForEvents and the handlers read these fields. Seconds per
        /// service is shown once as steps times step time, so 5 steps of 10 give "50". No other
        /// code in this class recomputes it.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            m_testInjection = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().TestInjectionModel;

            var etherSamConfigPageModelId = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
            m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(etherSamConfigPageModelId);

            var etherSamRamConfigPageModelId = new PageModelID(typeof(EtherSamRamConfigPageModel), 1);
            m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)PageModelProvider.GetPageModel(etherSamRamConfigPageModelId);


            var profilePageModelIdLR = new PageModelID(typeof(ProfilePageModel), 1);
            m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(profilePageModelIdLR);

            var rscPageModelId = new PageModelID(typeof(RscPageModel), 1);
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(rscPageModelId);

            var expertModePageModelId = new PageModelID(typeof(ExpertModePageModel), 1);
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(expertModePageModelId);


            m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>().ScenarioUIElementsProvider;
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);

            int numberOfSteps = m_etherSamRamConfigPageModel.GetTotalNumberOfStpes();
            int stepTime = Convert.ToInt32(m_etherSamRamConfigPageModel.StepTime.Value);
            int timePerService = numberOfSteps * stepTime;

            m_txtSecondsperService.Text = timePerService.ToString();

            // Stored for SetRscControls and SetDTSIcons, which read it on later model changes.
            m_globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            // Fills the verdict combo so SetExpertModeControls can select from it.
            UpdateControls();
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
         #endregion


        #region component designer generated code

        /// <summary>
        /// Designer layout with three group boxes (dual test set, subtests, global options), the
        /// restore button, and the event wiring. Layout is suspended while children are added and
        /// resumed at the end. The dual-test box is wired to Click rather than CheckedChanged, and
        /// the combos to SelectionChangeCommitted.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbDualTestSet = new A200CompUIGroupBox();
            m_btnDiscoverremote = new A200CompUIButton();
            m_cbMode = new A200CompUIComboBox();
            m_lblMode = new A200CompUILabel();
            m_lblConnectedStatus = new A200CompUILabel();
            m_lblDualTestSetEnabled = new A200CompUILabel();
            m_chkDualTest = new A200CompUICheckBox();
            m_lblDTSIcon1 = new A200CompUILabel();
            m_lblDTSIcon2 = new A200CompUILabel();
            m_lblDeleteIcon = new A200CompUILabel();
            m_lblDisabledCableIcon = new A200CompUILabel();
            m_lblEnabledSignalIcon = new A200CompUILabel();
            m_gbSubtests = new A200CompUIGroupBox();
            m_txtPerformanceTestDuration = new A200CompUIReadOnlyTextBox();
            m_lblPerformanceTestDuration = new A200CompUILabel();
            m_lblTestDuration = new A200CompUILabel();
            m_timeEditorDuration = new A200CompUITextBox();
            m_txtSecondsperService = new A200CompUIReadOnlyTextBox();
            m_lblSecondsPerService = new A200CompUILabel();
            m_chkNetworkConfigTest = new A200CompUICheckBox();
            m_chkServicesTest = new A200CompUICheckBox();
            m_gbGlobalOptions = new A200CompUIGroupBox();
            m_cbRateUnit = new A200CompUIComboBox();
            m_lblRateUnit = new A200CompUILabel();
            m_cbPassFailVerdict = new A200CompUIComboBox();
            m_lblPassFailVerdict = new A200CompUILabel();
            m_cbDirectionCoupling = new A200CompUIComboBox();
            m_lblDirectionCoupling = new A200CompUILabel();
            m_btnRestoreEtherSamDefaults = new A200CompUIButton();
            m_gbDualTestSet.SuspendLayout();
            m_gbSubtests.SuspendLayout();
            m_gbGlobalOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbDualTestSet
            // 
            m_gbDualTestSet.AvsRegistrationName = null;
            m_gbDualTestSet.ControlIDString = "Dual Test Set";
            m_gbDualTestSet.Controls.Add(m_btnDiscoverremote);
            m_gbDualTestSet.Controls.Add(m_cbMode);
            m_gbDualTestSet.Controls.Add(m_lblConnectedStatus);
            m_gbDualTestSet.Controls.Add(m_lblDualTestSetEnabled);
            m_gbDualTestSet.Controls.Add(m_chkDualTest);
            m_gbDualTestSet.Controls.Add(m_lblMode);
            m_gbDualTestSet.Controls.Add(m_lblDTSIcon1);
            m_gbDualTestSet.Controls.Add(m_lblDTSIcon2);
            m_gbDualTestSet.Controls.Add(m_lblDeleteIcon);
            m_gbDualTestSet.Controls.Add(m_lblDisabledCableIcon);
            m_gbDualTestSet.Controls.Add(m_lblEnabledSignalIcon);
            m_gbDualTestSet.DisplayState = DisplayState.Editable;
            m_gbDualTestSet.Location = new Point(4, 4);
            m_gbDualTestSet.Name = "m_gbDualTestSet";
            m_gbDualTestSet.Size = new Size(655, 104);
            m_gbDualTestSet.TabIndex = 83;
            m_gbDualTestSet.TabStop = false;
            // 
            // m_btnDiscoverremote
            // 
            m_btnDiscoverremote.AvsRegistrationName = null;
            m_btnDiscoverremote.ControlIDString = "m_btnDiscoverremote";
            m_btnDiscoverremote.DisplayState = DisplayState.Editable;
            m_btnDiscoverremote.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnDiscoverremote.Label = null;
            m_btnDiscoverremote.Location = new Point(127, 17);
            m_btnDiscoverremote.Name = "m_btnDiscoverremote";
            m_btnDiscoverremote.RepeatKeyboardClick = false;
            m_btnDiscoverremote.RepeatMouseClick = false;
            m_btnDiscoverremote.Size = new Size(117, 32);
            m_btnDiscoverremote.TabIndex = 91;
            m_btnDiscoverremote.UseVisualStyleBackColor = true;
            m_btnDiscoverremote.Click += m_btnDiscoverremote_Click;
            // 
            // m_cbMode
            // 
            m_cbMode.AvsRegistrationName = null;
            m_cbMode.BackColor = Color.White;
            m_cbMode.ControlIDString = "PassFailModeAll";
            m_cbMode.DisplayState = DisplayState.Editable;
            m_cbMode.DropDownHeight = 243;
            m_cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbMode.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbMode.FormattingEnabled = true;
            m_cbMode.Label = m_lblMode;
            m_cbMode.Location = new Point(94, 59);
            m_cbMode.Name = "m_cbMode";
            m_cbMode.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbMode.Size = new Size(150, 23);
            m_cbMode.TabIndex = 85;
            m_cbMode.SelectionChangeCommitted += m_cbMode_SelectionChangeCommitted;
            // 
            // m_lblMode
            // 
            m_lblMode.AutoSize = true;
            m_lblMode.AvsRegistrationName = null;
            m_lblMode.BackColor = Color.FromArgb(242, 242, 242);
            m_lblMode.ControlIDString = "m_lblMaxRate";
            m_lblMode.DisplayState = DisplayState.Editable;
            m_lblMode.Font = new Font("Tahoma", 9.25F);
            m_lblMode.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblMode.Location = new Point(8, 65);
            m_lblMode.Name = "m_lblMode";
            m_lblMode.Size = new Size(0, 16);
            m_lblMode.TabIndex = 61;
            // 
            // m_lblConnectedStatus
            // 
            m_lblConnectedStatus.AvsRegistrationName = null;
            m_lblConnectedStatus.BackColor = Color.FromArgb(242, 242, 242);
            m_lblConnectedStatus.ControlIDString = "a200CompUILabel1";
            m_lblConnectedStatus.DisplayState = DisplayState.Editable;
            m_lblConnectedStatus.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_lblConnectedStatus.ForeColor = Color.FromArgb(64, 64, 64);
            m_lblConnectedStatus.Location = new Point(325, 74);
            m_lblConnectedStatus.Name = "m_lblConnectedStatus";
            m_lblConnectedStatus.Size = new Size(117, 18);
            m_lblConnectedStatus.TabIndex = 84;
            m_lblConnectedStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_lblDualTestSetEnabled
            // 
            m_lblDualTestSetEnabled.AvsRegistrationName = null;
            m_lblDualTestSetEnabled.BackColor = Color.FromArgb(242, 242, 242);
            m_lblDualTestSetEnabled.ControlIDString = "a200CompUILabel1";
            m_lblDualTestSetEnabled.DisplayState = DisplayState.Editable;
            m_lblDualTestSetEnabled.Font = new Font("Tahoma", 11.75F, FontStyle.Bold);
            m_lblDualTestSetEnabled.ForeColor = Color.Black;
            m_lblDualTestSetEnabled.Location = new Point(528, 27);
            m_lblDualTestSetEnabled.Name = "m_lblDualTestSetEnabled";
            m_lblDualTestSetEnabled.Size = new Size(114, 39);
            m_lblDualTestSetEnabled.TabIndex = 84;
            m_lblDualTestSetEnabled.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_chkDualTest
            // 
            m_chkDualTest.AvsRegistrationName = null;
            m_chkDualTest.BackColor = Color.FromArgb(242, 242, 242);
            m_chkDualTest.ControlIDString = "a200CompUICheckBox1";
            m_chkDualTest.DisplayState = DisplayState.Editable;
            m_chkDualTest.ForeColor = Color.FromArgb(0, 0, 0);
            m_chkDualTest.Label = null;
            m_chkDualTest.Location = new Point(8, 20);
            m_chkDualTest.Name = "m_chkDualTest";
            m_chkDualTest.PaintSelection = false;
            m_chkDualTest.Size = new Size(113, 28);
            m_chkDualTest.TabIndex = 83;
            m_chkDualTest.UseVisualStyleBackColor = true;
            m_chkDualTest.Click += m_chkDualTest_CheckedChanged;
            // 
            // m_lblDTSIcon1
            // 
            m_lblDTSIcon1.AvsRegistrationName = null;
            m_lblDTSIcon1.BackColor = Color.FromArgb(242, 242, 242);
            m_lblDTSIcon1.ControlIDString = "a200CompUILabel1";
            m_lblDTSIcon1.DisplayState = DisplayState.Editable;
            m_lblDTSIcon1.Font = new Font("Tahoma", 9.25F);
            m_lblDTSIcon1.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblDTSIcon1.Image = Resources.Display_Disabled;
            m_lblDTSIcon1.Location = new Point(256, 20);
            m_lblDTSIcon1.Name = "m_lblDTSIcon1";
            m_lblDTSIcon1.Size = new Size(46, 53);
            m_lblDTSIcon1.TabIndex = 90;
            // 
            // m_lblDTSIcon2
            // 
            m_lblDTSIcon2.AvsRegistrationName = null;
            m_lblDTSIcon2.BackColor = Color.FromArgb(242, 242, 242);
            m_lblDTSIcon2.ControlIDString = "a200CompUILabel1";
            m_lblDTSIcon2.DisplayState = DisplayState.Editable;
            m_lblDTSIcon2.Font = new Font("Tahoma", 9.25F);
            m_lblDTSIcon2.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblDTSIcon2.Image = Resources.Display_Disabled;
            m_lblDTSIcon2.Location = new Point(476, 20);
            m_lblDTSIcon2.Name = "m_lblDTSIcon2";
            m_lblDTSIcon2.Size = new Size(46, 53);
            m_lblDTSIcon2.TabIndex = 90;
            // 
            // m_lblDeleteIcon
            // 
            m_lblDeleteIcon.AvsRegistrationName = null;
            m_lblDeleteIcon.BackColor = Color.Transparent;
            m_lblDeleteIcon.ControlIDString = "a200CompUILabel1";
            m_lblDeleteIcon.DisplayState = DisplayState.Editable;
            m_lblDeleteIcon.Font = new Font("Tahoma", 9.25F);
            m_lblDeleteIcon.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblDeleteIcon.Image = Resources.DisabledCableDelete;
            m_lblDeleteIcon.Location = new Point(904, 135);
            m_lblDeleteIcon.Name = "m_lblDeleteIcon";
            m_lblDeleteIcon.Size = new Size(171, 24);
            m_lblDeleteIcon.TabIndex = 90;
            // 
            // m_lblDisabledCableIcon
            // 
            m_lblDisabledCableIcon.AvsRegistrationName = null;
            m_lblDisabledCableIcon.BackColor = Color.Transparent;
            m_lblDisabledCableIcon.ControlIDString = "a200CompUILabel1";
            m_lblDisabledCableIcon.DisplayState = DisplayState.Editable;
            m_lblDisabledCableIcon.Font = new Font("Tahoma", 9.25F);
            m_lblDisabledCableIcon.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblDisabledCableIcon.Image = Resources.DisabledCable;
            m_lblDisabledCableIcon.Location = new Point(292, 34);
            m_lblDisabledCableIcon.Name = "m_lblDisabledCableIcon";
            m_lblDisabledCableIcon.Size = new Size(189, 24);
            m_lblDisabledCableIcon.TabIndex = 90;
            // 
            // m_lblEnabledSignalIcon
            // 
            m_lblEnabledSignalIcon.AvsRegistrationName = null;
            m_lblEnabledSignalIcon.BackColor = Color.FromArgb(242, 242, 242);
            m_lblEnabledSignalIcon.ControlIDString = "a200CompUILabel1";
            m_lblEnabledSignalIcon.DisplayState = DisplayState.Editable;
            m_lblEnabledSignalIcon.Font = new Font("Tahoma", 9.25F);
            m_lblEnabledSignalIcon.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblEnabledSignalIcon.Image = Resources.EnabledSignal;
            m_lblEnabledSignalIcon.Location = new Point(904, 79);
            m_lblEnabledSignalIcon.Name = "m_lblEnabledSignalIcon";
            m_lblEnabledSignalIcon.Size = new Size(179, 43);
            m_lblEnabledSignalIcon.TabIndex = 90;
            // 
            // m_gbSubtests
            // 
            m_gbSubtests.AvsRegistrationName = null;
            m_gbSubtests.ControlIDString = "a200CompUIGroupBox2";
            m_gbSubtests.Controls.Add(m_txtPerformanceTestDuration);
            m_gbSubtests.Controls.Add(m_lblPerformanceTestDuration);
            m_gbSubtests.Controls.Add(m_lblTestDuration);
            m_gbSubtests.Controls.Add(m_timeEditorDuration);
            m_gbSubtests.Controls.Add(m_txtSecondsperService);
            m_gbSubtests.Controls.Add(m_lblSecondsPerService);
            m_gbSubtests.Controls.Add(m_chkNetworkConfigTest);
            m_gbSubtests.Controls.Add(m_chkServicesTest);
            m_gbSubtests.DisplayState = DisplayState.Editable;
            m_gbSubtests.Location = new Point(4, 112);
            m_gbSubtests.Name = "m_gbSubtests";
            m_gbSubtests.Size = new Size(500, 105);
            m_gbSubtests.TabIndex = 86;
            m_gbSubtests.TabStop = false;
            // 
            // m_txtPerformanceTestDuration
            // 
            m_txtPerformanceTestDuration.AvsRegistrationName = null;
            m_txtPerformanceTestDuration.BackColor = Color.FromArgb(242, 242, 242);
            m_txtPerformanceTestDuration.ControlIDString = "a200CompUIReadOnlyTextBox1";
            m_txtPerformanceTestDuration.DisplayState = DisplayState.Editable;
            m_txtPerformanceTestDuration.Label = null;
            m_txtPerformanceTestDuration.Location = new Point(232, 73);
            m_txtPerformanceTestDuration.Name = "m_txtPerformanceTestDuration";
            m_txtPerformanceTestDuration.ReadOnly = true;
            m_txtPerformanceTestDuration.Size = new Size(131, 23);
            m_txtPerformanceTestDuration.TabIndex = 93;
            m_txtPerformanceTestDuration.TabStop = false;
            m_txtPerformanceTestDuration.TextInputManager = null;
            // 
            // m_lblPerformanceTestDuration
            // 
            m_lblPerformanceTestDuration.AvsRegistrationName = null;
            m_lblPerformanceTestDuration.BackColor = Color.FromArgb(242, 242, 242);
            m_lblPerformanceTestDuration.ControlIDString = "a200CompUILabel1";
            m_lblPerformanceTestDuration.DisplayState = DisplayState.Editable;
            m_lblPerformanceTestDuration.Font = new Font("Tahoma", 9.25F);
            m_lblPerformanceTestDuration.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblPerformanceTestDuration.Location = new Point(7, 75);
            m_lblPerformanceTestDuration.Name = "m_lblPerformanceTestDuration";
            m_lblPerformanceTestDuration.Size = new Size(218, 21);
            m_lblPerformanceTestDuration.TabIndex = 0;
            // 
            // m_lblTestDuration
            // 
            m_lblTestDuration.AvsRegistrationName = null;
            m_lblTestDuration.BackColor = Color.FromArgb(242, 242, 242);
            m_lblTestDuration.ControlIDString = "a200CompUILabel1";
            m_lblTestDuration.DisplayState = DisplayState.Editable;
            m_lblTestDuration.Font = new Font("Tahoma", 9.25F);
            m_lblTestDuration.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblTestDuration.Location = new Point(367, 48);
            m_lblTestDuration.Name = "m_lblTestDuration";
            m_lblTestDuration.Size = new Size(110, 21);
            m_lblTestDuration.TabIndex = 92;
            // 
            // m_timeEditorDuration
            // 
            m_timeEditorDuration.AvsRegistrationName = null;
            m_timeEditorDuration.ControlIDString = "TimeEditorDuration";
            m_timeEditorDuration.DisplayState = DisplayState.Editable;
            m_timeEditorDuration.Label = null;
            m_timeEditorDuration.Location = new Point(232, 46);
            m_timeEditorDuration.Name = "m_timeEditorDuration";
            m_timeEditorDuration.Size = new Size(131, 23);
            m_timeEditorDuration.TabIndex = 89;
            m_timeEditorDuration.TextInputManager = null;
            // 
            // m_txtSecondsperService
            // 
            m_txtSecondsperService.AvsRegistrationName = null;
            m_txtSecondsperService.BackColor = Color.FromArgb(242, 242, 242);
            m_txtSecondsperService.ControlIDString = "a200CompUIReadOnlyTextBox1";
            m_txtSecondsperService.DisplayState = DisplayState.Editable;
            m_txtSecondsperService.Label = null;
            m_txtSecondsperService.Location = new Point(232, 19);
            m_txtSecondsperService.Name = "m_txtSecondsperService";
            m_txtSecondsperService.ReadOnly = true;
            m_txtSecondsperService.Size = new Size(131, 23);
            m_txtSecondsperService.TabIndex = 91;
            m_txtSecondsperService.TabStop = false;
            m_txtSecondsperService.TextInputManager = null;
            // 
            // m_lblSecondsPerService
            // 
            m_lblSecondsPerService.AvsRegistrationName = null;
            m_lblSecondsPerService.BackColor = Color.FromArgb(242, 242, 242);
            m_lblSecondsPerService.ControlIDString = "a200CompUILabel1";
            m_lblSecondsPerService.DisplayState = DisplayState.Editable;
            m_lblSecondsPerService.Font = new Font("Tahoma", 9.25F);
            m_lblSecondsPerService.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblSecondsPerService.Location = new Point(367, 20);
            m_lblSecondsPerService.Name = "m_lblSecondsPerService";
            m_lblSecondsPerService.Size = new Size(125, 21);
            m_lblSecondsPerService.TabIndex = 90;
            // 
            // m_chkNetworkConfigTest
            // 
            m_chkNetworkConfigTest.AvsRegistrationName = null;
            m_chkNetworkConfigTest.BackColor = Color.FromArgb(242, 242, 242);
            m_chkNetworkConfigTest.ControlIDString = "a200CompUICheckBox2";
            m_chkNetworkConfigTest.DisplayState = DisplayState.Editable;
            m_chkNetworkConfigTest.ForeColor = Color.FromArgb(0, 0, 0);
            m_chkNetworkConfigTest.Label = null;
            m_chkNetworkConfigTest.Location = new Point(8, 20);
            m_chkNetworkConfigTest.Name = "m_chkNetworkConfigTest";
            m_chkNetworkConfigTest.PaintSelection = false;
            m_chkNetworkConfigTest.Size = new Size(217, 21);
            m_chkNetworkConfigTest.TabIndex = 85;
            m_chkNetworkConfigTest.UseVisualStyleBackColor = true;
            m_chkNetworkConfigTest.CheckedChanged += m_chkNetworkConfigTest_CheckedChanged;
            // 
            // m_chkServicesTest
            // 
            m_chkServicesTest.AvsRegistrationName = null;
            m_chkServicesTest.BackColor = Color.FromArgb(242, 242, 242);
            m_chkServicesTest.ControlIDString = "a200CompUICheckBox3";
            m_chkServicesTest.DisplayState = DisplayState.Editable;
            m_chkServicesTest.ForeColor = Color.FromArgb(0, 0, 0);
            m_chkServicesTest.Label = null;
            m_chkServicesTest.Location = new Point(8, 48);
            m_chkServicesTest.Name = "m_chkServicesTest";
            m_chkServicesTest.PaintSelection = false;
            m_chkServicesTest.Size = new Size(217, 21);
            m_chkServicesTest.TabIndex = 86;
            m_chkServicesTest.UseVisualStyleBackColor = true;
            m_chkServicesTest.CheckedChanged += m_chkServicesTest_CheckedChanged;
            // 
            // m_gbGlobalOptions
            // 
            m_gbGlobalOptions.AvsRegistrationName = null;
            m_gbGlobalOptions.ControlIDString = "a200CompUIGroupBox2";
            m_gbGlobalOptions.Controls.Add(m_cbRateUnit);
            m_gbGlobalOptions.Controls.Add(m_lblRateUnit);
            m_gbGlobalOptions.Controls.Add(m_cbPassFailVerdict);
            m_gbGlobalOptions.Controls.Add(m_lblPassFailVerdict);
            m_gbGlobalOptions.Controls.Add(m_cbDirectionCoupling);
            m_gbGlobalOptions.Controls.Add(m_lblDirectionCoupling);
            m_gbGlobalOptions.DisplayState = DisplayState.Editable;
            m_gbGlobalOptions.Location = new Point(4, 220);
            m_gbGlobalOptions.Name = "m_gbGlobalOptions";
            m_gbGlobalOptions.Size = new Size(370, 109);
            m_gbGlobalOptions.TabIndex = 87;
            m_gbGlobalOptions.TabStop = false;
            // 
            // m_cbRateUnit
            // 
            m_cbRateUnit.AvsRegistrationName = null;
            m_cbRateUnit.BackColor = Color.White;
            m_cbRateUnit.ControlIDString = "PassFailModeAll";
            m_cbRateUnit.DisplayState = DisplayState.Editable;
            m_cbRateUnit.DropDownHeight = 243;
            m_cbRateUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbRateUnit.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbRateUnit.FormattingEnabled = true;
            m_cbRateUnit.Label = m_lblRateUnit;
            m_cbRateUnit.Location = new Point(182, 79);
            m_cbRateUnit.Name = "m_cbRateUnit";
            m_cbRateUnit.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbRateUnit.Size = new Size(181, 23);
            m_cbRateUnit.TabIndex = 91;
            m_cbRateUnit.SelectionChangeCommitted += m_cbRateUnit_SelectionChangeCommitted;
            // 
            // m_lblRateUnit
            // 
            m_lblRateUnit.AutoSize = true;
            m_lblRateUnit.AvsRegistrationName = null;
            m_lblRateUnit.BackColor = Color.FromArgb(242, 242, 242);
            m_lblRateUnit.ControlIDString = "m_lblMaxRate";
            m_lblRateUnit.DisplayState = DisplayState.Editable;
            m_lblRateUnit.Font = new Font("Tahoma", 9.25F);
            m_lblRateUnit.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblRateUnit.Location = new Point(8, 82);
            m_lblRateUnit.Name = "m_lblRateUnit";
            m_lblRateUnit.Size = new Size(0, 16);
            m_lblRateUnit.TabIndex = 90;
            // 
            // m_cbPassFailVerdict
            // 
            m_cbPassFailVerdict.AvsRegistrationName = null;
            m_cbPassFailVerdict.BackColor = Color.White;
            m_cbPassFailVerdict.ControlIDString = "PassFailModeAll";
            m_cbPassFailVerdict.DisplayState = DisplayState.Editable;
            m_cbPassFailVerdict.DropDownHeight = 243;
            m_cbPassFailVerdict.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbPassFailVerdict.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbPassFailVerdict.FormattingEnabled = true;
            m_cbPassFailVerdict.Label = m_lblPassFailVerdict;
            m_cbPassFailVerdict.Location = new Point(182, 48);
            m_cbPassFailVerdict.Name = "m_cbPassFailVerdict";
            m_cbPassFailVerdict.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbPassFailVerdict.Size = new Size(181, 23);
            m_cbPassFailVerdict.TabIndex = 89;
            m_cbPassFailVerdict.SelectionChangeCommitted += m_cbPassFailVerdict_SelectionChangeCommitted;
            // 
            // m_lblPassFailVerdict
            // 
            m_lblPassFailVerdict.AutoSize = true;
            m_lblPassFailVerdict.AvsRegistrationName = null;
            m_lblPassFailVerdict.BackColor = Color.FromArgb(242, 242, 242);
            m_lblPassFailVerdict.ControlIDString = "m_lblMaxRate";
            m_lblPassFailVerdict.DisplayState = DisplayState.Editable;
            m_lblPassFailVerdict.Font = new Font("Tahoma", 9.25F);
            m_lblPassFailVerdict.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblPassFailVerdict.Location = new Point(8, 51);
            m_lblPassFailVerdict.Name = "m_lblPassFailVerdict";
            m_lblPassFailVerdict.Size = new Size(0, 16);
            m_lblPassFailVerdict.TabIndex = 88;
            // 
            // m_cbDirectionCoupling
            // 
            m_cbDirectionCoupling.AvsRegistrationName = null;
            m_cbDirectionCoupling.BackColor = Color.White;
            m_cbDirectionCoupling.ControlIDString = "PassFailModeAll";
            m_cbDirectionCoupling.DisplayState = DisplayState.Editable;
            m_cbDirectionCoupling.DropDownHeight = 243;
            m_cbDirectionCoupling.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbDirectionCoupling.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbDirectionCoupling.FormattingEnabled = true;
            m_cbDirectionCoupling.Items.AddRange(new object[] {
            "Enabled",
            "Disabled"});
            m_cbDirectionCoupling.Label = m_lblDirectionCoupling;
            m_cbDirectionCoupling.Location = new Point(182, 17);
            m_cbDirectionCoupling.Name = "m_cbDirectionCoupling";
            m_cbDirectionCoupling.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbDirectionCoupling.SelectedIndexNoEvent = 0;
            m_cbDirectionCoupling.Size = new Size(181, 23);
            m_cbDirectionCoupling.TabIndex = 87;
            m_cbDirectionCoupling.SelectionChangeCommitted += m_cbDirectionCoupling_SelectionChangeCommitted;
            // 
            // m_lblDirectionCoupling
            // 
            m_lblDirectionCoupling.AutoSize = true;
            m_lblDirectionCoupling.AvsRegistrationName = null;
            m_lblDirectionCoupling.BackColor = Color.FromArgb(242, 242, 242);
            m_lblDirectionCoupling.ControlIDString = "m_lblMaxRate";
            m_lblDirectionCoupling.DisplayState = DisplayState.Editable;
            m_lblDirectionCoupling.Font = new Font("Tahoma", 9.25F);
            m_lblDirectionCoupling.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblDirectionCoupling.Location = new Point(8, 20);
            m_lblDirectionCoupling.Name = "m_lblDirectionCoupling";
            m_lblDirectionCoupling.Size = new Size(0, 16);
            m_lblDirectionCoupling.TabIndex = 86;
            // 
            // m_btnRestoreEtherSamDefaults
            // 
            m_btnRestoreEtherSamDefaults.AvsRegistrationName = null;
            m_btnRestoreEtherSamDefaults.ControlIDString = "a200CompUIButton1";
            m_btnRestoreEtherSamDefaults.DisplayState = DisplayState.Editable;
            m_btnRestoreEtherSamDefaults.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnRestoreEtherSamDefaults.Label = null;
            m_btnRestoreEtherSamDefaults.Location = new Point(4, 345);
            m_btnRestoreEtherSamDefaults.Name = "m_btnRestoreEtherSamDefaults";
            m_btnRestoreEtherSamDefaults.RepeatKeyboardClick = false;
            m_btnRestoreEtherSamDefaults.RepeatMouseClick = false;
            m_btnRestoreEtherSamDefaults.Size = new Size(326, 32);
            m_btnRestoreEtherSamDefaults.TabIndex = 88;
            m_btnRestoreEtherSamDefaults.UseVisualStyleBackColor = true;
            m_btnRestoreEtherSamDefaults.Click += m_btnRestoreEtherSamDefaults_Click;
            // 
            // EtherSamConfigGlobalPage
            // 
            this.Controls.Add(m_btnRestoreEtherSamDefaults);
            this.Controls.Add(m_gbGlobalOptions);
            this.Controls.Add(m_gbSubtests);
            this.Controls.Add(m_gbDualTestSet);
            this.Name = "EtherSamConfigGlobalPage";
            this.Size = new Size(666, 408);
            m_gbDualTestSet.ResumeLayout(false);
            m_gbDualTestSet.PerformLayout();
            m_gbSubtests.ResumeLayout(false);
            m_gbGlobalOptions.ResumeLayout(false);
            m_gbGlobalOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


        #region private Members
        /// <summary>
        /// Source of the dual-test, remote-test, subtest, duration and direction-coupling values.
        /// It is requested and released together with the page's event registration.
        /// </summary>
        private EtherSamOverviewPageModel m_etherSamOverviewPageModel;
        /// <summary>
        /// Provides the step count and step time used for the per-service seconds and the estimate.
        /// </summary>
        private EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;
        /// <summary>
        /// Read for per-stream frame transmission when counting enabled services.
        /// </summary>
        private ProfilePageModel m_profilePageModelLR;
        /// <summary>
        /// Supplies the verdict list bounds and the selected verdict.
        /// </summary>
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Supplies the connection flag and the remote capability compared with the smart-loopback
        /// name.
        /// </summary>
        private RscPageModel m_rscPageModel;
        /// <summary>
        /// Last RSC connection flag, set by SetRscControls.
        /// </summary>
        private Boolean m_connectionStatus;
        /// <summary>
        /// Supplies the rate-unit list and stores the selected rate-unit index.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        /// <summary>
        /// Created with the page's exception handler; checks duration input from the virtual
        /// keyboard.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        private IGlobalizationServices m_globalizationServices;
        /// <summary>
        /// Its RunningStatus decides whether the discover and restore buttons are read-only.
        /// </summary>
        private ITestInjection m_testInjection;

        /// <summary>
        /// Disposed in Dispose when set.
        /// </summary>
        private IContainer components;
        private A200CompUIGroupBox m_gbDualTestSet;
        private A200CompUIComboBox m_cbMode;
        private A200CompUILabel m_lblMode;
        private A200CompUILabel m_lblConnectedStatus;
        private A200CompUILabel m_lblDualTestSetEnabled;
        private A200CompUICheckBox m_chkDualTest;
        private A200CompUIGroupBox m_gbSubtests;
        private A200CompUICheckBox m_chkNetworkConfigTest;
        private A200CompUICheckBox m_chkServicesTest;
        private A200CompUIGroupBox m_gbGlobalOptions;
        private A200CompUIComboBox m_cbDirectionCoupling;
        private A200CompUILabel m_lblDirectionCoupling;
        private A200CompUIComboBox m_cbPassFailVerdict;
        private A200CompUILabel m_lblPassFailVerdict;
        private A200CompUIComboBox m_cbRateUnit;
        private A200CompUILabel m_lblRateUnit;
        private A200CompUILabel m_lblDTSIcon1;
        private A200CompUILabel m_lblDTSIcon2;
        private A200CompUILabel m_lblDisabledCableIcon;
        private A200CompUILabel m_lblEnabledSignalIcon;
        private A200CompUILabel m_lblDeleteIcon;
        private A200CompUITextBox m_timeEditorDuration;
        private A200CompUIReadOnlyTextBox m_txtSecondsperService;
        private A200CompUILabel m_lblSecondsPerService;
        private A200CompUIButton m_btnDiscoverremote;
        private A200CompUIButton m_btnRestoreEtherSamDefaults;
        private A200CompUILabel m_lblTestDuration;
        private A200CompUIReadOnlyTextBox m_txtPerformanceTestDuration;
        private A200CompUILabel m_lblPerformanceTestDuration;
        #endregion
    }

}
