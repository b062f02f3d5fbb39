/*
 * Shows and edits trace-route settings (destination address, timeout and maximum hop count) next
 * to the port's read-only source addresses, and offers a quick-ping button and an IP-configuration
 * popup. OnInitializeView fetches and requests the trace-route and Ethernet port page models,
 * obtains the quick-ping model, validator, presets and string services, then lays out the controls
 * and attaches virtual keyboards. Model change events re-run the layout, and quick-ping state
 * changes refresh only the quick-ping button. The IPv4/IPv6 choice in m_ipVersion is assigned only
 * in UpdateTextControls, which runs once from OnInitializeView, and every later layout pass
 * branches on that stored value. Dispose releases both models.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Ping
{
    /// <summary>
    /// ToolboxItem(false) keeps the page out of the Windows Forms designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class TraceRouteConfigurationPage : ProtocolPage
    {

        #region Private Member Variables

        /// <summary>
        /// Trace-route settings model, requested in OnInitializeView and released in Dispose;
        /// setting it to null in Dispose marks the release as done.
        /// </summary>
        private TraceRoutePageModel m_traceRoutePageModel;
        /// <summary>
        /// Quick-ping model taken from the model provider; it supplies QuickPingState for the
        /// button and performs the ping.
        /// </summary>
        private IQuickPingService m_quickPing;
        /// <summary>
        /// Ethernet port model that supplies the IP version and the source addresses shown
        /// read-only.
        /// </summary>
        private EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Holds the port model's IPVersion.SelectedIndex cast to EIpVersion; any value other than
        /// IpVersionV4 takes the IPv6 branches.
        /// </summary>
        private EIpVersion m_ipVersion;
        private IPresetSettings m_presetSettings;
        /// <summary>
        /// Built in OnInitializeView with ClientExceptionHandler; it checks virtual-keyboard input
        /// against the model items.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        private IGlobalizationServices m_globalization;
        private IQuickPingServiceModelProvider m_quickPingServiceModelProvider;
        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIpAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIPAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnQuickPing;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTimeOut;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editTimeOutUserDefined;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMaxHopCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editMaxHopCount;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbIp;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbProcedure;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnIPConfig;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSourceIPAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSourceIPAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_editSourceGlobalIPv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSourceGlobalIPv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6Address;

        #endregion

        #region Constructor

        public TraceRouteConfigurationPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        protected override void RegisterControlsForAutomation()
        {
            // Only these five controls are registered before the base registration runs.
            RegisterControl(m_editIPAddress);
            RegisterControl(m_editTimeOutUserDefined);
            RegisterControl(m_editMaxHopCount);
            RegisterControl(m_btnQuickPing);
            RegisterControl(m_lblIpAddress);
            
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // The page is invalidated and repainted at once, before the handlers below are
            // attached.
            Invalidate();
            Update();
            // These three subscriptions must match the three removals in UnregisterForEvents, or
            // the models would keep calling into the page.
            m_quickPing.QuickPingStateChanged += m_quickPing_QuickPingStateChanged;
            m_portPageModel.ModelChanged += m_portPageModel_ModelChanged;
            m_traceRoutePageModel.ModelChanged += m_traceRoutePageModel_ModelChanged;
        }

        protected override void UnregisterForEvents()
        {
            m_traceRoutePageModel.ModelChanged -= m_traceRoutePageModel_ModelChanged;
            m_quickPing.QuickPingStateChanged -= m_quickPing_QuickPingStateChanged;
            m_portPageModel.ModelChanged -= m_portPageModel_ModelChanged;
        }

        private void m_traceRoutePageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTraceRouteControls();
        }

        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTraceRouteControls();
        }

        /// <summary>
        /// A quick-ping state change touches only the button state, not the rest of the layout.
        /// </summary>
        private void m_quickPing_QuickPingStateChanged(object sender, EventArgs e)
        {
            if (m_ipVersion == EIpVersion.IpVersionV4)
            {
                SetPingIpv4Controls();
            }
            else
            {
                SetPingIpv6Controls();
            }
        }

        #endregion

        #region Event Handlers

        private void m_btnIPConfig_Click(object sender, EventArgs e)
        {
            // The popup hosts a deck workspace in the "Popup" view context.
            DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(new ViewID(typeof (DeckWorkspace), new ViewContext("Popup")), false, false);

            using (Popup popup = new Popup(WorkContext, deckBuilder))
            {

                ViewInfo viewInfo = new ViewInfo("IPConfig", "IP Configuration");
                // The IPConfig page uses this page's PageModelProvider, so it works on the same
                // page-model instances fetched here, with ID 1.
                ProtocolPageBuilder<IPConfig> pageBuilder = new ProtocolPageBuilder<IPConfig
                                                            >(WorkContext, new ViewID(typeof(IPConfig), 1),
                                                                                      true, PageModelProvider,
                                                                                      popup.WorkspaceRoot.
                                                                                          ZoneActivationManager, 1);
                popup.WorkspaceRoot.ViewRegistration.Add(pageBuilder, viewInfo);
                popup.Text = m_btnIPConfig.Text;
                // The popup size follows the button caption that SetTraceRouteControls set. The
                // IPv6 caption gives 508x397, and any other caption gives 345x353.
                popup.Size = m_btnIPConfig.Text == m_traceRoutePageModel.StringLoader.IPv6Config
                                 ? new Size(508, 397)
                                 : new Size(345, 353);
                popup.HelpRegisteration(9100);
                popup.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                // ShowDialog blocks until the popup closes; the using block then disposes it.
                popup.ShowDialog();
            }
        }

        private void m_btnQuickPing_Click(object sender, EventArgs e)
        {
            try
            {        
                // The address to ping comes from whichever destination box matches the stored IP
                // version.
                if (m_ipVersion == EIpVersion.IpVersionV4)
                {
                    m_quickPing.QuickPingUsingInterface(m_editIPAddress.Text, FindForm());
                }
                else
                {
                    m_quickPing.QuickPingUsingInterface(m_editIpv6Address.Text, FindForm());
                }
            }
            catch (Exception ex)
            {
                // Any exception from the ping goes to the client handler, so it does not escape
                // the click event.
                ClientExceptionHandler.Handle(ex);
            }
        }

        #endregion

        #region Private Methods

        private void UpdateTraceRouteControls()
        {
            SetTraceRouteControls();
        }
        
        /// <summary>
        /// When the destination item is not Editable, the button copies that item's state. When the
        /// item is Editable, the button takes the quick-ping state, so a busy ping can change the
        /// button while the field stays editable.
        /// </summary>
        private void SetPingIpv4Controls()
        {
            m_btnQuickPing.DisplayState = m_traceRoutePageModel.DestinationIpAddress.DisplayState !=
                                          DisplayState.Editable
                                              ? m_traceRoutePageModel.DestinationIpAddress.DisplayState
                                              : m_quickPing.QuickPingState;
        }

        /// <summary>
        /// This is the IPv6 counterpart of SetPingIpv4Controls and reads the DestinationIpV6Address
        /// item instead.
        /// </summary>
        private void SetPingIpv6Controls()
        {
            m_btnQuickPing.DisplayState = m_traceRoutePageModel.DestinationIpV6Address.DisplayState !=
                                          DisplayState.Editable
                                              ? m_traceRoutePageModel.DestinationIpV6Address.DisplayState
                                              : m_quickPing.QuickPingState;
        }

        /// <summary>
        /// Copies timeout and hop count from the model, then moves, resizes and relabels the
        /// address controls for the stored IP version, and finally fills the destination box.
        /// </summary>
        private void SetTraceRouteControls()
        {
            m_editTimeOutUserDefined.DisplayState = m_traceRoutePageModel.Timeout.DisplayState;
            m_editTimeOutUserDefined.Text = m_traceRoutePageModel.Timeout.Value;

            m_editMaxHopCount.DisplayState = m_traceRoutePageModel.MaxHopCount.DisplayState;
            m_editMaxHopCount.Text = m_traceRoutePageModel.MaxHopCount.Value;

            if (m_ipVersion == EIpVersion.IpVersionV4)
            {
                m_editIPAddress.Visible = true;
                m_editIpv6Address.Visible = false;
                // In the IPv4 layout the buttons sit at x=379 beside 163-wide boxes. The IP group
                // shrinks to 497x100, and the procedure group moves up to y=105.
                m_btnIPConfig.Location = new Point(379, 20);
                m_btnQuickPing.Location = new Point(379, 60);
                m_txtSourceIPAddress.Size = new Size(163, 22);
                m_editIPAddress.Size = new Size(163, 22);
                m_btnIPConfig.DisplayState = m_traceRoutePageModel.DestinationIpAddress.DisplayState;
                m_editIPAddress.DisplayState = m_traceRoutePageModel.DestinationIpAddress.DisplayState;
                m_editIPAddress.LabelText = m_traceRoutePageModel.DestinationIpAddress.Label; 
                // In IPv4 mode the source box shows the port's IpAddress, and the global IPv6 box
                // is hidden.
                m_txtSourceIPAddress.DisplayState = m_portPageModel.IpAddress.DisplayState;
                m_txtSourceIPAddress.Text = m_portPageModel.IpAddress.Value;
                m_btnIPConfig.Text = m_traceRoutePageModel.StringLoader.IPv4Config;
                m_txtSourceIPAddress.LabelText = m_traceRoutePageModel.StringLoader.SourceIPAddress;
                m_editSourceGlobalIPv6Address.Visible = false;
                m_gbIp.Size = new Size(497, 100);
                m_gbProcedure.Size = new Size(497, 79);
                m_gbProcedure.Location = new Point(5, 105);
                m_editIPAddress.Location = new Point(209,60);
                m_lblIpAddress.Location = new Point(8, 60);
                SetPingIpv4Controls();
            }
            else
            {
                m_editIPAddress.Visible = false;
                // In the IPv6 layout the buttons move to x=491 and the boxes widen to 275 to fit
                // longer addresses. The IP group grows to 610x121, and the procedure group moves
                // down to y=129.
                m_btnIPConfig.Location = new Point(491, 20);
                m_btnQuickPing.Location = new Point(491, 80);
                m_txtSourceIPAddress.Size = new Size(275,22 );
                m_editIpv6Address.Visible = true;
                m_editIpv6Address.Size = new Size(275, 22);
                m_btnIPConfig.DisplayState = m_traceRoutePageModel.DestinationIpV6Address.DisplayState;
                m_editIpv6Address.DisplayState = m_traceRoutePageModel.DestinationIpV6Address.DisplayState;
                // In IPv6 mode the source box shows the link-local address, and the second
                // read-only box shows the global address.
                m_txtSourceIPAddress.DisplayState = m_portPageModel.IPv6LinkLocalAddress.DisplayState;
                m_txtSourceIPAddress.Text = m_portPageModel.IPv6LinkLocalAddress.Value;
                m_editSourceGlobalIPv6Address.DisplayState = m_portPageModel.IPv6GlobalAddress.DisplayState;
                m_editSourceGlobalIPv6Address.Text = m_portPageModel.IPv6GlobalAddress.Value;
                m_editIPAddress.LabelText = m_traceRoutePageModel.DestinationIpV6Address.Label; 
                m_txtSourceIPAddress.LabelText = m_traceRoutePageModel.StringLoader.SourceLinkLocalIPv6Address;
                m_editSourceGlobalIPv6Address.LabelText = m_traceRoutePageModel.StringLoader.SourceGlobalIPv6Address;
                m_editSourceGlobalIPv6Address.Visible = true;
                m_btnIPConfig.Text = m_traceRoutePageModel.StringLoader.IPv6Config;
                m_gbIp.Size = new Size(610, 121);
                m_gbProcedure.Location = new Point(5, 129);
                SetPingIpv6Controls();
            }
            // Runs after both branches, so the destination text is refreshed on every layout pass.
            SetIPAddress();
        }

        /// <summary>
        /// IPAddress.GetAddressBytes returns 16 bytes for IPv6 and 4 for IPv4, so the length alone
        /// decides.
        /// </summary>
        private static bool IsIPv6Addess(IPAddress ipaddr)
        {
            byte[] addrBytes = ipaddr.GetAddressBytes();
            if (addrBytes.Length == 16)
            {
                return true;
            }

            return false;
        }

        private void SetIPAddress()
        {
            string ipv6Address = m_traceRoutePageModel.DestinationIpAddress.Value;
            bool isIpv6 = IsIPv6Addess(IPAddress.Parse(ipv6Address));
            if (isIpv6)
            {
                m_editIpv6Address.Text = ipv6Address;
            }
            else
            {
                m_editIPAddress.Text = ipv6Address;
            }
        }

        protected override void LoadStrings()
        {
            // Both lines write the same property, so the timeout label ends up as Timeout.Label.
            m_editTimeOutUserDefined.LabelText = m_traceRoutePageModel.TimeoutItems.Label;
            m_editTimeOutUserDefined.LabelText = m_traceRoutePageModel.Timeout.Label;
            m_editMaxHopCount.LabelText = m_traceRoutePageModel.MaxHopCount.Label;
            m_btnQuickPing.Text = m_traceRoutePageModel.StringLoader.QuickPing;
            // Group box captions come from the globalization service under LanguagePing.ID rather
            // than from the model's string loader.
            m_gbIp.Text = m_globalization.GetString(LanguagePing.ID, "Ping.IP");
            m_gbProcedure.Text = m_globalization.GetString(LanguagePing.ID, "Ping.Procedure");
        }

        private void ValidateDestinationIpAddress(Object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The presets are copied into a local variable because ValidateInputValue takes them
            // by ref.
            ITextInputPresets textInputPresets = m_presetSettings.Ipv4AddressPresets;

            m_virtualKbValidator.ValidateInputValue(m_traceRoutePageModel.DestinationIpAddress, ref textInputValidationArgs, ref textInputPresets);
        }

        void ValidateDestinationIpv6Address(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Uses the IPv6 presets instead of the IPv4 ones.
            ITextInputPresets textInputPresets = m_presetSettings.Ipv6AddressPresets;

            m_virtualKbValidator.ValidateInputValue(m_traceRoutePageModel.DestinationIpAddress, ref textInputValidationArgs, ref textInputPresets);
        }

        private void ValidateTimeout(Object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Numeric fields pass no presets to the validator.
            m_virtualKbValidator.ValidateInputValue(m_traceRoutePageModel.Timeout, ref textInputValidationArgs);
        }

        private void ValidateMaxHopCount(Object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_traceRoutePageModel.MaxHopCount, ref textInputValidationArgs);
        }

        /// <summary>
        /// Each text box gets a keyboard input manager built from its model item's Min, Max and
        /// Label, plus the matching Validate method above. The models must already be requested,
        /// which is why OnInitializeView calls this last.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            var virtualKb = new VirtualKeyboardFactory();

            m_editIPAddress.TextInputManager = virtualKb.CreateIpAddressTextInputManager(m_traceRoutePageModel.DestinationIpAddress.Min, m_traceRoutePageModel.DestinationIpAddress.Max, m_traceRoutePageModel.DestinationIpAddress.Label, m_presetSettings.Ipv4AddressPresets, ValidateDestinationIpAddress);

            m_editIpv6Address.TextInputManager = virtualKb.CreateIpv6AddressTextInputManager(m_traceRoutePageModel.DestinationIpV6Address.Min, m_traceRoutePageModel.DestinationIpV6Address.Max, m_traceRoutePageModel.DestinationIpV6Address.Label, m_presetSettings.Ipv6AddressPresets, ValidateDestinationIpv6Address);

            // The timeout allows five digits and the hop count three. Convert.ToInt32 throws if
            // Min or Max cannot be converted to an integer.
            m_editTimeOutUserDefined.TextInputManager = virtualKb.CreateIntegerTextInputManager(MaskStrings.FiveDigitsMask, Convert.ToInt32(m_traceRoutePageModel.Timeout.Min), Convert.ToInt32(m_traceRoutePageModel.Timeout.Max), m_traceRoutePageModel.TimeoutItems.Label, ValidateTimeout);

            m_editMaxHopCount.TextInputManager = virtualKb.CreateIntegerTextInputManager(MaskStrings.ThreeDigitsMask, Convert.ToInt32(m_traceRoutePageModel.MaxHopCount.Min), Convert.ToInt32(m_traceRoutePageModel.MaxHopCount.Max), m_traceRoutePageModel.MaxHopCount.Label, ValidateMaxHopCount);
        }

        private void UpdateTextControls()
        {
            // This is the only place the IP version is read, so the stored value stays the same
            // until this method runs again.
            m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;
            if (m_ipVersion == EIpVersion.IpVersionV4)
            {
                SetPingIpv4Controls();
            }
            else
            {
                SetPingIpv6Controls();
            }
            // Runs the full layout after the button state; SetTraceRouteControls sets the button
            // state again inside its branch.
            UpdateTraceRouteControls();
        }

        #endregion

        #region Overrides

        protected override void OnInitializeView()
        {
            // Both models are fetched with instance ID 1 and requested before anything reads their
            // items.
            m_traceRoutePageModel = (TraceRoutePageModel) PageModelProvider.GetPageModel(new PageModelID(typeof (TraceRoutePageModel), 1));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_portPageModel.Request();
            m_traceRoutePageModel.Request();
            m_quickPingServiceModelProvider = PageModelProvider.GetModelProvider<IQuickPingServiceModelProvider>();
            // Guard.ThrowIfParamNull stops initialization when no quick-ping provider is
            // registered, before m_quickPing would be dereferenced.
            Guard.ThrowIfParamNull(m_quickPingServiceModelProvider, "m_quickPingServiceModelProvider");
            m_quickPing = m_quickPingServiceModelProvider.QuickPingModel;
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
            m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            // The base initialization runs only after every model and service field is set, and
            // before the controls are filled from them.
            base.OnInitializeView();
            // The layout needs m_portPageModel, m_traceRoutePageModel and m_quickPing, so it must
            // come after the assignments above.
            UpdateTextControls();
            SetVirtualKeyboard();
        }

        #endregion

        #region Dispose Method

        /// <summary>
        /// The designer container is disposed, and the models requested in OnInitializeView are
        /// released, only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            if (disposing && (m_traceRoutePageModel != null))
            {
                m_traceRoutePageModel.Release();
                // The port model is released inside the trace-route null check. Nulling the
                // trace-route model afterwards makes a second Dispose skip both releases.
                m_portPageModel.Release();
                m_traceRoutePageModel = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Code generated by the Visual Studio® designer

        /// <summary>
        /// Designer setup: both destination boxes start at (209,80) with the shared label
        /// m_lblIpAddress, and SetTraceRouteControls later repositions them and shows only one.
        /// Layout is suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_btnQuickPing = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_lblTimeOut = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editTimeOutUserDefined = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblMaxHopCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editMaxHopCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbIp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblSourceGlobalIPv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editSourceGlobalIPv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_btnIPConfig = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_lblSourceIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtSourceIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_gbProcedure = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_editIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbIp.SuspendLayout();
            this.m_gbProcedure.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblIpAddress
            // 
            this.m_lblIpAddress.AutoSize = true;
            this.m_lblIpAddress.AvsRegistrationName = null;
            this.m_lblIpAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblIpAddress.ControlIDString = "lblIpAddress";
            this.m_lblIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblIpAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIpAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblIpAddress.Location = new System.Drawing.Point(8, 81);
            this.m_lblIpAddress.Name = "m_lblIpAddress";
            this.m_lblIpAddress.Size = new System.Drawing.Size(68, 16);
            this.m_lblIpAddress.TabIndex = 3;
            this.m_lblIpAddress.Text = "IP address";
            // 
            // m_editIPAddress
            // 
            this.m_editIPAddress.AvsRegistrationName = null;
            this.m_editIPAddress.ControlIDString = "IPAddress";
            this.m_editIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editIPAddress.Label = this.m_lblIpAddress;
            this.m_editIPAddress.Location = new System.Drawing.Point(209, 80);
            this.m_editIPAddress.Name = "m_editIPAddress";
            this.m_editIPAddress.Size = new System.Drawing.Size(275, 22);
            this.m_editIPAddress.TabIndex = 4;
            this.m_editIPAddress.TextInputManager = null;
            // 
            // m_btnQuickPing
            // 
            this.m_btnQuickPing.AvsRegistrationName = null;
            this.m_btnQuickPing.ControlIDString = "QuickPing";
            this.m_btnQuickPing.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnQuickPing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnQuickPing.Label = null;
            this.m_btnQuickPing.Location = new System.Drawing.Point(492, 80);
            this.m_btnQuickPing.Name = "m_btnQuickPing";
            this.m_btnQuickPing.RepeatKeyboardClick = false;
            this.m_btnQuickPing.RepeatMouseClick = false;
            this.m_btnQuickPing.Size = new System.Drawing.Size(110, 32);
            this.m_btnQuickPing.TabIndex = 5;
            this.m_btnQuickPing.Text = "Quick Ping";
            this.m_btnQuickPing.UseVisualStyleBackColor = true;
            this.m_btnQuickPing.Click += new System.EventHandler(this.m_btnQuickPing_Click);
            // 
            // m_lblTimeOut
            // 
            this.m_lblTimeOut.AvsRegistrationName = null;
            this.m_lblTimeOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTimeOut.ControlIDString = "lblTimeOut";
            this.m_lblTimeOut.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTimeOut.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTimeOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTimeOut.Location = new System.Drawing.Point(8, 21);
            this.m_lblTimeOut.Name = "m_lblTimeOut";
            this.m_lblTimeOut.Size = new System.Drawing.Size(164, 21);
            this.m_lblTimeOut.TabIndex = 7;
            this.m_lblTimeOut.Text = "Timeout (ms)";
            // 
            // m_editTimeOutUserDefined
            // 
            this.m_editTimeOutUserDefined.AvsRegistrationName = null;
            this.m_editTimeOutUserDefined.ControlIDString = "TimeOutUserDefined";
            this.m_editTimeOutUserDefined.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editTimeOutUserDefined.Label = this.m_lblTimeOut;
            this.m_editTimeOutUserDefined.Location = new System.Drawing.Point(209, 20);
            this.m_editTimeOutUserDefined.Name = "m_editTimeOutUserDefined";
            this.m_editTimeOutUserDefined.Size = new System.Drawing.Size(163, 22);
            this.m_editTimeOutUserDefined.TabIndex = 9;
            this.m_editTimeOutUserDefined.TextInputManager = null;
            // 
            // m_lblMaxHopCount
            // 
            this.m_lblMaxHopCount.AvsRegistrationName = null;
            this.m_lblMaxHopCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMaxHopCount.ControlIDString = "lblMaxHopCount";
            this.m_lblMaxHopCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMaxHopCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMaxHopCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMaxHopCount.Location = new System.Drawing.Point(8, 52);
            this.m_lblMaxHopCount.Name = "m_lblMaxHopCount";
            this.m_lblMaxHopCount.Size = new System.Drawing.Size(164, 21);
            this.m_lblMaxHopCount.TabIndex = 10;
            this.m_lblMaxHopCount.Text = "Max. Hop Count";
            // 
            // m_editMaxHopCount
            // 
            this.m_editMaxHopCount.AvsRegistrationName = null;
            this.m_editMaxHopCount.ControlIDString = "MaxHopCount";
            this.m_editMaxHopCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editMaxHopCount.Label = this.m_lblMaxHopCount;
            this.m_editMaxHopCount.Location = new System.Drawing.Point(209, 49);
            this.m_editMaxHopCount.Name = "m_editMaxHopCount";
            this.m_editMaxHopCount.Size = new System.Drawing.Size(163, 22);
            this.m_editMaxHopCount.TabIndex = 11;
            this.m_editMaxHopCount.TextInputManager = null;
            // 
            // m_gbIp
            // 
            this.m_gbIp.AvsRegistrationName = null;
            this.m_gbIp.ControlIDString = "IPGroup";
            this.m_gbIp.Controls.Add(this.m_editIpv6Address);
            this.m_gbIp.Controls.Add(this.m_lblSourceGlobalIPv6Address);
            this.m_gbIp.Controls.Add(this.m_editSourceGlobalIPv6Address);
            this.m_gbIp.Controls.Add(this.m_btnIPConfig);
            this.m_gbIp.Controls.Add(this.m_lblSourceIPAddress);
            this.m_gbIp.Controls.Add(this.m_txtSourceIPAddress);
            this.m_gbIp.Controls.Add(this.m_btnQuickPing);
            this.m_gbIp.Controls.Add(this.m_lblIpAddress);
            this.m_gbIp.Controls.Add(this.m_editIPAddress);
            this.m_gbIp.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbIp.Location = new System.Drawing.Point(5, 5);
            this.m_gbIp.Name = "m_gbIp";
            this.m_gbIp.Size = new System.Drawing.Size(611, 120);
            this.m_gbIp.TabIndex = 12;
            this.m_gbIp.TabStop = false;
            this.m_gbIp.Text = "IP";
            // 
            // m_lblSourceGlobalIPv6Address
            // 
            this.m_lblSourceGlobalIPv6Address.AutoSize = true;
            this.m_lblSourceGlobalIPv6Address.AvsRegistrationName = null;
            this.m_lblSourceGlobalIPv6Address.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSourceGlobalIPv6Address.ControlIDString = "lblIpAddress";
            this.m_lblSourceGlobalIPv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSourceGlobalIPv6Address.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSourceGlobalIPv6Address.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSourceGlobalIPv6Address.Location = new System.Drawing.Point(8, 44);
            this.m_lblSourceGlobalIPv6Address.Name = "m_lblSourceGlobalIPv6Address";
            this.m_lblSourceGlobalIPv6Address.Size = new System.Drawing.Size(0, 16);
            this.m_lblSourceGlobalIPv6Address.TabIndex = 10;
            // 
            // m_editSourceGlobalIPv6Address
            // 
            this.m_editSourceGlobalIPv6Address.AvsRegistrationName = null;
            this.m_editSourceGlobalIPv6Address.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_editSourceGlobalIPv6Address.ControlIDString = "Ipv6GlobalAddress";
            this.m_editSourceGlobalIPv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editSourceGlobalIPv6Address.Label = this.m_lblSourceGlobalIPv6Address;
            this.m_editSourceGlobalIPv6Address.Location = new System.Drawing.Point(209, 41);
            this.m_editSourceGlobalIPv6Address.Name = "m_editSourceGlobalIPv6Address";
            this.m_editSourceGlobalIPv6Address.ReadOnly = true;
            this.m_editSourceGlobalIPv6Address.Size = new System.Drawing.Size(275, 22);
            this.m_editSourceGlobalIPv6Address.TabIndex = 9;
            this.m_editSourceGlobalIPv6Address.TabStop = false;
            this.m_editSourceGlobalIPv6Address.TextInputManager = null;
            // 
            // m_btnIPConfig
            // 
            this.m_btnIPConfig.AvsRegistrationName = null;
            this.m_btnIPConfig.ControlIDString = "QuickPing";
            this.m_btnIPConfig.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnIPConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnIPConfig.Label = null;
            this.m_btnIPConfig.Location = new System.Drawing.Point(492, 20);
            this.m_btnIPConfig.Name = "m_btnIPConfig";
            this.m_btnIPConfig.RepeatKeyboardClick = false;
            this.m_btnIPConfig.RepeatMouseClick = false;
            this.m_btnIPConfig.Size = new System.Drawing.Size(110, 32);
            this.m_btnIPConfig.TabIndex = 8;
            this.m_btnIPConfig.Text = "IP Config";
            this.m_btnIPConfig.UseVisualStyleBackColor = true;
            this.m_btnIPConfig.Click += new System.EventHandler(this.m_btnIPConfig_Click);
            // 
            // m_lblSourceIPAddress
            // 
            this.m_lblSourceIPAddress.AutoSize = true;
            this.m_lblSourceIPAddress.AvsRegistrationName = null;
            this.m_lblSourceIPAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSourceIPAddress.ControlIDString = "lblIpAddress";
            this.m_lblSourceIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSourceIPAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSourceIPAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSourceIPAddress.Location = new System.Drawing.Point(8, 21);
            this.m_lblSourceIPAddress.Name = "m_lblSourceIPAddress";
            this.m_lblSourceIPAddress.Size = new System.Drawing.Size(0, 16);
            this.m_lblSourceIPAddress.TabIndex = 6;
            // 
            // m_txtSourceIPAddress
            // 
            this.m_txtSourceIPAddress.AvsRegistrationName = null;
            this.m_txtSourceIPAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtSourceIPAddress.ControlIDString = "SourceIPLinkAddress";
            this.m_txtSourceIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSourceIPAddress.Label = this.m_lblSourceIPAddress;
            this.m_txtSourceIPAddress.Location = new System.Drawing.Point(209, 20);
            this.m_txtSourceIPAddress.Name = "m_txtSourceIPAddress";
            this.m_txtSourceIPAddress.ReadOnly = true;
            this.m_txtSourceIPAddress.Size = new System.Drawing.Size(275, 22);
            this.m_txtSourceIPAddress.TabIndex = 7;
            this.m_txtSourceIPAddress.TabStop = false;
            this.m_txtSourceIPAddress.TextInputManager = null;
            // 
            // m_gbProcedure
            // 
            this.m_gbProcedure.AvsRegistrationName = null;
            this.m_gbProcedure.ControlIDString = "ProcedureGroup";
            this.m_gbProcedure.Controls.Add(this.m_lblTimeOut);
            this.m_gbProcedure.Controls.Add(this.m_editMaxHopCount);
            this.m_gbProcedure.Controls.Add(this.m_editTimeOutUserDefined);
            this.m_gbProcedure.Controls.Add(this.m_lblMaxHopCount);
            this.m_gbProcedure.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbProcedure.Location = new System.Drawing.Point(5, 128);
            this.m_gbProcedure.Name = "m_gbProcedure";
            this.m_gbProcedure.Size = new System.Drawing.Size(610, 79);
            this.m_gbProcedure.TabIndex = 13;
            this.m_gbProcedure.TabStop = false;
            this.m_gbProcedure.Text = "Procedure";
            // 
            // m_editIpv6Address
            // 
            this.m_editIpv6Address.AvsRegistrationName = null;
            this.m_editIpv6Address.ControlIDString = "IPAddress";
            this.m_editIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editIpv6Address.Label = this.m_lblIpAddress;
            this.m_editIpv6Address.Location = new System.Drawing.Point(209, 80);
            this.m_editIpv6Address.Name = "m_editIpv6Address";
            this.m_editIpv6Address.Size = new System.Drawing.Size(275, 22);
            this.m_editIpv6Address.TabIndex = 14;
            this.m_editIpv6Address.TextInputManager = null;
            // 
            // TraceRouteConfigurationPage
            // 
            this.Controls.Add(this.m_gbProcedure);
            this.Controls.Add(this.m_gbIp);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TraceRouteConfigurationPage";
            this.Size = new System.Drawing.Size(624, 414);
            this.m_gbIp.ResumeLayout(false);
            this.m_gbIp.PerformLayout();
            this.m_gbProcedure.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }

}
