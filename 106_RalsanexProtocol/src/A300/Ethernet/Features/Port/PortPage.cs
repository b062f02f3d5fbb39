/*
 * Binds an Ethernet port settings page to four presentation models (port, RJ45 electrical, optical
 * and WIS) and to a few stored settings. OnInitializeView fetches and requests the models, loads
 * the WIS padding and J0/J1 trace settings, wires the trace text boxes to virtual keyboards and
 * fills the controls from the models. RegisterForEvents then keeps the controls in step through
 * ModelChanged and StateChanged handlers. Each combo's SelectionChangeCommitted handler writes the
 * user's choice back into its model and routes exceptions to ClientExceptionHandler. J0 and J1
 * traces reach the WIS model as Base64 of ASCII bytes, padded to 15 characters with the filler
 * chosen in the padding combo. The last entered strings are cached in fields and saved to settings
 * as Base64 of UTF-8 when events are unregistered.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Port
{
    #region Class PortPage
    [ToolboxItem(false)]
    public partial class PortPage : ProtocolPage
    {
        #region Fields

        /// <summary>
        /// Characters stripped from both ends of trace text before its padding length is measured,
        /// so a NUL or space filler already present is not counted toward the 15 characters.
        /// </summary>
        private readonly char[] TrimChars = { '\0', ' ' };
        /// <summary>
        /// Turned into the filler char with Convert.ToChar when the padding combo selects Null. The
        /// code is above 127, and Encoding.ASCII turns any char above 127 into '?', so the encoding
        /// steps below pass text through GetActualFromDisplayString first.
        /// </summary>
        private const int DisplayNullChar = 9216;
        /// <summary>
        /// Code of the ASCII space, used as the filler whenever the padding combo holds any index
        /// other than Null.
        /// </summary>
        private const int ActualSpaceChar = 32;

        /// <summary>
        /// Fetched as instance 1 of its type in GetPageModels. The port, electrical and optical
        /// models are requested in RequestPageModels and released in Dispose.
        /// </summary>
        private EthernetPortPageModel m_portPageModel = null;
        private ElectricalRJ45PageModel m_electricalPageModel = null;
        private OpticalPageModel m_opticalPageModel = null;
        /// <summary>
        /// May be null. RegisterForEvents, UnregisterForEvents and UpdateWisControls each check for
        /// that before using it.
        /// </summary>
        private WisPageModel m_wisPageModel = null;
        /// <summary>
        /// Saved padding choice, stored as the int of SuiConversion.Padding. It doubles as the
        /// padding combo's first selected index.
        /// </summary>
        private SuiSetting<int> m_paddingValue = null;
        /// <summary>
        /// Stored J0 trace, kept as Base64 of the UTF-8 bytes of the cached actual string. It is
        /// decoded in OnInitializeView and rewritten in UnregisterForEvents.
        /// </summary>
        private SuiSetting<string> m_j0String = null;
        private SuiSetting<string> m_j1String = null;
        /// <summary>
        /// Last J0 trace in actual form, taken from the stored setting or a keyboard entry. It
        /// stays null until one exists, and that null decides which branch the padding handler
        /// takes.
        /// </summary>
        private string m_actualT50StringForJ0 = null;
        private string m_actualT50StringForJ1 = null;
        /// <summary>
        /// Supplies the J0 and J1 preset lists shared by the virtual keyboards and the validators.
        /// It must be set before SetVirtualKeyboard runs.
        /// </summary>
        private IPresetSettings m_presetSettings = null;
        private IGlobalizationServices m_globalization = null;
        /// <summary>
        /// Asked whether port 1 is electrical. The answer decides whether the cable controls are
        /// refreshed or forced read-only.
        /// </summary>
        private IProtocolInstrumentBasedScenarioModelProvider m_modelProvider;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PortPage class.
        /// </summary>
        public PortPage()
        {
            // Only builds the controls; the page models are not touched until OnInitializeView.
            InitializeComponent();
        }
                
        #endregion Constructor

        #region Protocol Page overrides

        /// <summary>
        /// Registers all controls for infoview
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            // Registers the port, physical, link and WIS input controls with the automation layer
            // before the base class finishes its own registration.
            base.RegisterControl(m_cbPortId);

            base.RegisterControl(m_cbClockMode);
            base.RegisterControl(m_cbTransceiverMode);
            base.RegisterControl(m_cbCableMode);
            base.RegisterControl(m_cbCableModeType);
            base.RegisterControl(m_cbAutoNegotiation);
            base.RegisterControl(m_cbSpeed);
            base.RegisterControl(m_cbDuplex);
            base.RegisterControl(m_cbFlowControl);
            base.RegisterControl(m_txtfrequency);            
            base.RegisterControl(m_cbPathSignalLabel);
            base.RegisterControl(m_txtJ0Trace);
            base.RegisterControl(m_txtJ1Trace);


            base.RegisterControlsForAutomation();
        }       

        /// <summary>
        /// Performs initialisation logic that cannot be performed in constructor because it is sensitive to Presentation Model availability.
        /// </summary>
        /// <remarks>Derived class can override this method to perform its initialization logic</remarks>
        protected override void OnInitializeView()
        {                                        
            // Models are fetched before they are requested, and both must happen before the
            // settings and control updates below use them.
            GetPageModels();
            RequestPageModels();
            // The casts expect the setting manager to return a SuiSetting of the matching value
            // type; any other type throws InvalidCastException here.
            m_paddingValue = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Wis_Padding");
            m_j0String = (SuiSetting<string>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("J0_String");
            m_j1String = (SuiSetting<string>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("J1_String");

            // When the module capabilities report the 10Gb WAN rate as enabled, the WIS group is
            // hidden. Otherwise it stays visible and UpdateWisControls manages its state.
            if (Is10GWanSupported())
            {
                m_gbWis.Visible = false;
            }

            // Preset settings must be in place before SetVirtualKeyboard, which hands their J0 and
            // J1 lists to the keyboards.
            m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            base.OnInitializeView();
            SetVirtualKeyboard();
            // Fills the port, cable and frequency controls now, so the page shows current values
            // before any ModelChanged event arrives.
            UpdateTextControls();
            // Rebuilds the cached J0 actual string from its stored Base64 UTF-8 form, reversing
            // what UnregisterForEvents writes. An empty or null setting leaves the cache null, and
            // a value that is not valid Base64 makes FromBase64String throw FormatException.
            if (!string.IsNullOrEmpty(m_j0String.Value))
            {
                byte[] base64EncodedBytes = Convert.FromBase64String(m_j0String.Value);
                m_actualT50StringForJ0 = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
            }
            // Same restore for J1.
            if (!string.IsNullOrEmpty(m_j1String.Value))
            {
                byte[] base64EncodedBytes = Convert.FromBase64String(m_j1String.Value);
                m_actualT50StringForJ1 = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
            }
        }
        
        #endregion Protocol Page overrides

        #region Generic overrides

        /// <summary>
        /// Subscribes to model events. The optical and electrical StateChanged handlers also attach
        /// and detach their ModelChanged handlers as those models go Ready or Disconnecting.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Forces an immediate repaint of the page before any handlers are attached.
            Invalidate();
            Update();
            // Page models
            m_opticalPageModel.StateChanged += m_opticalPageModel_StateChanged;
            m_electricalPageModel.StateChanged += m_electricalRJ45PageModel_StateChanged;
        
            m_portPageModel.ModelChanged += m_portPageModel_ModelChanged;
            m_electricalPageModel.ModelChanged += m_electricalPageModel_ModelChanged;
            
            m_opticalPageModel.ModelChanged += m_opticalPageModel_ModelChanged;

            // The WIS handler is attached only when that model exists.
            if (m_wisPageModel != null)
            {
                m_wisPageModel.ModelChanged += m_wisPageModel_ModelChanged;
            }            
        }

        /// <summary>
        /// Before detaching handlers, saves the cached J0 and J1 actual strings to settings so that
        /// OnInitializeView can restore them the next time the page is shown.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_actualT50StringForJ0 != null)
            {
                // UTF-8 here matches the decoding in OnInitializeView; the WIS model, by contrast,
                // is given ASCII bytes.
                byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes(m_actualT50StringForJ0);
                m_j0String.Value = Convert.ToBase64String(bytesToEncode);
            }
            if (m_actualT50StringForJ1 != null)
            {
                byte[] bytesToEncode = System.Text.Encoding.UTF8.GetBytes(m_actualT50StringForJ1);
                m_j1String.Value = Convert.ToBase64String(bytesToEncode);
            }

            // Page models
            m_opticalPageModel.StateChanged -= m_opticalPageModel_StateChanged;
            m_electricalPageModel.StateChanged -= m_electricalRJ45PageModel_StateChanged;

            m_portPageModel.ModelChanged -= m_portPageModel_ModelChanged;
            m_electricalPageModel.ModelChanged -= m_electricalPageModel_ModelChanged;           
            m_opticalPageModel.ModelChanged -= m_opticalPageModel_ModelChanged;

            if (m_wisPageModel != null)
            {
                m_wisPageModel.ModelChanged -= m_wisPageModel_ModelChanged;
            }
        }

        /// <summary>
        /// Pushes the chosen path signal label index to the WIS model. Any error from the model
        /// goes to ClientExceptionHandler instead of leaving the event.
        /// </summary>
        private void m_cbPathSignalLabel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_wisPageModel.PathSignalLabel.SelectedIndex = m_cbPathSignalLabel.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbPortId_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Shows a localized wait indicator on the owning form while the port change is
                // applied. The using block ends the indication whether the assignment succeeds or
                // throws.
                using (Ralsanex.Protocol.Application.UIActivityIndicator.DefaultUIActivityIndicator.ScopeIndication(WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguagePort.ID, "Port.PortIdWaitMessage"), FindForm()))
                {
                    m_portPageModel.PortId.SelectedIndex = m_cbPortId.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Clock mode goes to the model by index, which relies on the combo holding ClockMode.Items
        /// in the same order.
        /// </summary>
        private void m_cbClockMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.ClockMode.SelectedIndex = m_cbClockMode.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbTransceiverMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Same wait-indicator pattern as the port change, with the interface message; this
                // combo maps to Port1Type.
                using (Ralsanex.Protocol.Application.UIActivityIndicator.DefaultUIActivityIndicator.ScopeIndication(WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguagePort.ID, "Port.InterfaceWaitMessage"), FindForm()))
                {
                    m_portPageModel.Port1Type.SelectedIndex = m_cbTransceiverMode.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Cable combos hold the model's Min and Max strings, so the selected item itself becomes
        /// the model value, not an index.
        /// </summary>
        private void m_cbCableMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_electricalPageModel.CableModeDetectionType.Value = (string)m_cbCableMode.SelectedItem;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// The index maps to FlowControl.Items as loaded in LoadEthernetPortControls.
        /// </summary>
        private void m_cbFlowControl_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.FlowControl.SelectedIndex = m_cbFlowControl.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Auto-negotiation items are the model's Max and Min strings, so the selected string is
        /// written as the value.
        /// </summary>
        private void m_cbAutoNegotiation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.AutoNegotiationStatus.Value = (string)m_cbAutoNegotiation.SelectedItem;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// The index maps to Duplex.Items as loaded in LoadEthernetPortControls.
        /// </summary>
        private void m_cbDuplex_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.Duplex.SelectedIndex = m_cbDuplex.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// The index maps to Speed.Items as loaded in LoadEthernetPortControls.
        /// </summary>
        private void m_cbSpeed_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.Speed.SelectedIndex = m_cbSpeed.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Writes the chosen cable mode type string, the same way as the detection combo.
        /// </summary>
        private void m_cbCableModeType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_electricalPageModel.CableModeType.Value = (string)m_cbCableModeType.SelectedItem;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Reapplies the selected padding to both traces, sends them to the WIS model and saves the
        /// choice. With no cached actual string, Null padding trims, pads and redisplays the text
        /// box value, while Space padding reloads the text from the model's Base64 trace. With a
        /// cached string, that string is padded instead.
        /// </summary>
        private void m_cbPadding_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The Null index selects the DisplayNullChar filler; any other index selects the
                // space.
                char paddingChar = m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null ? Convert.ToChar(PortPage.DisplayNullChar) : Convert.ToChar(PortPage.ActualSpaceChar);

                if (m_actualT50StringForJ0 == null)
                {
                    if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null)
                    {
                        // Pads the trace out to 15: a trimmed text of 4 chars such as "ABCD" gets
                        // 11 filler chars. A trimmed text longer than 15 gives a negative count,
                        // new string throws ArgumentOutOfRangeException, and the catch passes it
                        // to ClientExceptionHandler.
                        int paddingLength = 15 - m_txtJ0Trace.Text.Trim(TrimChars).Length;
                        var T50StringForJ0 = T50CharacterConverter.GetActualFromDisplayStringForTx(m_txtJ0Trace.Text.Trim(TrimChars)) + new string(paddingChar, paddingLength);
                        m_txtJ0Trace.Text = T50CharacterConverter.GetDisplayStringFromActualForTx(T50StringForJ0);
                    }
                    if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Space)
                    {
                        // Space padding in this branch restores the model's own trace. It decodes
                        // Base64 to bytes and reads them as ASCII, then converts the result to its
                        // transmit display form.
                        byte[] dec = Convert.FromBase64String(m_wisPageModel.J0Trace.Value);
                        string decodedString = T50CharacterConverter.GetDisplayStringFromActualForTx(System.Text.Encoding.ASCII.GetString(dec));
                        m_txtJ0Trace.Text = decodedString;
                    }
                }
                else
                {
                    // The length is measured on the trimmed cached string, so filler already in it
                    // is not counted. The cache is then replaced by its display form, which is
                    // padded and shown.
                    int paddingLength = 15 - m_actualT50StringForJ0.Trim(TrimChars).Length;
                    m_actualT50StringForJ0 = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ0);
                    var T50StringForJ0 = m_actualT50StringForJ0 + new string(paddingChar, paddingLength);
                    m_txtJ0Trace.Text = T50CharacterConverter.GetDisplayStringFromActual(T50StringForJ0);                    
                }
                // The text box holds display form, so it is converted back to actual form before
                // ASCII encoding. The bytes are then Base64-encoded into the model's J0 trace.
                byte[] stringToEncodeForJ0 = System.Text.Encoding.ASCII.GetBytes(T50CharacterConverter.GetActualFromDisplayString(m_txtJ0Trace.Text));
                m_wisPageModel.J0Trace.Value = Convert.ToBase64String(stringToEncodeForJ0);


                // J1 gets the same treatment as J0 above.
                if (m_actualT50StringForJ1 == null)
                {
                    if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null)
                    {
                        int paddingLength = 15 - m_txtJ1Trace.Text.Trim(TrimChars).Length;
                        var T50StringForJ1 = T50CharacterConverter.GetActualFromDisplayStringForTx(m_txtJ1Trace.Text.Trim(TrimChars)) + new string(paddingChar, paddingLength);
                        m_txtJ1Trace.Text = T50CharacterConverter.GetDisplayStringFromActualForTx(T50StringForJ1);
                    }
                    if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Space)
                    {
                        byte[] dec = Convert.FromBase64String(m_wisPageModel.J1Trace.Value);
                        string decodedString = T50CharacterConverter.GetDisplayStringFromActualForTx(System.Text.Encoding.ASCII.GetString(dec));
                        m_txtJ1Trace.Text = decodedString;
                    }
                }
                else
                {
                    int paddingLength = 15 - m_actualT50StringForJ1.Trim(TrimChars).Length;
                    m_actualT50StringForJ1 = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ1);
                    var T50StringForJ1 = m_actualT50StringForJ1 + new string(paddingChar, paddingLength);
                    m_txtJ1Trace.Text = T50CharacterConverter.GetDisplayStringFromActual(T50StringForJ1);
                }                
                
                byte[] stringToEncodeForJ1 = System.Text.Encoding.ASCII.GetBytes(T50CharacterConverter.GetActualFromDisplayString(m_txtJ1Trace.Text));
                m_wisPageModel.J1Trace.Value = Convert.ToBase64String(stringToEncodeForJ1);

                // Saves the padding choice; any index other than Null is stored as Space.
                if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null)
                {                    
                    m_paddingValue.Value = (int)SuiConversion.Padding.Null;
                }
                else
                {
                    m_paddingValue.Value = (int)SuiConversion.Padding.Space;
                }                            
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_wisPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Refreshes the WIS controls whenever the WIS model reports a change.
            UpdateWisControls();
        }

        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Reloads items and selections for the port and link controls on every port model
            // change.
            UpdateEthernetPortControls();
        }

        private void m_electricalPageModel_ModelChanged(object sender, EventArgs e)
        {
            // When port 1 is not electrical, the cable controls are forced read-only and keep
            // their current contents. Only an electrical interface refreshes them from the model.
            if (m_modelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) != EInterfaceType.TestInterfaceTypeElectrical)
            {
                m_cbCableMode.DisplayState = DisplayState.ReadOnly;
                m_cbCableModeType.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                UpdateElectricalControls();
            }
           
        }
               
        private void m_opticalPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Only the frequency box depends on the optical model.
            UpdateOpticalControls();
        }

        private void m_opticalPageModel_StateChanged(object sender, PageModelStateChangedEventArgs e)
        {
            // On Ready the optical model is requested again and its ModelChanged handler attached.
            // On Disconnecting the handler is detached before Release, so the page stops hearing
            // from a released model. Other states are ignored.
            switch (e.NewState)
            {
                case PageModelState.Ready:
                    {
                        m_opticalPageModel.Request();
                        m_opticalPageModel.ModelChanged += m_opticalPageModel_ModelChanged;
                        break;
                    }               
                case PageModelState.Disconnecting:
                    {
                        m_opticalPageModel.ModelChanged -= m_opticalPageModel_ModelChanged;
                        m_opticalPageModel.Release();
                        break;
                    }
            }
        }

        private void m_electricalRJ45PageModel_StateChanged(object sender, PageModelStateChangedEventArgs e)
        {
            // Same Ready and Disconnecting handling as the optical model, for the electrical
            // model.
            switch (e.NewState)
            {
                case PageModelState.Ready:
                    {
                        m_electricalPageModel.Request();
                        m_electricalPageModel.ModelChanged += m_electricalPageModel_ModelChanged;
                        break;
                    }             
                case PageModelState.Disconnecting:
                    {
                        m_electricalPageModel.ModelChanged -= m_electricalPageModel_ModelChanged;
                        m_electricalPageModel.Release();
                        break;
                    }
            }
        }

        #endregion Generic overrides

        #region Responders
                
        private void UpdateEthernetPortControls()
        {
            // Loading comes before setting, because SetEthernetPortControls selects indexes in the
            // lists that LoadEthernetPortControls has just filled. SuspendLayout and ResumeLayout
            // batch the layout work into one pass.
            SuspendLayout();
            LoadEthernetPortControls();
            SetEthernetPortControls();
            ResumeLayout();
        }

        private void UpdateElectricalControls()
        {
            // Same order for the cable controls: the Min and Max items first, the selections
            // second.
            SuspendLayout();
            LoadElectricalControls();
            SetElectricalControls();
            ResumeLayout();
        }
        
        private void UpdateOpticalControls()
        {
            // Optical data only drives the frequency box, so there are no items to load.
            SuspendLayout();
            SetOpticalControls();
            ResumeLayout();
        }

        #endregion Responders

        #region Loading & Setting Controls - Page

        private void LoadEthernetPortControls()
        {
            // FillFromList takes the item lists the models expose, so combo indexes line up with
            // model indexes.
            m_cbPortId.FillFromList(m_portPageModel.PortId.Items);
            m_cbClockMode.FillFromList(m_portPageModel.ClockMode.Items);
            m_cbTransceiverMode.FillFromList(m_portPageModel.Port1Type.Items);
            m_cbSpeed.FillFromList(m_portPageModel.Speed.Items);
            m_cbDuplex.FillFromList(m_portPageModel.Duplex.Items);
            m_cbFlowControl.FillFromList(m_portPageModel.FlowControl.Items);                                      
            // The designer's fixed items are cleared and replaced by the model's Max then Min
            // strings, so index 0 is Max.
            m_cbAutoNegotiation.Items.Clear();
            m_cbAutoNegotiation.Items.Add(m_portPageModel.AutoNegotiationStatus.Max);
            m_cbAutoNegotiation.Items.Add(m_portPageModel.AutoNegotiationStatus.Min);

        }

        private void LoadElectricalControls()
        {
            // Each cable combo is rebuilt on every update with exactly two items: Min at index 0
            // and Max at index 1.
            m_cbCableMode.Items.Clear();
            m_cbCableMode.Items.Add(m_electricalPageModel.CableModeDetectionType.Min);
            m_cbCableMode.Items.Add(m_electricalPageModel.CableModeDetectionType.Max);

            m_cbCableModeType.Items.Clear();
            m_cbCableModeType.Items.Add(m_electricalPageModel.CableModeType.Min);
            m_cbCableModeType.Items.Add(m_electricalPageModel.CableModeType.Max);
        }
        
        private void SetEthernetPortControls()
        {
            // On each control the display state is set before the selection.
            m_cbPortId.DisplayState = m_portPageModel.PortId.DisplayState;                        
            m_cbPortId.SelectedIndex = m_portPageModel.PortId.SelectedIndex;

            m_cbClockMode.DisplayState = m_portPageModel.ClockMode.DisplayState;
            m_cbClockMode.SelectedIndex = m_portPageModel.ClockMode.SelectedIndex;
            
            m_cbTransceiverMode.DisplayState = m_portPageModel.Port1Type.DisplayState;
            m_cbTransceiverMode.SelectedIndex = m_portPageModel.Port1Type.SelectedIndex;

            m_cbAutoNegotiation.DisplayState = m_portPageModel.AutoNegotiationStatus.DisplayState;
            // SafeSelectedItem selects by value rather than by index, which matches the string
            // items loaded from Max and Min.
            m_cbAutoNegotiation.SafeSelectedItem = m_portPageModel.AutoNegotiationStatus.Value;
            
            m_cbSpeed.DisplayState = m_portPageModel.Speed.DisplayState;
            m_cbSpeed.SelectedIndex = m_portPageModel.Speed.SelectedIndex;

            m_cbDuplex.DisplayState = m_portPageModel.Duplex.DisplayState;
            m_cbDuplex.SelectedIndex = m_portPageModel.Duplex.SelectedIndex;
            
            m_cbFlowControl.DisplayState = m_portPageModel.FlowControl.DisplayState;
            m_cbFlowControl.SelectedIndex = m_portPageModel.FlowControl.SelectedIndex;
            
            // The status boxes change only while negotiation is Completed or Negotiating; in any
            // other state they keep whatever they last showed.
            EAutoNegotiationState negotiationState = m_portPageModel.NegotiationStatus.Value;
            switch (negotiationState)
            {
                case EAutoNegotiationState.AutoNegotiationStateCompleted:
                    // Completed: shows the negotiated speed and duplex as display strings looked
                    // up from the status values.
                    m_txtSpeed.DisplayState = m_portPageModel.AutoSpeedStatus.DisplayState;
                    m_txtSpeed.Text = m_portPageModel.StringLoader.GetSpeedItem(
                        m_portPageModel.AutoSpeedStatus.Value.ToString());

                    m_txtDuplex.DisplayState = m_portPageModel.AutoDuplexStatus.DisplayState;
                    m_txtDuplex.Text = m_portPageModel.StringLoader.GetDuplexItem(
                        m_portPageModel.AutoDuplexStatus.Value.ToString());
                    break;
                case EAutoNegotiationState.AutoNegotiationStateNegotiating:
                    {
                        // Negotiating: both boxes show the negotiation state text instead of a
                        // speed or duplex.
                        m_txtSpeed.DisplayState = m_portPageModel.AutoSpeedStatus.DisplayState;
                        m_txtSpeed.Text = m_portPageModel.StringLoader.GetNegotiationStateItem(
                            m_portPageModel.NegotiationStatus.Value.ToString());

                        m_txtDuplex.DisplayState = m_portPageModel.AutoDuplexStatus.DisplayState;
                        m_txtDuplex.Text = m_portPageModel.StringLoader.GetNegotiationStateItem(
                            m_portPageModel.NegotiationStatus.Value.ToString());
                        break;
                    }
            }
        }
        
        private void SetElectricalControls()
        {
            // A selection is applied only when a control is Editable or ReadOnly; any other state
            // leaves it as it was.
            m_cbCableMode.DisplayState = m_electricalPageModel.CableModeDetectionType.DisplayState;
            if ((m_cbCableMode.DisplayState == DisplayState.Editable) ||
                (m_cbCableMode.DisplayState == DisplayState.ReadOnly))
            {
                m_cbCableMode.SafeSelectedItem = m_electricalPageModel.CableModeDetectionType.Value;
            }

            // The type combo starts from the detection combo's state, so it is refreshed only when
            // detection itself is Editable or ReadOnly.
            m_cbCableModeType.DisplayState = m_cbCableMode.DisplayState;
            if ((m_cbCableModeType.DisplayState == DisplayState.Editable) ||
                (m_cbCableModeType.DisplayState == DisplayState.ReadOnly))
            {
                // When CableModeDetectionTypeTyped is false, the combo shows the configured
                // CableModeType; when true, it shows CableModeTypeAuto with that setting's own
                // display state.
                if (!m_electricalPageModel.CableModeDetectionTypeTyped.Value)
                {
                    m_cbCableModeType.DisplayState = m_electricalPageModel.CableModeType.DisplayState;
                    if ((m_cbCableModeType.DisplayState == DisplayState.Editable) ||
                        (m_cbCableModeType.DisplayState == DisplayState.ReadOnly))
                    {
                        m_cbCableModeType.SafeSelectedItem = m_electricalPageModel.CableModeType.Value;
                    }
                }
                else
                {
                    m_cbCableModeType.DisplayState = m_electricalPageModel.CableModeTypeAuto.DisplayState;
                    if ((m_cbCableModeType.DisplayState == DisplayState.Editable) ||
                        (m_cbCableModeType.DisplayState == DisplayState.ReadOnly))
                    {
                        m_cbCableModeType.SafeSelectedItem = m_electricalPageModel.CableModeTypeAuto.Value;
                    }
                }
            }

            // Frequency text is written only in the ReadOnly state, as the model value divided by
            // 1,000,000; for example, 125000000 shows as 125.
            m_txtfrequency.DisplayState = m_electricalPageModel.Frequency.DisplayState;
            if (m_txtfrequency.DisplayState == DisplayState.ReadOnly)
            {
                m_txtfrequency.Text = (m_electricalPageModel.Frequency.Value / 1000000).ToString();
            }
        }
        
        private void SetOpticalControls()
        {
            // Shares the frequency box with SetElectricalControls, and whichever update runs last
            // sets its state and text. UpdateTextControls runs the optical update after the
            // electrical one.
            m_txtfrequency.DisplayState = m_opticalPageModel.Frequency.DisplayState;
            if (m_txtfrequency.DisplayState == DisplayState.ReadOnly)
            {
                m_txtfrequency.Text = (m_opticalPageModel.Frequency.Value / 1000000).ToString();
            }
        }

        protected override void LoadStrings()
        {
            // Group titles come from localized resources, and the control labels from the models'
            // own Label properties.
            m_gbPhysicalInterface.Text = m_globalization.GetString(LanguagePort.ID, "Port.PhysicalInterface");
            m_gbLink.Text = m_globalization.GetString(LanguagePort.ID, "Port.Link");
            m_gbWis.Text = m_globalization.GetString(LanguageWis.ID, "Wis.Title");

            m_cbPortId.LabelText = m_portPageModel.PortId.Label;
            m_cbClockMode.LabelText = m_portPageModel.ClockMode.Label;
            m_cbTransceiverMode.LabelText = m_portPageModel.Port1Type.Label;
            m_cbAutoNegotiation.LabelText = m_portPageModel.AutoNegotiationStatus.Label;
            m_cbSpeed.LabelText = m_portPageModel.Speed.Label;
            m_cbDuplex.LabelText = m_portPageModel.Duplex.Label;
            m_cbFlowControl.LabelText = m_portPageModel.FlowControl.Label;
            m_cbCableModeType.LabelText = m_electricalPageModel.CableModeType.Label;
            m_cbCableMode.LabelText = m_electricalPageModel.CableModeDetectionType.Label;
            // The frequency label comes from the electrical model even though the optical model
            // may fill the box.
            m_txtfrequency.LabelText = m_electricalPageModel.Frequency.Label;
            m_cbPadding.LabelText = m_globalization.GetString(LanguageWis.ID, "Wis.Padding");
            m_cbPathSignalLabel.LabelText = m_globalization.GetString(LanguageWis.ID, "Wis.PathSignalLabelC2");
            m_txtJ0Trace.LabelText = m_globalization.GetString(LanguageWis.ID, "Wis.J0Trace");
            m_txtJ1Trace.LabelText = m_globalization.GetString(LanguageWis.ID, "Wis.J1Trace");
        }

        private void UpdateWisControls()
        {
            // Nothing to do without a WIS model.
            if (m_wisPageModel == null)
            {
                return;
            }

            // When WIS is unavailable, the whole group is marked Unsupported and its contents are
            // left untouched.
            if (m_wisPageModel.WisAvailable)
            {
                LoadWisControls();
                SetWisControls();
            }
            else
            {
                m_gbWis.DisplayState = DisplayState.Unsupported;
            }
        }
       
        private void LoadWisControls()
        {
            m_cbPathSignalLabel.FillFromList(m_wisPageModel.PathSignalLabel.Items);
        }
      
        private void SetWisControls()
        {
            // Makes the group and the padding combo editable again, overriding the Unsupported
            // state set in the designer or by an earlier update.
            m_gbWis.DisplayState = DisplayState.Editable;
            m_cbPadding.DisplayState = DisplayState.Editable;

            // The padding combo is filled only once. Its first selection comes from the saved
            // padding setting, which serves as an index into these two items.
            if (m_cbPadding.Items.Count == 0)
            {
                m_cbPadding.Items.Add(m_wisPageModel.StringLoader.GetPaddingItem(Convert.ToString(SuiConversion.Padding.Null)));
                m_cbPadding.Items.Add(m_wisPageModel.StringLoader.GetPaddingItem(Convert.ToString(SuiConversion.Padding.Space)));
                m_cbPadding.SelectedIndex = m_paddingValue.Value;
            }
            // Picks the filler the same way as the padding handler does.
            char paddingChar = m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null ? Convert.ToChar(PortPage.DisplayNullChar) : Convert.ToChar(PortPage.ActualSpaceChar);                                    
            
            m_cbPathSignalLabel.DisplayState = m_wisPageModel.PathSignalLabel.DisplayState;
            m_cbPathSignalLabel.SelectedIndex = m_wisPageModel.PathSignalLabel.SelectedIndex;
           
            m_txtJ0Trace.DisplayState = m_wisPageModel.J0Trace.DisplayState;
            // Trim() without arguments strips white space only, not the TrimChars set. The result
            // is padded with the current filler up to 15 characters.
            string T50StringForJ0 = ConvertTraceValueToText(m_wisPageModel.J0Trace.Value).Trim();
            int paddingLength = 15 - T50StringForJ0.Length;
            m_txtJ0Trace.Text = T50StringForJ0 + new string(paddingChar, paddingLength);
            
            m_txtJ1Trace.DisplayState = m_wisPageModel.J1Trace.DisplayState;
            string T50StringForJ1 = ConvertTraceValueToText(m_wisPageModel.J1Trace.Value).Trim();
            int paddingLength1 = 15 - T50StringForJ1.Length;
            m_txtJ1Trace.Text = T50StringForJ1 + new string(paddingChar, paddingLength1);
        }

        /// <summary>
        /// Decodes a Base64 model trace into display text: Base64 to bytes, the bytes read as
        /// ASCII, then converted to display form. Input that is not valid Base64 throws
        /// FormatException.
        /// </summary>
        private static string ConvertTraceValueToText(string traceValue)
        {
            byte[] dec = Convert.FromBase64String(traceValue);
            string decodedString = T50CharacterConverter.GetDisplayStringFromActual(System.Text.Encoding.ASCII.GetString(dec));
            return decodedString;            
        }


        /// <summary>
        /// Keyboard validation callback for J0. It caches the entry in actual form, pads it
        /// according to the padding combo and writes it to the text box and the WIS model. It also
        /// saves the padding choice and records the text as a recent preset. Exceptions are
        /// reported together with the model's Min and Max traces as text.
        /// </summary>
        private void ValidateJ0Trace(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            char paddingChar = m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null ? Convert.ToChar(PortPage.DisplayNullChar) : Convert.ToChar(PortPage.ActualSpaceChar);                           
            try
            {
                m_actualT50StringForJ0 = T50CharacterConverter.GetActualFromDisplayString(textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;
                
                // Example: a 6-char actual string needs 9 filler chars to reach 15.
                int paddingLength = 15 - m_actualT50StringForJ0.Length;
                
                string displayString;
                // Null padding always appends the filler.
                if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null)
                {
                    displayString = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ0) + new string(paddingChar, paddingLength);
                    m_txtJ0Trace.Text = displayString;
                    m_paddingValue.Value = (int)SuiConversion.Padding.Null;
                }
                // Space padding adds filler only while the transmit form is shorter than 15; at 15
                // or more the text is shown as is.
                if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Space)
                {
                    if (T50CharacterConverter.GetDisplayStringFromActualForTx(m_actualT50StringForJ0).Length < 15)
                    {
                        displayString = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ0) + new string(paddingChar, paddingLength);
                    }
                    else
                    {
                        displayString = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ0);
                    }                    
                    m_txtJ0Trace.Text = displayString;
                    m_paddingValue.Value = (int)SuiConversion.Padding.Space;
                }
 
                // The model is given the text box content, not the raw entry, so the filler
                // becomes part of the model's trace.
                byte[] stringToEncode = System.Text.Encoding.ASCII.GetBytes(T50CharacterConverter.GetActualFromDisplayString(m_txtJ0Trace.Text));                
                m_wisPageModel.J0Trace.Value = Convert.ToBase64String(stringToEncode);

                
                bool isPreset = false;
                // Matches the padded text against the existing presets with an exact,
                // case-sensitive comparison, so the same trace with a different filler counts as
                // new.
                foreach (TextInputPreset p in m_presetSettings.J0Presets)
                {
                    if (m_txtJ0Trace.Text.Equals(p.StringValue))
                    {
                        isPreset = true;
                        break;
                    }
                }

                if (!isPreset)
                {
                    // Keeps at most 10 presets by dropping the oldest. With 10 entries, index 0 is
                    // removed before the new one is added, leaving 10.
                    if (m_presetSettings.J0Presets.Count >= 10)
                    {
                        m_presetSettings.J0Presets.RemoveAt(0);
                    }

                    m_presetSettings.J0Presets.Add(new TextInputPreset(m_txtJ0Trace.Text));
                }
                
                
           }
            catch (Exception ex)
            {
                // The error report gives the allowed range as the decoded Min and Max traces.
                ClientExceptionHandler.Handle(ex, ConvertTraceValueToText(m_wisPageModel.J0Trace.Min), ConvertTraceValueToText(m_wisPageModel.J0Trace.Max));
            }
        }

        /// <summary>
        /// J1 counterpart of ValidateJ0Trace, with the same padding, encoding and preset rules
        /// applied to the J1 presets.
        /// </summary>
        private void ValidateJ1Trace(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            char paddingChar = m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null ? Convert.ToChar(PortPage.DisplayNullChar) : Convert.ToChar(PortPage.ActualSpaceChar);

            try
            {
                m_actualT50StringForJ1 = T50CharacterConverter.GetActualFromDisplayString(textInputValidationArgs.EnteredValue);
                textInputValidationArgs.IsValid = true;

                int paddingLength = 15 - m_actualT50StringForJ1.Length;

                string displayString;
                if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Null)
                {
                    displayString = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ1) + new string(paddingChar, paddingLength);
                    m_txtJ1Trace.Text = displayString;
                    m_paddingValue.Value = (int)SuiConversion.Padding.Null;
                }
                if (m_cbPadding.SelectedIndex == (int)SuiConversion.Padding.Space)
                {
                    if (T50CharacterConverter.GetDisplayStringFromActualForTx(m_actualT50StringForJ1).Length < 15)
                    {
                        displayString = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ1) + new string(paddingChar, paddingLength);
                    }
                    else
                    {
                        displayString = T50CharacterConverter.GetDisplayStringFromActual(m_actualT50StringForJ1);
                    }
                       
                    m_txtJ1Trace.Text = displayString;
                    m_paddingValue.Value = (int)SuiConversion.Padding.Space;
                }

                byte[] stringToEncode = System.Text.Encoding.ASCII.GetBytes(T50CharacterConverter.GetActualFromDisplayString(m_txtJ1Trace.Text));
                m_wisPageModel.J1Trace.Value = Convert.ToBase64String(stringToEncode);
                
                bool isPreset = false;
                foreach (TextInputPreset p in m_presetSettings.J1Presets)
                {
                    if (m_txtJ1Trace.Text.Equals(p.StringValue))
                    {
                        isPreset = true;
                        break;
                    }
                }

                if (!isPreset)
                {
                    if (m_presetSettings.J1Presets.Count >= 10)
                    {
                        m_presetSettings.J1Presets.RemoveAt(0);
                    }

                    m_presetSettings.J1Presets.Add(new TextInputPreset(m_txtJ1Trace.Text));
                }
                
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex, ConvertTraceValueToText(m_wisPageModel.J1Trace.Min), ConvertTraceValueToText(m_wisPageModel.J1Trace.Max));
            }
        }
        
        private void SetVirtualKeyboard()
        {
            // Gives each trace box a T50 keyboard limited to 15 characters, titled with the
            // localized trace name and offering the shared preset list. Each entry is passed to
            // the matching validator.
            VirtualKeyboardFactory keyboardFactory = new VirtualKeyboardFactory();
            string j0Title = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageWis.ID, "Wis.J0Trace");
            string j1Title = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageWis.ID, "Wis.J1Trace");

            m_txtJ0Trace.TextInputManager = keyboardFactory.CreateT50StringTextInputManager(
                15, j0Title, m_presetSettings.J0Presets, new TextInputValidationMethod(ValidateJ0Trace));


            m_txtJ1Trace.TextInputManager = keyboardFactory.CreateT50StringTextInputManager(
                15, j1Title, m_presetSettings.J1Presets, new TextInputValidationMethod(ValidateJ1Trace));
        }

        private bool Is10GWanSupported()
        {
            // Throws through Guard if the page model provider is not an
            // ICompatibleAppScenarioPresentationModelProvider or the capabilities are missing;
            // otherwise returns the 10Gb WAN rate flag.
            var sceneProvider = PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
            Guard.ThrowIfParamNull(sceneProvider, "modelProvider");

            var capability = sceneProvider.ModuleCapabilities.GetCapabilities<Product86x.Instrument.ProductManager.IInterfaceCapabilities>();

            Guard.ThrowIfParamNull(capability, "capability");
            return capability._10GbWanRateEnabled;
        }

        private void GetPageModels()
        {
            // Fetches instance 1 of each page model. Each cast throws if the provider returns
            // another type.
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_electricalPageModel = (ElectricalRJ45PageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ElectricalRJ45PageModel), 1));
            m_opticalPageModel = (OpticalPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(OpticalPageModel), 1));
            m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(WisPageModel), 1));

            m_modelProvider = PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
            // Guard throws when no scenario model provider is available, since the interface-type
            // checks depend on it.
            Guard.ThrowIfParamNull(m_modelProvider, "m_modelProvider is not ICompatibleAppScenarioPresentationModelPublisher");

        }

        private void RequestPageModels()
        {
            // Requests the port, electrical and optical models; the WIS model is fetched but not
            // requested here.
            m_portPageModel.Request();
            m_electricalPageModel.Request();
            m_opticalPageModel.Request();
        }

        private void UpdateTextControls()
        {
            // The initial fill follows the ModelChanged handlers: port controls first, then the
            // cable controls or their read-only fallback, then the frequency from the optical
            // model.
            UpdateEthernetPortControls();
            if (m_modelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) != EInterfaceType.TestInterfaceTypeElectrical)
            {
                m_cbCableMode.DisplayState = DisplayState.ReadOnly;
                m_cbCableModeType.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                UpdateElectricalControls();
            }
            UpdateOpticalControls();
        }
        #endregion Loading & Setting Controls - Page

        #region Disposal

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components first, then releases the page models.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // m_portPageModel guards the release and is then cleared, so a second Dispose call
            // does not release the models again.
            if (disposing && (m_portPageModel != null))
            {
                m_portPageModel.Release();
                m_electricalPageModel.Release();
                m_opticalPageModel.Release();
                m_portPageModel = null;
            }
            base.Dispose(disposing);
        }

        #endregion Disposal
    }
    #endregion Class PortPage
}
