/*
 * Edits the per-stream service settings of an EtherSam test: framing, frame size, frame
 * transmission, CIR/EIR/overshoot rates and SLA thresholds. It covers a local-to-remote (LR)
 * direction and, when dual test is on, a remote-to-local (RL) direction as well. OnInitializeView
 * fetches the port, overview, profile and ten service-status page models and decides dual-test
 * mode once. RegisterForEvents then requests those models, fills the controls, builds the virtual
 * keyboards and subscribes to model and scenario events; UnregisterForEvents removes the handlers
 * and releases the models. Every per-stream read and write goes through SelectedStream, which
 * comes from the LR profile model, so stream buttons update that model's index before redrawing.
 * Rate fields are shown at a cached port speed and the scenario's current rate unit, and model
 * change events redraw the controls, rebuilding keyboards only when a flag asks for it.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Design.DataExtractor;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Port.Presentation;


namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    [System.ComponentModel.ToolboxItem(false)]

    public partial class EtherSamBackConfigTransmissionPage : ProtocolPage
    {
        #region Variables


        /// <summary>
        /// LR profile model: the source of SelectedStream and of most values shown. It is fetched
        /// with instance id 1 in both dual-test modes, so it is expected to be non-null once
        /// OnInitializeView has run.
        /// </summary>
        ProfilePageModel m_profilePageModelLR = null;

        /// <summary>
        /// RL profile model, fetched with instance id 2 only when dual test is on; otherwise it
        /// stays null. Code that reads it is reached only behind a null check or an m_isDTSEnabled
        /// check.
        /// </summary>
        ProfilePageModel m_profilePageModelRL = null;

        /// <summary>
        /// Read once in OnInitializeView to learn whether dual test is enabled; the page does not
        /// consult it again.
        /// </summary>
        EtherSamOverviewPageModel m_etherSamOverviewPageModel = null;

        /// <summary>
        /// One service-status model per stream, ten in all, indexed by the stream's integer value.
        /// They supply the service name text and the copy-service button's display state.
        /// </summary>
        EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;

        /// <summary>
        /// Ethernet port model. Its ModelChanged triggers a redraw only when the scenario's speed
        /// differs from the cached speed.
        /// </summary>
        EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Scenario element provider: supplies the current local speed, remote speed and rate unit,
        /// and raises the change events this page subscribes to. Rate conversions, masks and labels
        /// all read CurrentRateUnit from it.
        /// </summary>
        IEtherSamScenarioUIElementsProvider m_scenarioUIElementsProvider;

        SuiConversion.BandwidthRateUnit[] m_rateUnitAvailable = null;

        /// <summary>
        /// Cached local port speed used for every LR rate conversion, mask and range. It changes
        /// only inside updatePortSpeed, so it can lag the provider until one of that method's
        /// callers runs.
        /// </summary>
        SuiConversionEthernet.PortSpeed speed;

        /// <summary>
        /// Cached remote port speed used for RL rates. It changes only inside
        /// updateRemotePortSpeed, which runs at the start of setVirtualKeyboardRL and
        /// updateVirtualKeyboardRL.
        /// </summary>
        SuiConversionEthernet.PortSpeed remoteSpeed;

     

        /// <summary>
        /// Persisted setting holding the frame-size type combo index; the m_cbtype handler writes 0
        /// for fixed and 1 for random.
        /// </summary>
        private SuiSetting<int> m_frameTypeValue = null;

        /// <summary>
        /// Set by a frame-type change or a profile codec change. The next ModelChanged of either
        /// profile model rebuilds the keyboards and clears it, so the new ranges are read after the
        /// model has applied the change.
        /// </summary>
        private bool m_resetVirtualKeyboard = false;

        /// <summary>
        /// Dual-test flag taken from the overview model at initialization; nothing else in this
        /// class assigns it. It decides whether RL models, controls and keyboards are used.
        /// </summary>
        private bool m_isDTSEnabled = false;

        /// <summary>
        /// LR input managers are kept in fields so updateVirtualKeyboard can change their mask and
        /// range in place instead of building new ones.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_cIRSettingsLR;
        
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_eIRSettingsLR;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_overshootSettingsLR;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_maxJitterSettingsLR;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_frameLossPercentageSettingsLR;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_roundTripLatencySettingsLR;


        /// <summary>
        /// RL input managers, created by setVirtualKeyboardRL (CIR also by
        /// setSLARLConfigurationControls) and only in dual-test mode.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_cIRSettingsRL;
        
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_eIRSettingsRL;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_overshootSettingsRL;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_maxJitterSettingsRL;

        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_frameLossPercentageSettingsRL;


        /// <summary>
        /// Integer input manager for the frame size box, ranged by the LR model's FrameSize minimum
        /// and maximum.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_frameSizeSettings;

        /// <summary>
        /// Shared validator built with the page's exception handler; every Validate* handler except
        /// the service name one hands its input to it.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator = null;
        #endregion



        /// <summary>
        /// Initializes a new instance of the EtherSamBackConfigTransmissionPage class.
        /// </summary>
        /// 
        public EtherSamBackConfigTransmissionPage()
            : base()
        {
            InitializeComponent();
        }


        #region Protocol Page overrides


        /// <summary>
        /// Registers the rate, SLA and transmission controls with the automation layer ahead of the
        /// base class's own registrations.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {

            this.RegisterControl(m_cbFrameTransmission);
            this.RegisterControl(m_txtTotalTransmitRateLR);
            this.RegisterControl(m_txtCirlr);
            this.RegisterControl(m_txtCIRRL);
            this.RegisterControl(m_txtEIRLR);
            this.RegisterControl(m_txtEIRRL);
            this.RegisterControl(m_chkEIRStepEnable);
            this.RegisterControl(m_txtOverShootLR);
            this.RegisterControl(m_txtOverShootRL);
            this.RegisterControl(m_chkMaxJitterEnable);
            this.RegisterControl(m_txtMaxJitterlr);
            this.RegisterControl(m_txtMaxJitterrl);
            this.RegisterControl(m_chkFrameLossEnable);
            this.RegisterControl(m_txtframeLosslr);
            this.RegisterControl(m_txtframeLossrl);
            this.RegisterControl(m_chkMaxLatencyEnable);
            this.RegisterControl(m_txtMaxLatency);
            base.RegisterControlsForAutomation();

        }



        /// <summary>
        /// Loads and wires the page. Models are requested first, then the combos are filled and the
        /// keyboards built from model values, then the selected stream's button is checked; change
        /// handlers are attached only after this initial fill.
        /// </summary>
        protected override void RegisterForEvents()
        {

            // Stream buttons are found by scanning the selector's panel for PushDownButton
            // instances; any other control in the panel is skipped.
            foreach (Control autoClearPPLOSControl in m_streamSelector.StreamPanel.Controls)
            {
                if (autoClearPPLOSControl is Ralsanex.Protocol.Services.UI.Controls.PushDownButton)
                {
                    ((Ralsanex.Protocol.Services.UI.Controls.PushDownButton)autoClearPPLOSControl).CheckedChangeCommitted += new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }



            // The LR model is used here before the null check further down; OnInitializeView
            // always fetches it, so it must have run first.
            m_profilePageModelLR.Request();
            // The count of ten matches the array built in OnInitializeView and the loop in
            // UnregisterForEvents; all three must change together.
            for (int i = 0; i < 10; i++)
            {
                m_etherSamServicesStatusPageModel[i].Request();
            }
            // The RL model exists only in dual test, so it is requested only then.
            if (m_isDTSEnabled)
                m_profilePageModelRL.Request();
            m_portPageModel.Request();

            // Clears and refills the frame transmission and framing combos so the later selection
            // calls find their items.
            loadEtherSamProfileConfigControls();

            // Fills the frame-size type combo and then applies the selected stream's fixed/random
            // state and byte count.
            updateFrameSizeConfigPageControls();


            // Builds the keyboards after the controls have text, because the CIR mask choice looks
            // at whether the CIR box already shows a value starting with "<".
            setVirtualKeyboardOfAllFields();

            // Checks the button for the stream currently selected in the LR model and loads that
            // stream's service name.
            setSelectedStream(m_profilePageModelLR.Stream.SelectedValue);

            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged += m_scenarioUIElementsProvider_SpeedElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementChanged += m_scenarioUIElementsProvider_RateUnitElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged += m_scenarioUIElementsProvider_RateUnitElementCollectionChanged;
                m_scenarioUIElementsProvider.RemoteSpeedElementChanged += m_scenarioUIElementsProvider_RemoteSpeedElementChanged;
            }

            // Port changes matter because the rate values and ranges shown depend on the port
            // speed.
            m_portPageModel.ModelChanged += new EventHandler(m_portPageModel_ModelChanged);

            if (m_profilePageModelLR != null)
            {
                // Only the LR model raises the codec and profile events handled here; they clear
                // or set the profile text and flag a keyboard rebuild.
                m_profilePageModelLR.ModelChanged += new EventHandler(m_profilePageModelLR_ModelChanged);
                m_profilePageModelLR.VoiceElementChange += new EventHandler (m_profilePageModel_VoiceElementChange);
                m_profilePageModelLR.VideoElementChange += new EventHandler (m_profilePageModel_VideoElementChange);
                m_profilePageModelLR.DataProfileSelected += new EventHandler (m_profilePageModel_DataProfileSelected);
            }

            if (m_profilePageModelRL != null)
            {
                m_profilePageModelRL.ModelChanged += new EventHandler(m_profilePageModelRL_ModelChanged);
            }



        }



        /// <summary>
        /// Mirror of RegisterForEvents: detaches every handler, then releases the models that were
        /// requested. Detaching with a freshly created EventHandler works because delegates compare
        /// equal by target and method.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            foreach (Control autoClearPPLOSControl in m_streamSelector.StreamPanel.Controls)
            {
                if (autoClearPPLOSControl is Ralsanex.Protocol.Services.UI.Controls.PushDownButton)
                {
                    ((Ralsanex.Protocol.Services.UI.Controls.PushDownButton)autoClearPPLOSControl).CheckedChangeCommitted -= new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }

            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged -= m_scenarioUIElementsProvider_SpeedElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementChanged -= m_scenarioUIElementsProvider_RateUnitElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged -= m_scenarioUIElementsProvider_RateUnitElementCollectionChanged;
                m_scenarioUIElementsProvider.RemoteSpeedElementChanged -= m_scenarioUIElementsProvider_RemoteSpeedElementChanged;
            }

            if (m_profilePageModelLR != null)
            {
                m_profilePageModelLR.ModelChanged -= new EventHandler(m_profilePageModelLR_ModelChanged);
            }

            if (m_profilePageModelRL != null)
            {
                m_profilePageModelRL.ModelChanged -= new EventHandler(m_profilePageModelRL_ModelChanged);
            }

            m_portPageModel.ModelChanged -= new EventHandler(m_portPageModel_ModelChanged);

            if (m_profilePageModelLR != null)
            {
                m_profilePageModelLR.VoiceElementChange -= new EventHandler (m_profilePageModel_VoiceElementChange);
                m_profilePageModelLR.VideoElementChange -= new EventHandler (m_profilePageModel_VideoElementChange);
                m_profilePageModelLR.DataProfileSelected -= new EventHandler (m_profilePageModel_DataProfileSelected);
                
                if (m_profilePageModelLR != null)
                {
                    // Pairs with the LR Request made in RegisterForEvents.
                    m_profilePageModelLR.Release();
                }
            }
            if (m_profilePageModelRL != null)
            {
                // Pairs with the RL Request, which was made only in dual test, the same case in
                // which this model is non-null.
                m_profilePageModelRL.Release();
            }
            // Pairs with the port model Request.
            m_portPageModel.Release();

            // Releases the ten service-status models requested in RegisterForEvents.
            for (int i = 0; i < 10; i++)
            {
                m_etherSamServicesStatusPageModel[i].Release();
            }

            
        }

        #endregion

         /// <summary>
         /// When the stream selector is hidden, the sub-control panel moves to the selector's
         /// position so the settings take its space at the top of the page.
         /// </summary>
         private void m_streamSelector_VisibleChanged(object sender, EventArgs e)
        {
            // Only the hidden case is handled; showing the selector again leaves the panel where
            // it is.
            if (m_streamSelector.Visible == false)
            {
            m_pnlSubControls.Location = m_streamSelector.Location;
            }
            
        }

         /// <summary>
         /// Maps a stream button to a zero-based stream index. Button 1's text is a localized
         /// string, so it is recognised by comparing with the EtherSam table entry and keeps the
         /// default ID 1; other buttons' texts are parsed as numbers. Example: text "7" parses to
         /// 7, is decremented to 6 and selects the seventh stream.
         /// </summary>
         void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
         {
             // The button text is the only thing that identifies which stream was pressed.
             string strID = ((Ralsanex.Protocol.Services.UI.Controls.PushDownButton)sender).Text;
             ((PushDownButton)sender).Invalidate();
             // A button without text selects nothing.
             if (string.IsNullOrEmpty(strID))
                 return;

             IGlobalizationServices globalizationManager = WorkContext.Services.GetService<IGlobalizationServices>();
             // Default of 1 covers the first button, whose text is not a plain number.
             int nButtonID = 1;

             if (strID != globalizationManager.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1"))
             {
                 // Text that does not parse leaves 0 from TryParse, which becomes -1 after the
                 // decrement and fails the range check below, so the click is ignored.
                 int.TryParse(((PushDownButton)sender).Text, out  nButtonID);
             }
             nButtonID--;

             // Valid indexes are 0 to 9, matching the ten stream buttons and the ten
             // service-status models.
             if (nButtonID >= 0 && nButtonID <= 9)
             {
                 // The LR model is set first because SelectedStream reads from it; the RL model
                 // follows so both directions point at the same stream.
                 m_profilePageModelLR.Stream.SelectedIndex = nButtonID;
                 if (m_profilePageModelRL != null)
                 {
                     m_profilePageModelRL.Stream.SelectedIndex = nButtonID;
                 }
                 // The cast treats the zero-based index as the stream enum value, the same mapping
                 // setServiceName relies on when indexing the status models.
                 setSelectedStream((Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier)nButtonID);
             }
         }

        

         #region Profile

         /// <summary>
         /// Opens the profile editor in a modal popup built on this page's PageModelProvider. The
         /// using block disposes the popup once ShowDialog returns; edits made inside it come back
         /// through the LR profile model's events.
         /// </summary>
         private void m_btnProfile_Click(object sender, EventArgs e)
         {
               using (Popup popUp = new Popup(WorkContext,
                      new Ralsanex.Kernos.UI.Framework.DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false)))
                {

                    ViewInfo viewInfoProfile = new ViewInfo("IPConfig", "IP Configuration");
                    
                    // The builder is given the popup's own zone activation manager so the profile
                    // page activates inside the popup rather than in this page's workspace.
                    Ralsanex.Protocol.Design.UI.ProtocolPageBuilder<ProfilePopup> profileBuilder = new ProtocolPageBuilder<ProfilePopup>(WorkContext, new ViewID(typeof(ProfilePopup), 1), true,
                                 PageModelProvider, popUp.WorkspaceRoot.ZoneActivationManager, 1);
                    
                    popUp.WorkspaceRoot.ViewRegistration.Add(profileBuilder, viewInfoProfile);
                    

                    popUp.Size = new Size(560,270);

                    popUp.HelpRegisteration(8200);
                    popUp.StartPosition = FormStartPosition.CenterParent;


                    popUp.Text = "Profile";
                    // ShowDialog blocks until the popup closes, so nothing after it runs while the
                    // profile is being edited.
                    popUp.ShowDialog();
                   
             
                }
           
     
         }

         #endregion

         #region Copy Service

         /// <summary>
         /// Opens the copy-service page in a modal popup on the same model provider; the popup is
         /// disposed when ShowDialog returns.
         /// </summary>
         private void m_btnCopyService_Click(object sender, EventArgs e)
         {

             Ralsanex.Kernos.UI.Framework.DeckWorkspaceBuilder deckWorkspaceBuilder = new Ralsanex.Kernos.UI.Framework.DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), 
                                                                                                                       new ViewContext("Popup")),
                                                                                                                       false, false);

             using (Popup popUp = new Popup(WorkContext, deckWorkspaceBuilder))
               {
                  // The builder uses the popup's zone activation manager so the copy-service page
                  // lives inside the popup.
                  Ralsanex.Protocol.Design.UI.ProtocolPageBuilder<CopyServicePage> copyServiceBuilder = new ProtocolPageBuilder<CopyServicePage>(WorkContext, new ViewID(typeof(CopyServicePage), 1), true,
                          PageModelProvider, popUp.WorkspaceRoot.ZoneActivationManager, 1);

                    ViewInfo viewInfoCopyService = new ViewInfo("TOS/DSConfig", "TOS / DS Configuration");

                    popUp.WorkspaceRoot.ViewRegistration.Add(copyServiceBuilder, viewInfoCopyService);


                    // Popup size matches the copy-service page's layout needs.
                    popUp.Size = new Size(725, 365);





                    popUp.HelpRegisteration(8310);
                    popUp.StartPosition = FormStartPosition.CenterParent;
                    
         
                 
                    popUp.Text = "Copy Service";
                    // Blocks until the user closes the popup; any changes come back through the
                    // models' change events.
                    popUp.ShowDialog();



                }

         }


         #endregion
         

         #region Framing Type     

         /// <summary>
         /// Writes the chosen frame transmission item for the selected stream. The combo holds the
         /// model's Max then Min values, added by loadEtherSamProfileConfigControls.
         /// </summary>
         private void m_cbFrameTransmission_SelectionChangeCommitted(object sender, EventArgs e)
         {

             try
             {
                  // The combo's item is passed as a string, the same value that GetMax or GetMin
                  // returned when the list was filled.
                  m_profilePageModelLR.FrameTransmission.SetValue(this.SelectedStream, (string)m_cbFrameTransmission.SelectedItem);
             }
             catch (System.Exception exception)
             {
                 // Model exceptions go to the page's exception handler instead of escaping the UI
                 // event.
                 this.ClientExceptionHandler.Handle(exception);
             }
         }

         #endregion
         
         #region IP Udp Layer


         /// <summary>
         /// Writes the framing type by index; the combo was filled from FramingType.GetItems for
         /// the same stream, so the indexes line up.
         /// </summary>
         private void m_cbIpUdpLayer_SelectionChangeCommitted(object sender, EventArgs e)
         {
             try
             {
                 // Exceptions from the model are routed to the page's exception handler like the
                 // frame transmission handler above.
                 m_profilePageModelLR.FramingType.SetSelectedIndex(this.SelectedStream, m_cbIpUdpLayer.SelectedIndex);
             }
             catch (System.Exception exception)
             {
                 this.ClientExceptionHandler.Handle(exception);
             }
         }
 
         #endregion

         #region Frame Size Config

         /// <summary>
         /// Index 0 means fixed frame size and 1 means random; each writes RandomFrameSizeStatus
         /// for the selected stream and persists the index in the frame-type setting.
         /// </summary>
         private void m_cbtype_SelectionChangeCommitted(object sender, EventArgs e)
         {

             // Set before the model is touched so the ModelChanged that follows rebuilds the
             // keyboards, including the frame size range.
             m_resetVirtualKeyboard = true;
             // Any index other than 0 or 1 writes neither the status nor the setting but still
             // fires the change below.
             if (m_cbtype.SelectedIndex == 0)
             {
                 m_profilePageModelLR.RandomFrameSizeStatus.SetValue(SelectedStream, false);
                 m_frameTypeValue.Value = 0;
                 
             }
             else if (m_cbtype.SelectedIndex == 1)
             {
                 m_profilePageModelLR.RandomFrameSizeStatus.SetValue(SelectedStream, true);
                 m_frameTypeValue.Value = 1;
                 }
             // Raises the LR model's frame type change notification after both the model value and
             // the persisted setting are updated.
             m_profilePageModelLR.Fire_FrameTypeElementChange();                

         }
         #endregion

         #region Event Members

         void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
         {

         }

         /// <summary>
         /// A rate unit change alters labels, masks, ranges and shown values, so everything
         /// unit-dependent is refreshed.
         /// </summary>
         void m_scenarioUIElementsProvider_RateUnitElementChanged(object sender, EventArgs e)
         {
             UpdateDependentControls();


         }

         /// <summary>
         /// Refresh order: unit labels, then keyboards, then LR values and SLA fields, then RL
         /// fields in dual test. In dual test setVirtualKeyboard also runs setVirtualKeyboardRL,
         /// which refreshes remoteSpeed before setSLARLConfigurationControls reads it.
         /// </summary>
         private void UpdateDependentControls()
         {
             // Applied first so the CIR, EIR, overshoot and total-rate labels carry the new unit.
             setTransmitRateUnitLabel();
             setVirtualKeyboard();
             updateEtherSamProfileConfigControlsLR();
             setSLALRConfigurationControls();
             if (m_isDTSEnabled)
                 setSLARLConfigurationControls();
         }
         
         private void setTransmitRateUnitLabel()
         {
             // The unit string for the current rate unit, appended in parentheses to each rate
             // label, for example the CIR string followed by " (" + unit + ")".
             string rateUnit = m_profilePageModelLR.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit);
             m_txtCirlr.LabelText = m_profilePageModelLR.StringLoader.CIR + " (" + rateUnit + ")";
             m_txtEIRLR.LabelText = m_profilePageModelLR.StringLoader.EIR + " (" + rateUnit + ")";
             m_txtOverShootLR.LabelText = m_profilePageModelLR.StringLoader.Overshoot + " (" + rateUnit + ")";
             m_txtTotalTransmitRateLR.LabelText = m_profilePageModelLR.StringLoader.TotalTXRate + " (" + rateUnit + ")";
         }

         /// <summary>
         /// The designer lays out the SLA group for both directions with the RL column hidden. In
         /// dual test the RL controls are shown; otherwise every row moves up and the LR boxes
         /// widen to fill the freed space.
         /// </summary>
         private void showRemoteToLocalControls()
         {

             if (m_isDTSEnabled)
             {
                 // The designer creates these RL boxes and direction-arrow labels with Visible
                 // false, so dual test must turn them on here.
                 this.m_txtCIRRL.Visible = true;
                 this.m_txtEIRRL.Visible = true;
                 this.m_txtOverShootRL.Visible = true;
                 this.m_lblslalr.Visible = true;
                 this.m_lblslarl.Visible = true;
                 this.m_lblmaxjitterlr.Visible = true;
                 this.m_lblmaxjitterrl.Visible = true;
                 this.m_txtframeLossrl.Visible = true;
                 this.m_txtMaxJitterrl.Visible = true;
             }
             else
             {

                 // Example of the single-direction layout: the CIR label moves from y=72 to y=46,
                 // EIR from 97 to 71, overshoot from 120 to 94.
                 this.m_lblCir.Location = new System.Drawing.Point(this.m_lblCir.Location.X, 46);
                 this.m_lblEir.Location = new System.Drawing.Point(this.m_lblEir.Location.X, 71);
                 this.m_lblOverShoot.Location = new System.Drawing.Point(this.m_lblOverShoot.Location.X, 94);
                 this.m_chkEIRStepEnable.Location = new System.Drawing.Point(this.m_chkEIRStepEnable.Location.X, 70);

                 // LR rate boxes move up by the same amount and widen from 79 to 160 pixels,
                 // spanning both former columns.
                 this.m_txtCirlr.Location = new System.Drawing.Point(this.m_txtCirlr.Location.X, 43);
                 this.m_txtCirlr.Size = new System.Drawing.Size(160, 22);
                 this.m_txtEIRLR.Location = new System.Drawing.Point(this.m_txtEIRLR.Location.X, 68);
                 this.m_txtEIRLR.Size = new System.Drawing.Size(160, 22);
                 this.m_txtOverShootLR.Location = new System.Drawing.Point(this.m_txtOverShootLR.Location.X, 93);
                 this.m_txtOverShootLR.Size = new System.Drawing.Size(160, 22);

                 // The threshold labels, enable checkboxes and boxes on the right-hand side move
                 // up to the same rows.
                 this.m_lblMaxJitter.Location = new System.Drawing.Point(this.m_lblMaxJitter.Location.X, 46);
                 this.m_lblFrameSize.Location = new System.Drawing.Point(403, 31);
                 this.m_lblFrameLoss.Location = new System.Drawing.Point(this.m_lblFrameLoss.Location.X, 71);
                 this.m_lblMaxLatency.Location = new System.Drawing.Point(this.m_lblMaxLatency.Location.X, 94);

                 this.m_chkMaxJitterEnable.Location = new System.Drawing.Point(this.m_chkMaxJitterEnable.Location.X, 46);
                 this.m_chkFrameLossEnable.Location = new System.Drawing.Point(this.m_chkFrameLossEnable.Location.X, 71);
                 this.m_chkMaxLatencyEnable.Location = new System.Drawing.Point(this.m_chkMaxLatencyEnable.Location.X, 94);

                 // Jitter, frame loss and latency boxes take the same widened 160-pixel size as
                 // the rate boxes.
                 this.m_txtMaxJitterlr.Location = new System.Drawing.Point(this.m_txtMaxJitterlr.Location.X, 43);
                 this.m_txtMaxJitterlr.Size = new System.Drawing.Size(160, 22);
                 this.m_txtframeLosslr.Location = new System.Drawing.Point(this.m_txtframeLosslr.Location.X, 68);
                 this.m_txtframeLosslr.Size = new System.Drawing.Size(160, 22);
                 this.m_txtMaxLatency.Location = new System.Drawing.Point(this.m_txtMaxLatency.Location.X, 93);
                 this.m_txtMaxLatency.Size = new System.Drawing.Size(160, 22);

                 // The frame transmission and total-rate controls shift onto the top row.
                 this.m_lblFrameTransmission.Location  = new System.Drawing.Point(this.m_lblFrameTransmission.Location .X, 22);
                 this.m_cbFrameTransmission.Location  = new System.Drawing.Point(this.m_cbFrameTransmission.Location .X, 16);

                 this.m_lblTotalTransmitRate.Location = new System.Drawing.Point(this.m_lblTotalTransmitRate.Location.X, 22);
                 this.m_txtTotalTransmitRateLR.Location = new System.Drawing.Point(this.m_txtTotalTransmitRateLR.Location.X, 16);
                 this.m_txtTotalTransmitRateLR.Size = new System.Drawing.Size(160, 22);

                 
                 // The group shrinks from 172 to 120 pixels high once the direction-label row is
                 // gone.
                 this.m_gpslaparameters.Size = new System.Drawing.Size(645, 120);

  
             }
       }

         /// <summary>
         /// A speed change re-reads the speed and refreshes everything. updatePortSpeed's result is
         /// ignored here, so the refresh runs even if the cached speed did not change.
         /// </summary>
         void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
         {
             updatePortSpeed();
             UpdateDependentControls();
         }

         /// <summary>
         /// Only the RL side depends on the remote speed, so nothing happens outside dual test.
         /// </summary>
         void m_scenarioUIElementsProvider_RemoteSpeedElementChanged(object sender, EventArgs e)
         {
             if (m_isDTSEnabled)
             {
                 // The keyboard call comes first because it runs updateRemotePortSpeed, and
                 // setSLARLConfigurationControls reads the refreshed remoteSpeed.
                 setVirtualKeyboardRL();
                 setSLARLConfigurationControls();
             }
         }

              
         /// <summary>
         /// A single EIR checkbox serves both directions, so in dual test the same value is written
         /// to the RL model too.
         /// </summary>
         private void m_chkEIRStepEnable_Click(object sender, EventArgs e)
         {    
                
             m_profilePageModelLR.EIREnable.SetValue(SelectedStream, m_chkEIRStepEnable.Checked);
             if (m_isDTSEnabled)
                 m_profilePageModelRL.EIREnable.SetValue(SelectedStream, m_chkEIRStepEnable.Checked);
         }

         /// <summary>
         /// Writes the jitter enable flag to LR and, in dual test, to RL, keeping both directions
         /// in step.
         /// </summary>
         private void m_chkMaxJitterEnable_Click(object sender, EventArgs e)
         {          
             
             m_profilePageModelLR.MaxJitterEnable.SetValue(SelectedStream, m_chkMaxJitterEnable.Checked);
             if (m_isDTSEnabled)
                 m_profilePageModelRL.MaxJitterEnable.SetValue(SelectedStream, m_chkMaxJitterEnable.Checked);
          }

         /// <summary>
         /// Writes the frame loss enable flag to LR and, in dual test, to RL.
         /// </summary>
         private void m_chkFrameLossEnable_Click(object sender, EventArgs e)
         {
             m_profilePageModelLR.FrameLossPercentageEnable.SetValue(SelectedStream, m_chkFrameLossEnable.Checked);
             if (m_isDTSEnabled)
                 m_profilePageModelRL.FrameLossPercentageEnable.SetValue(SelectedStream, m_chkFrameLossEnable.Checked);
         }
         /// <summary>
         /// Writes the round-trip latency enable flag to LR and, in dual test, to RL.
         /// </summary>
         private void m_chkMaxLatencyEnable_Click(object sender, EventArgs e)
         {         

             m_profilePageModelLR.RoundTripLatencyEnable.SetValue(SelectedStream, m_chkMaxLatencyEnable.Checked);
             if (m_isDTSEnabled)
                 m_profilePageModelRL.RoundTripLatencyEnable.SetValue(SelectedStream, m_chkMaxLatencyEnable.Checked);
                          
         }

         #endregion

         /// <summary>
         /// Selected stream as held by the LR profile model. Every per-stream read and write on
         /// this page, RL included, uses it, so the LR model's stream must be set before anything
         /// else.
         /// </summary>
         public Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier SelectedStream
         {
             get
             {
                 return (m_profilePageModelLR.Stream.SelectedValue);
             }
         }

         #region EtherSam Page Model

         /// <summary>
         /// LR model change: rebuild the keyboards first if a rebuild was flagged, then redraw
         /// profile, frame size and LR SLA controls.
         /// </summary>
         void m_profilePageModelLR_ModelChanged(object sender, EventArgs e)
         {
             if (m_resetVirtualKeyboard)
             {
                 setVirtualKeyboard();
                 // Cleared after the rebuild so later model changes do not rebuild the keyboards
                 // again.
                 m_resetVirtualKeyboard = false;
             }           
             updateEtherSamProfileConfigControlsLR();
             updateFrameSizeConfigPageControls();
             setSLALRConfigurationControls();
         }

         /// <summary>
         /// RL model change: rebuilds keyboards if flagged, which also covers the LR side, then
         /// redraws only the RL SLA controls.
         /// </summary>
         void m_profilePageModelRL_ModelChanged(object sender, EventArgs e)
         {
             if (m_resetVirtualKeyboard)
             {
                 setVirtualKeyboard();
                 m_resetVirtualKeyboard = false;
             }
             setSLARLConfigurationControls();
         }


         #endregion

         #region EtherSam Port Page Model

         /// <summary>
         /// Redraws only when the cached speed changed; updatePortSpeed updates the cache as a side
         /// effect of the check.
         /// </summary>
         void m_portPageModel_ModelChanged(object sender, EventArgs e)
         {
             if (updatePortSpeed())
             {
                 updateEtherSamProfileConfigControlsLR();
                 setSLALRConfigurationControls();
                 if (m_isDTSEnabled)
                     setSLARLConfigurationControls();
             }
         }

         #endregion

         /// <summary>
         /// A data profile has no codec, so the profile text is cleared; the keyboard rebuild is
         /// deferred to the next model change.
         /// </summary>
         void m_profilePageModel_DataProfileSelected(object sender, EventArgs e)
         {
             m_txtprofile.Text = "";
             m_resetVirtualKeyboard = true;
         }
         /// <summary>
         /// Shows the selected video codec for the current stream and flags a keyboard rebuild.
         /// </summary>
         void m_profilePageModel_VideoElementChange(object sender, EventArgs e)
         {
             m_txtprofile.Text = m_profilePageModelLR.VideoCodec.GetSelectedValue(SelectedStream);
             m_resetVirtualKeyboard = true;
         }
         /// <summary>
         /// Shows the selected voice codec for the current stream and flags a keyboard rebuild.
         /// </summary>
         void m_profilePageModel_VoiceElementChange(object sender, EventArgs e)
         {
             m_txtprofile.Text = m_profilePageModelLR.VoiceCodec.GetSelectedValue(SelectedStream);
             m_resetVirtualKeyboard = true;
         }



         #region Updates

         /// <summary>
         /// Returns whether the scenario's speed differs from the cached one and updates the cache
         /// if so. Example: cache at Speed1Gbps and provider reporting Speed10Gbps gives true with
         /// the cache now at Speed10Gbps; calling again gives false.
         /// </summary>
         private bool updatePortSpeed()
         {

             // The provider's speed is cast to PortSpeed before comparing, so the two enums must
             // share their numeric values.
             if (speed != (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed))
             {
                 speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);                
                 return true;
             }
             else
                return false;
         }
         /// <summary>
         /// Copies the provider's remote speed into the cache; unlike updatePortSpeed it reports
         /// nothing, and its callers always re-read the values afterwards.
         /// </summary>
         private void updateRemotePortSpeed()
         {

             if (remoteSpeed != (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed))
             {
                 remoteSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentRemoteSpeed);

             }
         }
         /// <summary>
         /// LR profile refresh goes through setEtherSamProfileConfigControlsLR.
         /// </summary>
         private void updateEtherSamProfileConfigControlsLR()
         {

             setEtherSamProfileConfigControlsLR();
                 
         }

         #endregion

         #region SetControls


         /// <summary>
         /// Highlights each stream button whose FrameTransmission value is true, so every
         /// transmitting stream stands out whichever stream is selected. The loop runs from enum
         /// value 0 through TrafficStreamIdentifier10, one pass per button.
         /// </summary>
         private void setSelectedStreamButton()
         {
             
             for (Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier stream = 0; stream <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; stream++)
             {
                 // Reads the same FrameTransmission element through its per-stream bool interface.
                 bool val = ((Ralsanex.Protocol.Stream.Presentation.IMultiStreamValueModelElement<bool>)m_profilePageModelLR.FrameTransmission).GetValue(stream);

                 switch (stream)
                 {
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                         m_streamSelector.StreamButton1.Highlighted = val;
                         break;

                     case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                         m_streamSelector.StreamButton2.Highlighted = val;
                         break;

                     case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                         m_streamSelector.StreamButton3.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                         m_streamSelector.StreamButton4.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                         m_streamSelector.StreamButton5.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                         m_streamSelector.StreamButton6.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                         m_streamSelector.StreamButton7.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                         m_streamSelector.StreamButton8.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                         m_streamSelector.StreamButton9.Highlighted = val;
                         break;
                     case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                         m_streamSelector.StreamButton10.Highlighted = val;
                         break;
                 }
             }

             try
             {
                 this.SuspendLayout();
             }
             finally
             {
                 this.ResumeLayout();
             }
         }



         /// <summary>
         /// Checks the button for the given stream and loads that stream's service name; values
         /// outside the ten cases check no button.
         /// </summary>
         private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
         {
        
             switch (streamIdentifier)
             {
                 case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                     m_streamSelector.StreamButton1.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                     m_streamSelector.StreamButton2.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                     m_streamSelector.StreamButton3.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                     m_streamSelector.StreamButton4.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                     m_streamSelector.StreamButton5.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                     m_streamSelector.StreamButton6.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                     m_streamSelector.StreamButton7.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                     m_streamSelector.StreamButton8.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                     m_streamSelector.StreamButton9.Checked = true;
                     break;

                 case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                     m_streamSelector.StreamButton10.Checked = true;
                    break;
             }

             // Service name is loaded for the same stream identifier, indexing the status models
             // by its integer value.
             setServiceName(streamIdentifier);
         }


         /// <summary>
         /// Redraws the profile and framing controls for the selected stream: stream highlights,
         /// profile button, copy-service state, frame transmission, framing and the profile icon
         /// and text.
         /// </summary>
         private void setEtherSamProfileConfigControlsLR()
         {
             setSelectedStreamButton();

             // For video and voice profiles the codec list is loaded before the selected codec is
             // read further down.
             ETrafficStreamProfileControllerProfileType profileType = m_profilePageModelLR.GetProfileType(SelectedStream);
             switch (profileType)
             {
                 case ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream:
                     m_profilePageModelLR.GetProfileVideoCodecListItems();
                    break;

                 case ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream:
                     m_profilePageModelLR.GetProfileVoiceCodecListItems();
                  break;
             }
             m_btnProfile.DisplayState = m_profilePageModelLR.GetProfileTypeDisplayState(SelectedStream);

             // The copy-service button follows the selected stream's service-name display state,
             // indexed by the LR model's SelectedIndex.
             m_btnCopyService.DisplayState = m_etherSamServicesStatusPageModel[m_profilePageModelLR.Stream.SelectedIndex].ServiceName.DisplayState;

             m_cbFrameTransmission.DisplayState = m_profilePageModelLR.FrameTransmission.GetDisplayState(SelectedStream);
             // Items are added only when the combo is empty; after the first fill the existing
             // Max/Min entries stay and only the selection changes.
             if (m_cbFrameTransmission.Items.Count == 0)
             {
                m_cbFrameTransmission.Items.Add(m_profilePageModelLR.FrameTransmission.GetMax(SelectedStream));
                m_cbFrameTransmission.Items.Add(m_profilePageModelLR.FrameTransmission.GetMin(SelectedStream));
             }
             m_cbFrameTransmission.SafeSelectedItem = m_profilePageModelLR.FrameTransmission.GetValue(SelectedStream);

             // The framing list is rebuilt for the stream before its index is applied, so the
             // index refers to that stream's list.
             loadAvailableFrameTypeItems(SelectedStream);
             m_cbIpUdpLayer.DisplayState = m_profilePageModelLR.FramingType.GetDisplayState(SelectedStream);
             m_cbIpUdpLayer.SelectedIndex = m_profilePageModelLR.FramingType.GetSelectedIndex(SelectedStream);


             // Voice shows its codec with the audio icon, video its codec with the video icon; any
             // other type clears the text and shows the data icon.
             if (m_profilePageModelLR.GetProfileType(SelectedStream) == ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream)
             {
                 m_txtprofile.Text = m_profilePageModelLR.VoiceCodec.GetSelectedValue(SelectedStream);
                 m_pboxProfile.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.AudioIcon;
             }
             else if (m_profilePageModelLR.GetProfileType(SelectedStream) == ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream)
             {
                 m_txtprofile.Text = m_profilePageModelLR.VideoCodec.GetSelectedValue(SelectedStream);
                 m_pboxProfile.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.VideoIcon;
             }
             else
             {
                 m_txtprofile.Text = "";
                 m_pboxProfile.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.DataIcon;

             }
             // Forces an immediate repaint so the new icon appears at once.
             m_pboxProfile.Refresh();
          }

         /// <summary>
         /// Redraws the LR SLA block: total rate, CIR with a new input manager, EIR, overshoot,
         /// jitter, frame loss and latency, all for the selected stream at the cached speed.
         /// </summary>
         private void setSLALRConfigurationControls() 
         {
             setSelectedStreamButton();

             
              m_txtTotalTransmitRateLR.DisplayState = m_profilePageModelLR.TotalTransmitRate.DisplayState;
              // The total rate is shown at the cached speed in the current unit.
              m_txtTotalTransmitRateLR.Text = m_profilePageModelLR.TotalTransmitRate.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
             
              // On 1G and 10G ports in Gbps, a nonzero total that would round to zero is shown as
              // "<0.001". The total is re-read in Mbps at the 100 Mbps reference and divided by
              // 1000; example: "0.5" Mbps gives 0.0005, which is between 0 and 0.0009, so "<0.001"
              // is shown, while "0" keeps the model's text.
              if (speed == SuiConversionEthernet.PortSpeed.Speed10Gbps ||
                 speed == SuiConversionEthernet.PortSpeed.Speed1Gbps ||
                 speed == (SuiConversionEthernet.PortSpeed.Speed10GbpsWan))
              {
                  string overAllRateMbps = m_profilePageModelLR.TotalTransmitRate.GetValue(SuiConversionEthernet.PortSpeed.Speed100Mbps, SuiConversion.BandwidthRateUnit.Mbps);
                  if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Gbps &&
                     (Convert.ToDouble(overAllRateMbps) / 1000) < 0.0009 && (Convert.ToDouble(overAllRateMbps) / 1000) > 0)
                  {
                      m_txtTotalTransmitRateLR.Text = "<0.001";
                  }
              }
          
              VirtualKeyboardFactory virtKeyboardFactory = new VirtualKeyboardFactory();

              // CIR range in the current unit and speed, converted to float for the input manager.
              float minValueCIR  = Convert.ToSingle(m_profilePageModelLR.CIR.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
              float maxValueCIR = Convert.ToSingle(m_profilePageModelLR.CIR.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
             
             // The mask is chosen from the text left by the previous refresh: if the box shows a
             // "<" value the character mask is used so that text fits.
             string maskStringCIR = m_txtCirlr.Text.Contains("<") ? GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, speed) :
             GetFloatMaskString("float", m_scenarioUIElementsProvider.CurrentRateUnit, speed);
             
              m_cIRSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(maskStringCIR, minValueCIR, maxValueCIR,
                                                          m_profilePageModelLR.StringLoader.CIR, ValidateCIR);
              m_txtCirlr.SetTextInputManager(m_cIRSettingsLR);
              m_txtCirlr.DisplayState = m_profilePageModelLR.CIR.GetDisplayState(SelectedStream);
              // Text is set after the manager so the manager's mask applies to it.
              m_txtCirlr.Text = m_profilePageModelLR.CIR.GetValueHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
         

             //To edit 0.001 to min value          
              if (speed == SuiConversionEthernet.PortSpeed.Speed10Gbps ||
                speed == SuiConversionEthernet.PortSpeed.Speed1Gbps ||
                        speed == (SuiConversionEthernet.PortSpeed.Speed10GbpsWan))
              {
                  if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Gbps && Convert.ToDouble(m_txtCirlr.Text) < 0.0009)
                  {
                      m_cIRSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, speed),
                                                                 minValueCIR, maxValueCIR, m_profilePageModelLR.StringLoader.CIR, ValidateCIR);
                      m_txtCirlr.SetTextInputManager(m_cIRSettingsLR);
                      m_txtCirlr.Text = "<0.001";
                  }
                         
              }
         
             

             m_txtEIRLR.DisplayState = m_profilePageModelLR.EIR.GetDisplayState(SelectedStream);
             m_txtEIRLR.Text = m_profilePageModelLR.EIR.GetValueHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit);

             m_chkEIRStepEnable.DisplayState = m_profilePageModelLR.EIREnable.GetDisplayState(SelectedStream);
             m_chkEIRStepEnable.Checked = m_profilePageModelLR.EIREnable.GetValue(SelectedStream);


             m_txtOverShootLR.DisplayState = m_profilePageModelLR.Overshoot.GetDisplayState(SelectedStream);
             m_txtOverShootLR.Text = m_profilePageModelLR.Overshoot.GetValueHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit);


             // In dual test the jitter and frame-loss values shown in the LR boxes come from the
             // RL model, while their display states and enable flags come from the LR model.
             ProfilePageModel pageModel = m_profilePageModelLR;
             if (m_isDTSEnabled)
                 pageModel = m_profilePageModelRL;

             m_chkMaxJitterEnable.DisplayState = m_profilePageModelLR.MaxJitterEnable.GetDisplayState(SelectedStream);
             m_chkMaxJitterEnable.Checked = m_profilePageModelLR.MaxJitterEnable.GetValue(SelectedStream);
             m_txtMaxJitterlr.DisplayState = m_profilePageModelLR.MaxJitter.GetDisplayState(SelectedStream);
             m_txtMaxJitterlr.Text = pageModel.MaxJitter.GetValue(SelectedStream);

             m_chkFrameLossEnable.DisplayState = m_profilePageModelLR.FrameLossPercentageEnable.GetDisplayState(SelectedStream);
             m_chkFrameLossEnable.Checked = m_profilePageModelLR.FrameLossPercentageEnable.GetValue(SelectedStream);
             m_txtframeLosslr.DisplayState = m_profilePageModelLR.FrameLossPercentage.GetDisplayState(SelectedStream);
             m_txtframeLosslr.Text = pageModel.FrameLossPercentage.GetValue(SelectedStream);

             // Latency has one box for both directions and always comes from the LR model.
             setLatencyControls();
       
             

         }

         /// <summary>
         /// Redraws the RL SLA block the same way as the LR one but with the RL model and the
         /// cached remote speed. Every shown caller runs it only in dual test, where the RL model
         /// exists.
         /// </summary>
         private void setSLARLConfigurationControls()
         {
                    
             VirtualKeyboardFactory virtKeyboardFactory = new VirtualKeyboardFactory();
             float minValueCIR = Convert.ToSingle(m_profilePageModelRL.CIR.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
             // RL CIR range, using remoteSpeed as last refreshed by updateRemotePortSpeed.
             float maxValueCIR = Convert.ToSingle(m_profilePageModelRL.CIR.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

             // As on the LR side, the mask depends on whether the RL CIR box already shows a "<"
             // value.
             string maskStringCIR = m_txtCIRRL.Text.Contains("<") ? GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed) :
                 GetFloatMaskString("float", m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed);
                 
             // The keyboard title comes from the LR string loader, which both directions share.
             m_cIRSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(maskStringCIR, minValueCIR, maxValueCIR,
             m_profilePageModelLR.StringLoader.CIR, ValidateCIRRL);

             m_txtCIRRL.SetTextInputManager(m_cIRSettingsRL);           
             m_txtCIRRL.DisplayState = m_profilePageModelRL.CIR.GetDisplayState(SelectedStream);
             m_txtCIRRL.Text = m_profilePageModelRL.CIR.GetValueHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
             if (remoteSpeed == SuiConversionEthernet.PortSpeed.Speed10Gbps ||
               remoteSpeed == SuiConversionEthernet.PortSpeed.Speed1Gbps ||
                       remoteSpeed == (SuiConversionEthernet.PortSpeed.Speed10GbpsWan))
             {
                 // Same "<0.001" substitution as the LR CIR, checked against the remote speed.
                 if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Gbps && Convert.ToDouble(m_txtCIRRL.Text) < 0.0009)
                 {

                     m_cIRSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(
                         GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed),
                                                                   minValueCIR, maxValueCIR, m_profilePageModelLR.StringLoader.CIR, ValidateCIRRL);
                     m_txtCIRRL.SetTextInputManager(m_cIRSettingsRL);
                     
                         m_txtCIRRL.Text = "<0.001";
                 }
             }


             m_txtEIRRL.DisplayState = m_profilePageModelRL.EIR.GetDisplayState(SelectedStream);
             m_txtEIRRL.Text = m_profilePageModelRL.EIR.GetValueHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);

             m_txtOverShootRL.DisplayState = m_profilePageModelRL.Overshoot.GetDisplayState(SelectedStream);
             m_txtOverShootRL.Text = m_profilePageModelRL.Overshoot.GetValueHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);

             // In dual test the RL jitter and frame-loss boxes take their text from the LR model,
             // the counterpart of the swap in setSLALRConfigurationControls.
             ProfilePageModel pageModel = m_profilePageModelRL;
             if (m_isDTSEnabled)
                 pageModel = m_profilePageModelLR;

             // Display states of these RL boxes come from the LR model.
             m_txtMaxJitterrl.DisplayState = m_profilePageModelLR.MaxJitter.GetDisplayState(SelectedStream);
             m_txtMaxJitterrl.Text = pageModel.MaxJitter.GetValue(SelectedStream);

             m_txtframeLossrl.DisplayState = m_profilePageModelLR.FrameLossPercentage.GetDisplayState(SelectedStream);
             m_txtframeLossrl.Text = pageModel.FrameLossPercentage.GetValue(SelectedStream);

              // RL total rate, with the same "<0.001" rule for small nonzero totals on 1G and 10G
              // remote ports in Gbps.
              m_txtTotalTransmitRateRL.DisplayState = m_profilePageModelRL.TotalTransmitRate.DisplayState;
              m_txtTotalTransmitRateRL.Text = m_profilePageModelRL.TotalTransmitRate.GetValue(remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
              if (remoteSpeed == SuiConversionEthernet.PortSpeed.Speed10Gbps ||
                  remoteSpeed == SuiConversionEthernet.PortSpeed.Speed1Gbps ||
                 remoteSpeed == (SuiConversionEthernet.PortSpeed.Speed10GbpsWan))
              {
                  string overAllRateMbps = m_profilePageModelRL.TotalTransmitRate.GetValue(SuiConversionEthernet.PortSpeed.Speed100Mbps, SuiConversion.BandwidthRateUnit.Mbps);
                  if (m_scenarioUIElementsProvider.CurrentRateUnit == SuiConversion.BandwidthRateUnit.Gbps &&
                     (Convert.ToDouble(overAllRateMbps) / 1000) < 0.0009 && (Convert.ToDouble(overAllRateMbps) / 1000) > 0)
                  {
                      m_txtTotalTransmitRateRL.Text = "<0.001";
                  }
              }

             // Latency is shared, so it is redrawn here as well from the LR model.
             setLatencyControls();
         }

         /// <summary>
         /// Fills the single latency checkbox and box from the LR model's round-trip latency
         /// element.
         /// </summary>
         private void setLatencyControls()
         {

             m_chkMaxLatencyEnable.DisplayState = m_profilePageModelLR.RoundTripLatencyEnable.GetDisplayState(SelectedStream);
             m_chkMaxLatencyEnable.Checked = m_profilePageModelLR.RoundTripLatencyEnable.GetValue(SelectedStream);

             m_txtMaxLatency.DisplayState = m_profilePageModelLR.RoundTripLatency.GetDisplayState(SelectedStream);
             m_txtMaxLatency.Text = m_profilePageModelLR.RoundTripLatency.GetValue(SelectedStream);
         
             
         }
      

         /// <summary>
         /// Shows the service name and its display state for a stream. The stream's integer value
         /// indexes the ten status models, so it must be 0 to 9.
         /// </summary>
         private void setServiceName(ETrafficStreamIdentifier streamIdentifier)
         {

             m_txtServicename.DisplayState = m_etherSamServicesStatusPageModel[((int)streamIdentifier)].ServiceName.DisplayState;
             m_txtServicename.Text = m_etherSamServicesStatusPageModel[((int)streamIdentifier)].ServiceName.Value;
         }
        #endregion

         /// <summary>
         /// Button 1 uses the EtherSam string table and buttons 2 to 10 use the Stream table. The
         /// stream button handler compares the first button's text with the EtherSam table string.
         /// </summary>
         protected override void LoadStrings()
         {
             IGlobalizationServices globalizationManager = WorkContext.Services.GetService<IGlobalizationServices>();
             this.m_streamSelector.StreamButton1.Text = globalizationManager.GetString(LanguageEtherSam.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1");
             this.m_streamSelector.StreamButton2.Text = globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
             this.m_streamSelector.StreamButton3.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3");
             this.m_streamSelector.StreamButton4.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
             this.m_streamSelector.StreamButton5.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5");
             this.m_streamSelector.StreamButton6.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
             this.m_streamSelector.StreamButton7.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
             this.m_streamSelector.StreamButton8.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8");
             this.m_streamSelector.StreamButton9.Text =  globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
             this.m_streamSelector.StreamButton10.Text = globalizationManager.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");
             this.m_streamSelector.StreamLabel.Text = globalizationManager.GetString(LanguageEtherSam.ID, "EtherSam.TitleService2");
             
             // setVirtualKeyboard uses these label texts as titles for the jitter, frame-loss and
             // latency keyboards, so they are what those keyboards show.
             m_txtframeLosslr.LabelText = this.m_profilePageModelLR.StringLoader.FrameLossPercentage ;
             // Latency and jitter labels get a literal "ms" unit in parentheses.
             m_txtMaxLatency.LabelText = m_profilePageModelLR.StringLoader.MaxRTL + " (" + "ms" + ")";
             m_txtMaxJitterlr.LabelText = m_profilePageModelLR.StringLoader.MaxJitter + " (" + "ms" + ")";
             m_btnProfile.Text = globalizationManager.GetString(LanguageStream.ID, "Stream.Profile");
             m_txtServicename.LabelText = globalizationManager.GetString(LanguageEtherSam.ID, "EtherSam.ServiceName");
             m_btnCopyService.Text = globalizationManager.GetString(LanguageEtherSam.ID, "EtherSam.CopyService");
             m_cbtype.LabelText = globalizationManager.GetString(LanguageEtherSam.ID, "Stream.FrameSize");
             m_cbIpUdpLayer.LabelText = globalizationManager.GetString(LanguageDesign.ID, "Design.Common.Framing");
             m_cbFrameTransmission.LabelText = globalizationManager.GetString(LanguageEtherSam.ID, "EtherSam.ServiceLabel");
             

             m_lblbytes.Text = globalizationManager.GetString(LanguageEtherSam.ID, "Design.Common.Bytes");
             m_gpFraming.Text = globalizationManager.GetString(LanguageDesign.ID, "Design.Common.Framing");

             m_gpslaparameters.Text = globalizationManager.GetString(LanguageEtherSam.ID, "EtherSam.SLAParameters");


      
         }


        /// <summary>
        /// Fetches the page models and fixes dual-test mode. Order matters: the overview model
        /// decides which profile models to fetch, the scenario provider is taken before base
        /// initialization, and the layout step runs last once the mode is known.
        /// </summary>
        protected override void OnInitializeView()
         {

	         PageModelID id =
                 new PageModelID(typeof(EthernetPortPageModel), 1);

             // Port model instance 1.
             m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(id);



             PageModelID id1 =
              new PageModelID(typeof(EtherSamOverviewPageModel), 1);

             m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(id1);

             // Read once; a later change in dual-test status does not reach this page instance.
             m_isDTSEnabled = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;

             if (m_isDTSEnabled)
             {
                 // Profile model instance 1 is the LR direction and instance 2 the RL direction.
                 PageModelID id2 =
                 new PageModelID(typeof(ProfilePageModel), 1);
                 m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(id2);

                 PageModelID id3 =
                 new PageModelID(typeof(ProfilePageModel), 2);

                 m_profilePageModelRL = (ProfilePageModel)PageModelProvider.GetPageModel(id3);

             }
             else
             {
                 PageModelID id2 =
                 new PageModelID(typeof(ProfilePageModel), 1);
                 m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(id2);

             }


             // Status models use instance ids 0 to 9, matching the zero-based stream indexes used
             // elsewhere.
             m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
             for (int i = 0; i < 10; i++)
             {
                 PageModelID id1_1 =
                     new PageModelID(typeof(EtherSamServicesStatusPageModel), i);

                 m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(id1_1);
               
             }

             // Three rate units in this order: Percent, Mbps, Gbps.
             m_rateUnitAvailable = new SuiConversion.BandwidthRateUnit[3];
          
             m_rateUnitAvailable[0] = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
             m_rateUnitAvailable[1] = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps;
             m_rateUnitAvailable[2] = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps;

             // The validator reports through the page's exception handler.
             m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);



             // The scenario provider comes from the EtherSam scenario model provider registered
             // with the page's model provider.
             m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IEtherSamScenarioModelProvider>().ScenarioUIElementsProvider;
             base.OnInitializeView();


             // The frame-type setting is fetched after base initialization;
             // loadFrameSizeConfigPageControls reads it.
             m_frameTypeValue = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("EtherSam_FrameType");

             // Layout is adjusted last, once m_isDTSEnabled is known.
             showRemoteToLocalControls();

         }

         /// <summary>
         /// Fills the frame-size type combo, then applies display states and the byte count.
         /// </summary>
         private void updateFrameSizeConfigPageControls()
         {
             loadFrameSizeConfigPageControls();
             setFrameSizeConfigPageControls();
         }

         /// <summary>
         /// Fills the frame-size types, applies the saved index, then overrides it from the model:
         /// random false gives 0, true gives 1. The selection shown therefore follows the model
         /// rather than the setting.
         /// </summary>
         private void loadFrameSizeConfigPageControls()
         {
             m_cbtype.FillFromList(m_profilePageModelLR.GetAvailableFrameSizeType());
             m_cbtype.SelectedIndex = m_frameTypeValue.Value;
             
             if (m_profilePageModelLR.RandomFrameSizeStatus.GetValue(SelectedStream) == false)
             {
                 m_cbtype.SelectedIndex = 0;
             }
             else
             {
                 m_cbtype.SelectedIndex = 1;
             }
         }

         /// <summary>
         /// Applies the frame-size type state; the byte box is shown only for fixed-size frames.
         /// </summary>
         private void setFrameSizeConfigPageControls()
         {  

             m_cbtype.DisplayState = m_profilePageModelLR.RandomFrameSizeStatus.GetDisplayState(SelectedStream);
             m_cbtype.SafeSelectedItem = m_profilePageModelLR.RandomFrameSizeStatus.GetValue(SelectedStream);
                              

             // Fixed size shows the model's frame size; random size marks both the byte box and
             // its label unsupported.
             if (m_profilePageModelLR.RandomFrameSizeStatus.GetValue(SelectedStream) == false)
             {
                 m_txtBytes.DisplayState = m_profilePageModelLR.FrameSize.GetDisplayState(SelectedStream);
                 m_txtBytes.Text = m_profilePageModelLR.FrameSize.GetValue(SelectedStream);
                 m_lblbytes.DisplayState = DisplayState.Editable;
             }
             else
             {
                 m_txtBytes.DisplayState = DisplayState.Unsupported;
                 m_lblbytes.DisplayState = DisplayState.Unsupported;
             }

         }

         /// <summary>
         /// Rebuilds the frame transmission list as Max then Min for the selected stream and
         /// refills the framing list.
         /// </summary>
         private void loadEtherSamProfileConfigControls()
         {
             m_cbFrameTransmission.Items.Clear();
             m_cbFrameTransmission.Items.Add(m_profilePageModelLR.FrameTransmission.GetMax(SelectedStream));
             m_cbFrameTransmission.Items.Add(m_profilePageModelLR.FrameTransmission.GetMin(SelectedStream));
             loadAvailableFrameTypeItems(SelectedStream);
         }

         /// <summary>
         /// Rebuilds the framing combo for a stream; GetFrameTypeListItems runs before
         /// FramingType.GetItems is read.
         /// </summary>
         private void loadAvailableFrameTypeItems( ETrafficStreamIdentifier selectedStream)
         {
             m_cbIpUdpLayer.Items.Clear();
             m_profilePageModelLR.GetFrameTypeListItems(selectedStream);
             m_cbIpUdpLayer.FillFromList(m_profilePageModelLR.FramingType.GetItems(selectedStream));
         }
         

         #region Validation Handlers

         /// <summary>
         /// Each validation handler forwards the entered value to the shared validator with the
         /// matching model element; rate fields also pass the speed and unit used for display so
         /// the input is read in the same terms.
         /// </summary>
         private void ValidateCIR(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             
                 m_virtualKbValidator.ValidateInputValue(SelectedStream,m_profilePageModelLR.CIR, ref textInputValidationArgs, speed,m_scenarioUIElementsProvider.CurrentRateUnit);

             
         }

         /// <summary>
         /// RL CIR is validated against the RL model at the remote speed.
         /// </summary>
         private void ValidateCIRRL(object sender, TextInputValidationArgs textInputValidationArgs)
         {

             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelRL.CIR, ref textInputValidationArgs, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
         }

         /// <summary>
         /// LR EIR validated at the cached local speed and current unit.
         /// </summary>
         private void ValidateEIR(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelLR.EIR, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
         

         }

         /// <summary>
         /// LR overshoot validated at the cached local speed and current unit.
         /// </summary>
         private void ValidateOvershoot(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream ,m_profilePageModelLR.Overshoot, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
            
         }
         /// <summary>
         /// In dual test the LR jitter box validates against the RL model, the same model its range
         /// and shown value come from.
         /// </summary>
         private void ValidateMaxJitter(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             ProfilePageModel pageModel = m_profilePageModelLR;
             
             if (m_isDTSEnabled)
                 pageModel = m_profilePageModelRL;
             m_virtualKbValidator.ValidateInputValue(SelectedStream, pageModel.MaxJitter, ref textInputValidationArgs);
        
         }

         /// <summary>
         /// Frame loss follows the same model choice as jitter: RL in dual test, LR otherwise.
         /// </summary>
         private void ValidateFrameLossPercentage(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             ProfilePageModel pageModel = m_profilePageModelLR;
             
             if (m_isDTSEnabled)
                 pageModel = m_profilePageModelRL;
             m_virtualKbValidator.ValidateInputValue(SelectedStream, pageModel.FrameLossPercentage, ref textInputValidationArgs);
         
         }

         /// <summary>
         /// Latency always validates against the LR model, matching its single shared box.
         /// </summary>
         private void ValidateMaxLatency(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelLR.RoundTripLatency, ref textInputValidationArgs); 
         }

         /// <summary>
         /// RL EIR validated at the remote speed.
         /// </summary>
         private void ValidateEIRRL(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelRL.EIR, ref textInputValidationArgs, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);


         }

         /// <summary>
         /// RL overshoot validated at the remote speed.
         /// </summary>
         private void ValidateOvershootRL(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelRL.Overshoot, ref textInputValidationArgs, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);

         }
         /// <summary>
         /// The RL jitter box validates against the LR model, matching the range
         /// setVirtualKeyboardRL gives it.
         /// </summary>
         private void ValidateMaxJitterRL(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelLR.MaxJitter, ref textInputValidationArgs);

         }

         /// <summary>
         /// The RL frame-loss box validates against the LR model, matching its range in
         /// setVirtualKeyboardRL.
         /// </summary>
         private void ValidateFrameLossPercentageRL(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_virtualKbValidator.ValidateInputValue(SelectedStream, m_profilePageModelLR.FrameLossPercentage, ref textInputValidationArgs);

         }
        
         /// <summary>
         /// Any entered text is accepted and stored directly in the selected stream's status model;
         /// no range check applies.
         /// </summary>
         private void ValidateServiceName(object sender, TextInputValidationArgs textInputValidationArgs)
         {
             m_etherSamServicesStatusPageModel[((int)m_profilePageModelLR.Stream.SelectedIndex)].ServiceName.Value = textInputValidationArgs.EnteredValue;
             textInputValidationArgs.IsValid = true;
         }
         /// <summary>
         /// Frame size is validated against the LR model's FrameSize element.
         /// </summary>
         private void ValidateFrameSize(object sender, TextInputValidationArgs textInputValidationArgs)
         {
                m_virtualKbValidator.ValidateInputValue(this.SelectedStream, m_profilePageModelLR.FrameSize, ref textInputValidationArgs);
         }
       
         #endregion


         /// <summary>
         /// Chooses the CIR mask. It starts from the 4-decimal mask; "characterFloat" swaps in the
         /// literal character mask; in Gbps the port speed then decides. Traces: ("float", Gbps,
         /// Speed10Gbps) gives FloatMask3Decimal; ("float", Mbps, any) keeps FloatMask4Decimal;
         /// ("characterFloat", Mbps, any) keeps the character mask.
         /// </summary>
         private string GetFloatMaskString(IEquatable<string> maskType, SuiConversion.BandwidthRateUnit rateUnit, SuiConversionEthernet.PortSpeed portSpeed)
         {
             string maskString = MaskStrings.FloatMask4Decimal;

             if (maskType.Equals("characterFloat"))
             {
                 maskString = "[C]D0[#################](.)D0[####]";
             }

             // Only Gbps changes the choice further; Gbps at a speed not listed keeps the mask
             // chosen above.
             switch (rateUnit)
             {
                 case SuiConversion.BandwidthRateUnit.Gbps:
                     
                     if (portSpeed == SuiConversionEthernet.PortSpeed.Speed1Gbps)
                     {
                         maskString = maskType.Equals("float") ? MaskStrings.FloatMask4Decimal : "[C]D0[#################](.)D0[####]";
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10GbpsWan)
                     {
                         maskString = maskType.Equals("float") ? MaskStrings.FloatMask3Decimal : "[C]D0[#################](.)D0[###]";
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10Gbps)
                     {
                         maskString = maskType.Equals("float") ? MaskStrings.FloatMask3Decimal : "[C]D0[#################](.)D0[###]";
                     }
                     break;
             }
             return maskString;
         }
        /// <summary>
        /// Builds new input managers for every LR field from the model's current ranges at the
        /// cached speed and unit. Rate fields share the unit/speed mask, CIR keeps the character
        /// mask while its box shows "&lt;", and jitter and frame loss take their ranges from the RL
        /// model in dual test. In dual test it finishes by building the RL keyboards.
        /// </summary>
        private void setVirtualKeyboard()
        {
            VirtualKeyboardFactory virtKeyboardFactory = new VirtualKeyboardFactory();
            IGlobalizationServices globalizationManager = WorkContext.Services.GetService<IGlobalizationServices>();
                      
            // One resolution mask shared by EIR and overshoot, and by CIR unless its box shows a
            // "<" value.
            string maskString = GenerateTextResolutionMask(m_scenarioUIElementsProvider.CurrentRateUnit, speed);           
            //CIR
            
            float minValueCIR = Convert.ToSingle(m_profilePageModelLR.CIR.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            float maxValueCIR = Convert.ToSingle(m_profilePageModelLR.CIR.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));

            string maskStringCIR = m_txtCirlr.Text.Contains("<") ? GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, speed) :
                maskString;

            // The manager is built with the range just read and calls ValidateCIR on input.
            m_cIRSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(maskStringCIR, minValueCIR, maxValueCIR,  m_profilePageModelLR.StringLoader.CIR, ValidateCIR);
            
            
            m_txtCirlr.SetTextInputManager(m_cIRSettingsLR);
        
            
            //EIR
            minValueCIR = Convert.ToSingle(m_profilePageModelLR.EIR.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            maxValueCIR = Convert.ToSingle(m_profilePageModelLR.EIR.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));

            // EIR reuses the same min/max variables, now holding EIR's range.
            m_eIRSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(maskString, minValueCIR, maxValueCIR, 
                                                                          m_profilePageModelLR.StringLoader.EIR, ValidateEIR);
            m_txtEIRLR.SetTextInputManager(m_eIRSettingsLR);

          
            //Overshoot
             minValueCIR = Convert.ToSingle(m_profilePageModelLR.Overshoot.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
             maxValueCIR = Convert.ToSingle(m_profilePageModelLR.Overshoot.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));

             // Overshoot range replaces the previous values in the same variables before its
             // manager is built.
             m_overshootSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(maskString, minValueCIR, maxValueCIR, m_profilePageModelLR.StringLoader.Overshoot, ValidateOvershoot);
             m_txtOverShootLR.SetTextInputManager(m_overshootSettingsLR);
          
             //Jitter

             ProfilePageModel pageModel = m_profilePageModelLR;

             if (m_isDTSEnabled)
                pageModel = m_profilePageModelRL;

             // Jitter range comes from the RL model in dual test, matching ValidateMaxJitter and
             // the value shown.
             minValueCIR = Convert.ToSingle(pageModel.MaxJitter.GetMin(SelectedStream));
             maxValueCIR = Convert.ToSingle(pageModel.MaxJitter.GetMax(SelectedStream));
             m_maxJitterSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal, minValueCIR, maxValueCIR, m_txtMaxJitterlr.LabelText, ValidateMaxJitter);
             m_txtMaxJitterlr.SetTextInputManager(m_maxJitterSettingsLR);




             //FLR 
             minValueCIR = Convert.ToSingle(pageModel.FrameLossPercentage.GetMin(SelectedStream));
             maxValueCIR = Convert.ToSingle(pageModel.FrameLossPercentage.GetMax(SelectedStream));
             // Frame loss uses a fixed 4-decimal mask, independent of rate unit and speed.
             m_frameLossPercentageSettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask4Decimal, minValueCIR, maxValueCIR, m_txtframeLosslr.LabelText, ValidateFrameLossPercentage);
             m_txtframeLosslr.SetTextInputManager(m_frameLossPercentageSettingsLR);

             //latency

             minValueCIR = Convert.ToSingle(m_profilePageModelLR.RoundTripLatency.GetMin(SelectedStream));
             maxValueCIR = Convert.ToSingle(m_profilePageModelLR.RoundTripLatency.GetMax(SelectedStream));
             // Latency range always comes from the LR model, with a fixed 3-decimal mask.
             m_roundTripLatencySettingsLR = virtKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal, minValueCIR, maxValueCIR, m_txtMaxLatency.LabelText, ValidateMaxLatency);
             m_txtMaxLatency.SetTextInputManager(m_roundTripLatencySettingsLR);
         


             
             //Framesize setting
             m_frameSizeSettings = virtKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask,Convert.ToInt32(m_profilePageModelLR.FrameSize.GetMin(SelectedStream)),
                              Convert.ToInt32(m_profilePageModelLR.FrameSize.GetMax(SelectedStream)), m_profilePageModelLR.StringLoader.FrameSize, ValidateFrameSize);
             // Frame size gets an integer manager with FourDigitsMask, ranged by the LR FrameSize
             // minimum and maximum converted to int.
             m_txtBytes.SetTextInputManager(m_frameSizeSettings);

             // RL keyboards are built only when the RL model exists.
             if (m_isDTSEnabled)
                 setVirtualKeyboardRL();
         }

         /// <summary>
         /// Builds new RL input managers. remoteSpeed is refreshed first so masks and ranges use
         /// the provider's current remote speed; jitter and frame loss take ranges from the LR
         /// model and reuse the LR label texts as titles.
         /// </summary>
         private void setVirtualKeyboardRL()
         {
             VirtualKeyboardFactory virtKeyboardFactory = new VirtualKeyboardFactory();

             updateRemotePortSpeed();
             // Resolution mask for the remote speed, shared by the RL rate fields.
             string maskString = GenerateTextResolutionMask(m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed);

             //CIR
             float minValueCIR = Convert.ToSingle(m_profilePageModelRL.CIR.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
             float maxValueCIR = Convert.ToSingle(m_profilePageModelRL.CIR.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

             // RL CIR keeps the character mask while its box shows a "<" value.
             string maskStringCIR = m_txtCIRRL.Text.Contains("<") ? GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed) :
                 maskString;
             m_cIRSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(maskStringCIR, minValueCIR, maxValueCIR,
                                                                         m_profilePageModelLR.StringLoader.CIR, ValidateCIRRL);

             m_txtCIRRL.SetTextInputManager(m_cIRSettingsRL);

             //EIR
             minValueCIR = Convert.ToSingle(m_profilePageModelRL.EIR.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
             maxValueCIR = Convert.ToSingle(m_profilePageModelRL.EIR.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

             m_eIRSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(maskString, minValueCIR, maxValueCIR,
                                                                           m_profilePageModelLR.StringLoader.EIR, ValidateEIRRL);
             m_txtEIRRL.SetTextInputManager(m_eIRSettingsRL);


             //Overshoot
             minValueCIR = Convert.ToSingle(m_profilePageModelRL.Overshoot.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
             maxValueCIR = Convert.ToSingle(m_profilePageModelRL.Overshoot.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

             m_overshootSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(maskString, minValueCIR, maxValueCIR, m_profilePageModelLR.StringLoader.Overshoot, ValidateOvershootRL);
             m_txtOverShootRL.SetTextInputManager(m_overshootSettingsRL);

             //Jitter
             minValueCIR = Convert.ToSingle(m_profilePageModelLR.MaxJitter.GetMin(SelectedStream));
             maxValueCIR = Convert.ToSingle(m_profilePageModelLR.MaxJitter.GetMax(SelectedStream));
             // Jitter keyboard titled with the LR jitter label and ranged from the LR model.
             m_maxJitterSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal, minValueCIR, maxValueCIR, m_txtMaxJitterlr.LabelText, ValidateMaxJitterRL);
             m_txtMaxJitterrl.SetTextInputManager(m_maxJitterSettingsRL);




             //FLR 
             minValueCIR = Convert.ToSingle(m_profilePageModelLR.FrameLossPercentage.GetMin(SelectedStream));
             maxValueCIR = Convert.ToSingle(m_profilePageModelLR.FrameLossPercentage.GetMax(SelectedStream));
             // Frame-loss keyboard titled with the LR frame-loss label and ranged from the LR
             // model.
             m_frameLossPercentageSettingsRL = virtKeyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask4Decimal, minValueCIR, maxValueCIR, m_txtframeLosslr.LabelText, ValidateFrameLossPercentageRL);
             m_txtframeLossrl.SetTextInputManager(m_frameLossPercentageSettingsRL);
         }

        /// <summary>
        /// Sets up the service name keyboard, which does not depend on speed, unit or stream
        /// ranges.
        /// </summary>
        private void setVirtualKeyboardForIndependentFields()
        {
            VirtualKeyboardFactory virtKeyboardFactory = new VirtualKeyboardFactory();
            IGlobalizationServices globalizationManager = WorkContext.Services.GetService<IGlobalizationServices>();           
            // Entered names go to ValidateServiceName, which stores them in the selected stream's
            // status model.
            m_txtServicename.SetTextInputManager(virtKeyboardFactory.CreateStringTextInputManager(16, globalizationManager.GetString(LanguageEtherSam.ID,"EtherSam.Service"), ValidateServiceName));
        
        }

        /// <summary>
        /// Service name keyboard first, then the rate and SLA keyboards; RegisterForEvents runs
        /// this once after the controls are filled.
        /// </summary>
        private void setVirtualKeyboardOfAllFields()
        {
            setVirtualKeyboardForIndependentFields();
            setVirtualKeyboard();
        }

        /// <summary>
        /// Changes the existing LR managers in place instead of building new ones, so
        /// setVirtualKeyboard must already have created them. Ranges are written as strings via
        /// float.ToString; the jitter and frame-loss model choice matches setVirtualKeyboard.
        /// </summary>
        private void updateVirtualKeyboard()
        {

            string maskString = GenerateTextResolutionMask(m_scenarioUIElementsProvider.CurrentRateUnit, speed);
            //CIR

            float minValueCIR = Convert.ToSingle(m_profilePageModelLR.CIR.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            float maxValueCIR = Convert.ToSingle(m_profilePageModelLR.CIR.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));

            string maskStringCIR = m_txtCirlr.Text.Contains("<") ? GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, speed) :
                maskString;

            // CIR gets its mask as well as its range, following the same "<" rule as when it was
            // built.
            m_cIRSettingsLR.Settings.MaskString = maskStringCIR;
            m_cIRSettingsLR.Settings.MinValue = minValueCIR.ToString();
            m_cIRSettingsLR.Settings.MaxValue = maxValueCIR.ToString();

            //EIR
            minValueCIR = Convert.ToSingle(m_profilePageModelLR.EIR.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            maxValueCIR = Convert.ToSingle(m_profilePageModelLR.EIR.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));

            m_eIRSettingsLR.Settings.MaskString = maskString;
            m_eIRSettingsLR.Settings.MinValue = minValueCIR.ToString();
            m_eIRSettingsLR.Settings.MaxValue = maxValueCIR.ToString();


            //Overshoot
            minValueCIR = Convert.ToSingle(m_profilePageModelLR.Overshoot.GetMinHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));
            maxValueCIR = Convert.ToSingle(m_profilePageModelLR.Overshoot.GetMaxHiRes(SelectedStream, speed, m_scenarioUIElementsProvider.CurrentRateUnit));

            m_overshootSettingsLR.Settings.MaskString = maskString;
            m_overshootSettingsLR.Settings.MinValue = minValueCIR.ToString();
            m_overshootSettingsLR.Settings.MaxValue = maxValueCIR.ToString();


            //Jitter
            ProfilePageModel pageModel = m_profilePageModelLR;

            if (m_isDTSEnabled)
                pageModel = m_profilePageModelRL;



            // Jitter range from the RL model in dual test, as in setVirtualKeyboard.
            minValueCIR = Convert.ToSingle(pageModel.MaxJitter.GetMin(SelectedStream));
            maxValueCIR = Convert.ToSingle(pageModel.MaxJitter.GetMax(SelectedStream));
            m_maxJitterSettingsLR.Settings.MinValue = minValueCIR.ToString();
            m_maxJitterSettingsLR.Settings.MaxValue = maxValueCIR.ToString();




            //FLR 
            minValueCIR = Convert.ToSingle(pageModel.FrameLossPercentage.GetMin(SelectedStream));
            maxValueCIR = Convert.ToSingle(pageModel.FrameLossPercentage.GetMax(SelectedStream));
            m_frameLossPercentageSettingsLR.Settings.MinValue = minValueCIR.ToString();
            m_frameLossPercentageSettingsLR.Settings.MaxValue = maxValueCIR.ToString();

            //Latency
            minValueCIR = Convert.ToSingle(m_profilePageModelLR.RoundTripLatency.GetMin(SelectedStream));
            maxValueCIR = Convert.ToSingle(m_profilePageModelLR.RoundTripLatency.GetMax(SelectedStream));
          
            m_roundTripLatencySettingsLR.Settings.MinValue = minValueCIR.ToString();
            m_roundTripLatencySettingsLR.Settings.MaxValue = maxValueCIR.ToString();
            

          
            //Framesize setting
            m_frameSizeSettings.Settings.MinValue = Convert.ToInt32(m_profilePageModelLR.FrameSize.GetMin(SelectedStream)).ToString();
            // Frame size limits converted to int and then to string for the integer manager.
            m_frameSizeSettings.Settings.MaxValue = Convert.ToInt32(m_profilePageModelLR.FrameSize.GetMax(SelectedStream)).ToString();

            // RL managers exist only in dual test, so they are updated only then.
            if (m_isDTSEnabled)
                updateVirtualKeyboardRL();

        }

        /// <summary>
        /// In-place update of the RL managers built by setVirtualKeyboardRL, after refreshing
        /// remoteSpeed.
        /// </summary>
        private void updateVirtualKeyboardRL()
        {
            updateRemotePortSpeed();
            string maskString = GenerateTextResolutionMask(m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed);
            //CIR
            float minValueCIR = Convert.ToSingle(m_profilePageModelRL.CIR.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
            float maxValueCIR = Convert.ToSingle(m_profilePageModelRL.CIR.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

            // RL CIR keeps the character mask while its box shows a "<" value.
            string maskStringCIR = m_txtCIRRL.Text.Contains("<") ? GetFloatMaskString("characterFloat", m_scenarioUIElementsProvider.CurrentRateUnit, remoteSpeed) : maskString;

            m_cIRSettingsRL.Settings.MaskString = maskStringCIR;
            m_cIRSettingsRL.Settings.MinValue = minValueCIR.ToString();
            m_cIRSettingsRL.Settings.MaxValue = maxValueCIR.ToString();


            //EIR
            minValueCIR = Convert.ToSingle(m_profilePageModelRL.EIR.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
            maxValueCIR = Convert.ToSingle(m_profilePageModelRL.EIR.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

            m_eIRSettingsRL.Settings.MaskString = maskString;
            m_eIRSettingsRL.Settings.MinValue = minValueCIR.ToString();
            m_eIRSettingsRL.Settings.MaxValue = maxValueCIR.ToString();


            //Overshoot
            minValueCIR = Convert.ToSingle(m_profilePageModelRL.Overshoot.GetMinHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
            maxValueCIR = Convert.ToSingle(m_profilePageModelRL.Overshoot.GetMaxHiRes(SelectedStream, remoteSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));

            m_overshootSettingsRL.Settings.MaskString = maskString;
            m_overshootSettingsRL.Settings.MinValue = minValueCIR.ToString();
            m_overshootSettingsRL.Settings.MaxValue = maxValueCIR.ToString();


            //Jitter
            minValueCIR = Convert.ToSingle(m_profilePageModelLR.MaxJitter.GetMin(SelectedStream));
            maxValueCIR = Convert.ToSingle(m_profilePageModelLR.MaxJitter.GetMax(SelectedStream));
            m_maxJitterSettingsRL.Settings.MaskString = maskString;
            m_maxJitterSettingsRL.Settings.MinValue = minValueCIR.ToString();
            m_maxJitterSettingsRL.Settings.MaxValue = maxValueCIR.ToString();




            //FLR 
            minValueCIR = Convert.ToSingle(m_profilePageModelLR.FrameLossPercentage.GetMin(SelectedStream));
            maxValueCIR = Convert.ToSingle(m_profilePageModelLR.FrameLossPercentage.GetMax(SelectedStream));
            m_frameLossPercentageSettingsRL.Settings.MaskString = maskString;
            m_frameLossPercentageSettingsRL.Settings.MinValue = minValueCIR.ToString();
            m_frameLossPercentageSettingsRL.Settings.MaxValue = maxValueCIR.ToString();
        }


         /// <summary>
         /// Picks the resolution mask for a rate unit and port speed. Percent gives 2 decimals.
         /// Mbps gives 3 at 10 Mbps, 2 at 100 Mbps, 1 at 1 Gbps and a literal mask at 10G LAN or
         /// WAN. Gbps gives 4 at 1 Gbps and 3 at 10G. Any other pair keeps the 3-decimal default;
         /// trace: Mbps at Speed1Gbps gives FloatMask1Decimal, Gbps at Speed10Mbps keeps
         /// FloatMask3Decimal.
         /// </summary>
         private string GenerateTextResolutionMask(SuiConversion.BandwidthRateUnit rateUnit, SuiConversionEthernet.PortSpeed portSpeed)
         {
             // Default used for any unit or speed not matched below.
             string maskString = MaskStrings.FloatMask3Decimal;

             switch (rateUnit)
             {
                 case SuiConversion.BandwidthRateUnit.Percent:
                     maskString = MaskStrings.FloatMask2Decimal;
                     break;

                 case SuiConversion.BandwidthRateUnit.Mbps:

                     if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10Mbps)
                     {
                         maskString = MaskStrings.FloatMask3Decimal;
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed100Mbps)
                     {
                         maskString = MaskStrings.FloatMask2Decimal;
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed1Gbps)
                     {
                         maskString = MaskStrings.FloatMask1Decimal;
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10GbpsWan)
                     {
                         // Both 10G variants in Mbps use the same literal mask string.
                         maskString = "[#####]";
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10Gbps)
                     {
                         maskString = "[#####]";
                     }
                     break;
                 case SuiConversion.BandwidthRateUnit.Gbps:

                     // In Gbps a 1G port gets one decimal place more than a 10G port.
                     if (portSpeed == SuiConversionEthernet.PortSpeed.Speed1Gbps)
                     {
                         maskString = MaskStrings.FloatMask4Decimal;
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10GbpsWan)
                     {
                         maskString = MaskStrings.FloatMask3Decimal;
                     }
                     else if (portSpeed == SuiConversionEthernet.PortSpeed.Speed10Gbps)
                     {
                         maskString = MaskStrings.FloatMask3Decimal;
                     }
                     break;
             }
             return maskString;
         }



      
    }

}
