/*
 * Shows and edits the service profile of the currently selected traffic stream. A profile type is
 * chosen with three radio buttons, codecs with two drop-down lists, and call, channel and CIR
 * values with text boxes. OnInitializeView fetches the ProfilePageModel, the validator and the
 * scenario provider; every later method dereferences the model, so it must run first.
 * RegisterForEvents fills the codec lists, caches the port speed, builds the numeric keyboards and
 * subscribes to ModelChanged, which re-reads the profile type, the values and the keyboard limits.
 * User actions write back to the model for SelectedStream and fire its change events.
 */
using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    /// Ethersam
    /// </summary>
    public partial class ProfilePopup : ProtocolPage
    {
        #region Members
        /// <summary>
        /// Assigned in OnInitializeView; until then SelectedStream and every handler would
        /// dereference null.
        /// </summary>
        private ProfilePageModel m_profilePageModel;
        /// <summary>
        /// Shared by both keyboard validation callbacks, which pass the model field being edited to
        /// it.
        /// </summary>
        private VirtualKBValidator m_virtualKBValidator;
        /// <summary>
        /// Cached port speed, starting at the enum's default value; updatePortSpeed compares
        /// against it, and SetVirtualKeyboard reads it to choose the digit masks.
        /// </summary>
        private PortSpeed speed;
        /// <summary>
        /// Can be null; the speed subscription and speed caching are then skipped, and the
        /// keyboards keep the short masks.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        #endregion

        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public ProfilePopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// constructor adding the page to the given container
        /// </summary>
        public ProfilePopup(System.ComponentModel.IContainer container)
        {
            // Adding to the container first ties this page's disposal to the container's.
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// get the stream id
        /// </summary>
        public ETrafficStreamIdentifier SelectedStream
        {
            get
            {
                // Read anew on each call, so every model lookup follows the stream currently
                // selected in the model.
                return m_profilePageModel.Stream.SelectedValue;
            }
        }

        /// <summary>
        /// method incharge of registering controls for automation
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
             // Registers the codec lists, text boxes and labels by their ControlIDString before
             // the base class registers its own controls.
             base.RegisterControl(m_cbVideoCodec);
        base.RegisterControl(m_cbVoiceCodec);
        base.RegisterControl(m_txCIR);
        base.RegisterControl(m_txCIR1);
        base.RegisterControl(m_txNumberofCalls);
        base.RegisterControl(m_txNumberofChannels);
        base.RegisterControl(m_lblCir);
        base.RegisterControl(m_lblCir1);
        base.RegisterControl(m_lblmbps);
        base.RegisterControl(m_lblmbps1);
        base.RegisterControl(m_lblNumberofCalls);
        base.RegisterControl(m_lblNumberofChannels);
        base.RegisterControl(m_lblVideoCodec);
        base.RegisterControl(m_lblVoiceCodec);
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// method in charge of registering for needed events
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Codec lists are filled before any model refresh, so the SelectedIndex values set
            // later in setProfilePageControls have items to point at.
            loadProfilePageControls();
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged += new EventHandler(m_scenarioUIElementsProvider_SpeedElementChanged);
                // The keyboards below are built for the port's speed as the page opens.
                updatePortSpeed();
            }
            // Keyboards are built before the ModelChanged subscription, so the text boxes have
            // input managers even if the model never raises the event.
            SetVirtualKeyboard();
            m_profilePageModel.ModelChanged += new EventHandler(m_profilePageModel_ModelChanged);
        }

        /// <summary>
        /// Method incharge of loading translatable strings
        /// </summary>
        protected override void LoadStrings()
        {
            IGlobalizationServices strLoader = base.WorkContext.Services.GetService<IGlobalizationServices>();

            // The two Mbit/s labels share one key, and the two CIR labels below also share one
            // key.
            m_lblmbps.Text    = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.Mbit/s");
            m_lblmbps1.Text   = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.Mbit/s");
            m_lblVoiceCodec.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.VoiceCode");
            m_lblNumberofCalls.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.NumberOfCalls");
            m_lblCir.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.VideoCIR");
            m_lblVideoCodec.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.VideoCodec");
            m_lblNumberofChannels.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.NumberOfChannels");
            m_lblCir1.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.VideoCIR");
            m_rdbVoice.Text    = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.Voice");
            m_rdbVideo.Text    = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.Video");
            m_rdbData.Text     = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.Data");
            m_gpServiceProfile.Text = strLoader.GetString(LanguageEtherSam.ID, "EtherSam.ServiceProfileSetupPage");
        }

        /// <summary>
        /// to load the service profile controls
        /// </summary>
        private void loadProfilePageControls()
        {
            // In each pair the model's list call comes before GetItems, the same order
            // UpdateServiceProfileTypeEvent uses.
            m_profilePageModel.GetProfileVoiceCodecListItems();
            m_cbVoiceCodec.FillFromList(m_profilePageModel.VoiceCodec.GetItems(SelectedStream));

            m_profilePageModel.GetProfileVideoCodecListItems();
            m_cbVideoCodec.FillFromList(m_profilePageModel.VideoCodec.GetItems(SelectedStream));
        }

        /// <summary>
        /// method in charge of unregistering for events
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            m_profilePageModel.ModelChanged -= new EventHandler(m_profilePageModel_ModelChanged);
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged -= new EventHandler(m_scenarioUIElementsProvider_SpeedElementChanged);
            }
        }

        private void m_profilePageModel_ModelChanged(object sender, EventArgs e)
        {
            // Profile type first, since it may refill the codec lists; then values and selections
            // are applied to those lists and the keyboards are rebuilt.
            UpdateServiceProfileTypeEvent();
            updateProfilePageControls();
        }

        private void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
        {
            // The keyboards are rebuilt only when the cached speed actually differs, not on every
            // event.
            if (updatePortSpeed())
            {
                SetVirtualKeyboard();
            }
        }

        /// <summary>
        /// this methode does the initialization code like getting the models
        /// and the validator used by the page.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            // The page model is looked up by its type together with the number 1.
            PageModelID id = new PageModelID(typeof(ProfilePageModel), 1);
            this.m_profilePageModel = (ProfilePageModel)this.PageModelProvider.GetPageModel(id);
            this.m_virtualKBValidator = new VirtualKBValidator(base.ClientExceptionHandler);
            // The provider must implement both interfaces, or these casts throw
            // InvalidCastException.
            m_scenarioUIElementsProvider = ((IEtherSamScenarioModelProvider)(IEtherSamScenarioModelPublisher)this.PageModelProvider).ScenarioUIElementsProvider;
            // Sets the radio buttons' visibility and check state from the model before any event
            // subscription exists.
            UpdateServiceProfileTypeEvent();
        }

        /// <summary>
        /// to update the service profile controls
        /// </summary>
        private void updateProfilePageControls()
        {
            // Values first, then keyboards, since the keyboard min and max are read from the same
            // model for the same stream.
            setProfilePageControls();
            SetVirtualKeyboard();
        }

        /// <summary>
        /// to perform updates after a profile page model was detected
        /// </summary>
        private void setProfilePageControls()
        {
            // Each control gets its display state before its value, in the order voice codec,
            // calls, voice CIR, video codec, channels, video CIR.
            m_cbVoiceCodec.DisplayState = m_profilePageModel.VoiceCodec.GetDisplayState(SelectedStream);
            m_cbVoiceCodec.SelectedIndex = m_profilePageModel.VoiceCodec.GetSelectedIndex(SelectedStream);


            m_txNumberofCalls.DisplayState = m_profilePageModel.NumberOfCalls.GetDisplayState(SelectedStream);
            m_txNumberofCalls.Text = m_profilePageModel.NumberOfCalls.GetValue(SelectedStream);

            m_txCIR.DisplayState = m_profilePageModel.VoiceCIR.GetDisplayState(SelectedStream);
            m_txCIR.Text = m_profilePageModel.VoiceCIR.GetValue(SelectedStream);

            m_cbVideoCodec.DisplayState = m_profilePageModel.VideoCodec.GetDisplayState(SelectedStream);
            m_cbVideoCodec.SelectedIndex = m_profilePageModel.VideoCodec.GetSelectedIndex(SelectedStream);

            m_txNumberofChannels.DisplayState = m_profilePageModel.NumberOfChannels.GetDisplayState(SelectedStream);
            m_txNumberofChannels.Text = m_profilePageModel.NumberOfChannels.GetValue(SelectedStream);

            m_txCIR1.DisplayState = m_profilePageModel.VideoCIR.GetDisplayState(SelectedStream);
            m_txCIR1.Text = m_profilePageModel.VideoCIR.GetValue(SelectedStream);
        }

        private void ValidateNumberOfCalls(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Checks keyboard input against the NumberOfCalls model field for the selected stream;
            // the args are passed by ref so the validator can change them.
            m_virtualKBValidator.ValidateInputValue(SelectedStream, m_profilePageModel.NumberOfCalls, ref textInputValidationArgs);
        }

        private void ValidateNumberOfChannels(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKBValidator.ValidateInputValue(SelectedStream, m_profilePageModel.NumberOfChannels, ref textInputValidationArgs);
        }

        /// <summary>
        /// Rebuilds both integer input managers from the current port speed and the model's min and
        /// max for the selected stream. It runs on registration, after every model change and after
        /// a port speed change, so the limits follow the stream, the profile and the speed.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            // Defaults for the slower speeds; both branches below set the masks again anyway.
            string numberOfCalls = "[####]";
            string numberOfChannels = "[##]";

            // Example: at Speed10Gbps the calls mask has six places and the channels mask four; at
            // any other speed, including the default before a speed is cached, four and two.
            if ((speed == PortSpeed.Speed10GbpsWan) || (speed == PortSpeed.Speed10Gbps) || (speed == PortSpeed.Speed1Gbps))
            {
                numberOfCalls = "[######]";
                numberOfChannels = "[####]";
            }
            else
            {
                numberOfCalls = "[####]";
                numberOfChannels = "[##]";
            }

            VirtualKeyboardFactory textInputFactory = new VirtualKeyboardFactory();

            // Convert.ToInt32 turns the model's min and max into integer bounds; it throws if a
            // value cannot be converted or does not fit in an int.
            m_txNumberofCalls.TextInputManager = textInputFactory.CreateIntegerTextInputManager(numberOfCalls,
                Convert.ToInt32(m_profilePageModel.NumberOfCalls.GetMin(SelectedStream)),
                Convert.ToInt32(m_profilePageModel.NumberOfCalls.GetMax(SelectedStream)),
                m_profilePageModel.StringLoader.NumberOfCalls, new TextInputValidationMethod(ValidateNumberOfCalls));

            m_txNumberofChannels.TextInputManager = textInputFactory.CreateIntegerTextInputManager(numberOfChannels,
                 Convert.ToInt32(m_profilePageModel.NumberOfChannels.GetMin(SelectedStream)),
                 Convert.ToInt32(m_profilePageModel.NumberOfChannels.GetMax(SelectedStream)),
                 m_profilePageModel.StringLoader.NumberOfChannels, new TextInputValidationMethod(ValidateNumberOfChannels));


        }
        #endregion


        private void m_rdbVoice_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button raises CheckedChanged both when it becomes checked and when it is
            // cleared, so only the checked side writes the profile type.
            if (((Ralsanex.Kernos.Windows.Controls.XRadioButton)sender).Checked)
            {
                // Stores the type for the selected stream, then fires the voice change event so
                // listeners react to it.
                m_profilePageModel.SetProfileType(SelectedStream, ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream);
                m_profilePageModel.Fire_VoiceElementChange();
            }
        }

        private void m_rdbData_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rdbData.Checked)
            {
                // Data uses its own event, Fire_DataProfileSelected, not an element-change event
                // like voice and video.
                m_profilePageModel.SetProfileType(SelectedStream, ETrafficStreamProfileControllerProfileType.ProfileTypeDataStream);
                m_profilePageModel.Fire_DataProfileSelected();
            }
        }

        private void m_rdbVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rdbVideo.Checked)
            {
                m_profilePageModel.SetProfileType(SelectedStream, ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream);
                m_profilePageModel.Fire_VideoElementChange();
            }
        }

        private void UpdateServiceProfileTypeEvent()
        {
            // Guards against model events that still arrive after the page has been disposed.
            if (!this.IsDisposed)
            {
                DisplayState state = m_profilePageModel.GetProfileTypeDisplayState(SelectedStream);
                SetProfileControlsState(state);

                // Only Editable and ReadOnly read the profile type; Unapplicable still shows the
                // buttons through SetProfileControlsState but leaves their check state as it was.
                if (state == DisplayState.Editable || state == DisplayState.ReadOnly)
                {
                    ETrafficStreamProfileControllerProfileType ServiceProfileType = m_profilePageModel.GetProfileType(SelectedStream);

                    switch (ServiceProfileType)
                    {
                        case ETrafficStreamProfileControllerProfileType.ProfileTypeVoiceStream:
                            m_profilePageModel.GetProfileVoiceCodecListItems();
                            m_cbVoiceCodec.FillFromList(m_profilePageModel.VoiceCodec.GetItems(SelectedStream));
                            // The handler wired to this button writes the same type back to the
                            // model whenever the control reports the change.
                            m_rdbVoice.Checked = true;
                            break;
                        case ETrafficStreamProfileControllerProfileType.ProfileTypeVideoStream:
                            m_profilePageModel.GetProfileVideoCodecListItems();
                            m_cbVideoCodec.FillFromList(m_profilePageModel.VideoCodec.GetItems(SelectedStream));
                            m_rdbVideo.Checked = true;
                            break;
                        case ETrafficStreamProfileControllerProfileType.ProfileTypeDataStream:
                            // Data has no codec list, so only the radio button is set.
                            m_rdbData.Checked = true;
                            break;
                        // An unrecognised profile type leaves the lists and the radio buttons
                        // unchanged.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// method in charge of updating the port speed.
        /// </summary>
        /// <returns>true when port speed with this reference is changed, otherwise false.</returns>
        private bool updatePortSpeed()
        {
            // Returns true only when the speed really changed. The cached speed feeds the digit
            // masks in SetVirtualKeyboard, which the speed handler then rebuilds.
            if (speed != (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed))
            {
                speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
                return true;
            }

            return false;
        }

        /// <summary>
        /// SetProfileControlsState() is incharge of controlling the state of the profile controls
        /// </summary>
        private void SetProfileControlsState(DisplayState state)
        {
            // Example: ReadOnly gives visible but disabled buttons; Unapplicable also shows them
            // disabled; any other state hides them.
            bool bActive   = (state == DisplayState.Editable || state == DisplayState.ReadOnly || state == DisplayState.Unapplicable);
            bool bEditable = (state == DisplayState.Editable);

            m_rdbVoice.Visible = bActive;
            m_rdbVoice.Enabled = bEditable;
            m_rdbVideo.Visible = bActive;
            m_rdbVideo.Enabled = bEditable;
            m_rdbData.Visible = bActive;
            m_rdbData.Enabled = bEditable;
        }

        private void m_cbVoiceCodec_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // In WinForms, SelectionChangeCommitted is raised for user choices, so the
            // SelectedIndex assignments in setProfilePageControls do not loop back through this
            // handler.
            m_profilePageModel.VoiceCodec.SetSelectedIndex(SelectedStream, m_cbVoiceCodec.SelectedIndex);
            m_profilePageModel.Fire_VoiceElementChange();
        }

        private void m_cbVideoCodec_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the chosen video codec index for the selected stream before firing the video
            // change event.
            m_profilePageModel.VideoCodec.SetSelectedIndex(SelectedStream, m_cbVideoCodec.SelectedIndex);
            m_profilePageModel.Fire_VideoElementChange();
        }
    }
}
