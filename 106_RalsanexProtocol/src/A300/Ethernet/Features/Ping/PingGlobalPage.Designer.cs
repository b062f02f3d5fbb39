#region using_declarations

using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
#endregion

namespace Ralsanex.Protocol.A300.Ethernet.Features.Ping {
    [System.ComponentModel.ToolboxItem(false)]
    public class PingGlobalPage : ProtocolPage
    {
        private Ralsanex.Protocol.Ping.Presentation.PingPageModel m_pingPageModel;
        private Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel m_portPageModel;
        private Ralsanex.Protocol.Instrument.Interop.EIpVersion m_ipVersion;
        private IPresetSettings m_presetSettings;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_TTLkeyboardSettings;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_TOSkeyboardSettings;
        private VirtualKBValidator m_virtualKbValidator;
        private Ralsanex.Protocol.Design.Presentation.IGlobalizationServices m_globalization;
        #region ProtocolView over-ride

        #region Constructor

        public PingGlobalPage()
        {
            InitializeComponent();
        }
        #endregion

        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_editIPAddress);
            RegisterControl(m_editTimeOutUserDefined);
            RegisterControl(m_editDelay);
            RegisterControl(m_editDataSize);
            RegisterControl(m_editTTL);
            RegisterControl(m_editTOS);
            RegisterControl(m_cbAttemptsSelector);
            RegisterControl(m_editAttempts);
            RegisterControl(m_editIpv6Address);
            RegisterControl(m_editFlowLabel);
            RegisterControl(m_btnIPConfig);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            Invalidate();
            Update();
            m_pingPageModel.StateChanged += m_pingPageModel_StateChanged;
            m_portPageModel.ModelChanged += m_portPageModel_ModelChanged;
            m_pingPageModel.ModelChanged += m_pingPageModel_ModelChanged;
        }

        protected override void UnregisterForEvents()
        {
            m_pingPageModel.StateChanged -= m_pingPageModel_StateChanged;
            m_pingPageModel.ModelChanged -= m_pingPageModel_ModelChanged;
            m_portPageModel.ModelChanged -= m_portPageModel_ModelChanged;
        }
        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {               
            UpdatePingControls();           
        }

        private void m_pingPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdatePingControls();           
        }


        private void m_pingPageModel_StateChanged(object sender,
                                                  PageModelStateChangedEventArgs e)
        {
            if (e.NewState == PageModelState.Ready)
            {
                m_pingPageModel.Request();
                m_pingPageModel.ModelChanged -= m_pingPageModel_ModelChanged;
                m_pingPageModel.ModelChanged += m_pingPageModel_ModelChanged;
            }
            else if (e.NewState == PageModelState.Disconnecting)
            {
                m_pingPageModel.ModelChanged -= m_pingPageModel_ModelChanged;
                m_pingPageModel.Release();
            }
        }

        private void m_cbAttemptsSelector_SelectionChangeCommitted(object sender,
                                                                   System.EventArgs e)
        {
            try
            {
                m_pingPageModel.ContinuousModeStatus.Value =
                    (string)m_cbAttemptsSelector.SelectedItem;
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        private void m_btnIPConfig_Click(object sender,
                                         System.EventArgs e)
        {
            var workspaceBuilder = new Ralsanex.Kernos.UI.Framework.DeckWorkspaceBuilder(
                new Ralsanex.Kernos.UI.Framework.ViewID(typeof(Ralsanex.Kernos.UI.Framework.DeckWorkspace), new Ralsanex.Kernos.UI.Framework.ViewContext("Popup")), false, false);

            using (var popupForm = new Popup(WorkContext, workspaceBuilder))
            {
                var templateViewInfo = new Ralsanex.Kernos.UI.Framework.ViewInfo("IPConfig", "IP Configuration");
                var viewBuilder =
                    new ProtocolPageBuilder<IPConfig>(WorkContext,
                                                      new Ralsanex.Kernos.UI.Framework.ViewID(typeof(IPConfig), 1),
                                                      true,
                                                      PageModelProvider,
                                                      popupForm.WorkspaceRoot.ZoneActivationManager,
                                                      1);
                popupForm.WorkspaceRoot.ViewRegistration.Add(viewBuilder,
                                                             templateViewInfo);
                popupForm.Text = m_btnIPConfig.Text;

                // resize the popup window depending on selection
                popupForm.Size = m_btnIPConfig.Text == m_pingPageModel.StringLoader.IPv6Config
                    ?  new System.Drawing.Size(508, 397)
                    : new System.Drawing.Size(345, 353);
                popupForm.HelpRegisteration(9100);

                popupForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                _ = popupForm.ShowDialog();
            }
        }

        private void UpdatePingControls()
        {
            LoadPingControls();
            SetPingControls();
        }

        private void SetPingControls()
        {
            try
            {
                m_ipVersion = (Ralsanex.Protocol.Instrument.Interop.EIpVersion)m_portPageModel.IPVersion.SelectedIndex;

                if (m_ipVersion == Ralsanex.Protocol.Instrument.Interop.EIpVersion.IpVersionV6)
                {
                    m_gbIP.Controls.Add(m_lblFlowLabel);
                    m_gbIP.Controls.Add(m_editFlowLabel);
                    m_gbIP.Controls.Add(m_editIpv6Address);
                    m_editIPAddress.Visible = false;
                    m_editIpv6Address.Visible = true;
                    m_txtSourceIpAddress.Visible = false;
                    m_editSourceLinkLocalIpv6Address.Visible = true;
                    m_editSourceGlobalIpv6Address.Visible = true;
                    m_lblSourceGlobalIpv6Address.Visible = true;
                    m_gbIP.Size = new System.Drawing.Size(604, 221);
                    m_gbProcedure.Location = new System.Drawing.Point(5, 226);
                    m_gbProcedure.Size = new System.Drawing.Size(604, 106);

                    m_editFlowLabel.DisplayState = m_pingPageModel.FlowLabel.DisplayState;
                    m_editFlowLabel.Text = m_pingPageModel.FlowLabel.Value;
                    m_editSourceLinkLocalIpv6Address.DisplayState = m_portPageModel.IPv6LinkLocalAddress.DisplayState;
                    m_editSourceLinkLocalIpv6Address.Text = m_portPageModel.IPv6LinkLocalAddress.Value;
                    m_editSourceGlobalIpv6Address.DisplayState = m_portPageModel.IPv6GlobalAddress.DisplayState;
                    m_editSourceGlobalIpv6Address.Text = m_portPageModel.IPv6GlobalAddress.Value;
                    m_editIpv6Address.Location = new System.Drawing.Point(189, 71);
                    m_editIpv6Address.DisplayState = m_pingPageModel.DestinationIpV6Address.DisplayState;
                    m_editTTL.LabelText = m_pingPageModel.StringLoader.HopLimit;
                    m_TTLkeyboardSettings.Settings.TextInputValueCaption = m_pingPageModel.StringLoader.HopLimit;
                    m_editTOS.LabelText = m_pingPageModel.StringLoader.TrafficClass;
                    m_TOSkeyboardSettings.Settings.TextInputValueCaption = m_pingPageModel.StringLoader.TrafficClass;
                    m_editIpv6Address.LabelText = m_pingPageModel.DestinationIpV6Address.Label;

                    m_editSourceLinkLocalIpv6Address.LabelText = m_pingPageModel.StringLoader.SourceLinkLocalIPv6Address;
                    m_editSourceGlobalIpv6Address.LabelText = m_pingPageModel.StringLoader.SourceGlobalIPv6Address;
                    m_btnIPConfig.Text = m_pingPageModel.StringLoader.IPv6Config;
                }
                else
                {
                    m_lblSourceGlobalIpv6Address.Visible = false;
                    m_editSourceLinkLocalIpv6Address.Visible = false;
                    m_editSourceGlobalIpv6Address.Visible = false;
                    m_editIPAddress.Visible = true;
                    m_editIpv6Address.Visible = false;
                    m_txtSourceIpAddress.Visible = true;
                    m_gbIP.Controls.Remove(m_lblFlowLabel);
                    m_gbIP.Controls.Remove(m_editFlowLabel);
                    m_gbIP.Size = new System.Drawing.Size(417, 180);
                    m_editIPAddress.Location = new System.Drawing.Point(189, 60);
                    m_editDataSize.Location = new System.Drawing.Point(189, 90);
                    m_editTTL.Location = new System.Drawing.Point(189, 120);
                    m_editTOS.Location = new System.Drawing.Point(189, 150);
                    m_lblIpAddress.Location = new System.Drawing.Point(8, 60);
                    m_lblDataSize.Location = new System.Drawing.Point(8, 90);
                    m_lblTTL.Location = new System.Drawing.Point(8, 120);
                    m_lblTOS.Location = new System.Drawing.Point(8, 150);
                    m_btnIPConfig.Location = new System.Drawing.Point(307, 20);
                    m_gbProcedure.Location = new System.Drawing.Point(5, 185);
                    m_gbProcedure.Size = new System.Drawing.Size(417, 106);

                    m_txtSourceIpAddress.DisplayState = m_portPageModel.IpAddress.DisplayState;
                    m_txtSourceIpAddress.Text = m_portPageModel.IpAddress.Value;
                    m_txtSourceIpAddress.LabelText = m_pingPageModel.StringLoader.SourceIPAddress;
                    m_editIPAddress.DisplayState = m_pingPageModel.DestinationIpAddress.DisplayState;
                    m_editIPAddress.LabelText = m_pingPageModel.DestinationIpAddress.Label;
                    m_btnIPConfig.Text = m_pingPageModel.StringLoader.IPv4Config;
                }

                SetIPAddress();

                m_editTimeOutUserDefined.DisplayState = m_pingPageModel.Timeout.DisplayState;
                m_editTimeOutUserDefined.Text = m_pingPageModel.Timeout.Value;
                m_editDelay.DisplayState = m_pingPageModel.AttemptDelay.DisplayState;
                m_editDelay.Text = m_pingPageModel.AttemptDelay.Value;
                m_editDataSize.DisplayState = m_pingPageModel.DataSize.DisplayState;
                m_editDataSize.Text = m_pingPageModel.DataSize.Value;
                m_editTTL.DisplayState = m_pingPageModel.TimeToLive.DisplayState;
                m_editTTL.Text = m_pingPageModel.TimeToLive.Value;
                m_editTOS.DisplayState = m_pingPageModel.TypeOfService.DisplayState;
                m_editTOS.Text = m_pingPageModel.TypeOfService.Value;
                m_cbAttemptsSelector.DisplayState = m_pingPageModel.ContinuousModeStatus.DisplayState;
                m_cbAttemptsSelector.SafeSelectedItem = m_pingPageModel.ContinuousModeStatus.Value;
                m_editAttempts.DisplayState = m_pingPageModel.AttemptCount.DisplayState;
                m_editAttempts.Text = m_pingPageModel.AttemptCount.Value;
                m_pingPageModel.UsingInterfaceStatusTyped.Value = true;
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }
        private void LoadPingControls()
        {
            m_cbAttemptsSelector.Items.Clear();
            _ = m_cbAttemptsSelector.Items.Add(m_pingPageModel.ContinuousModeStatus.Min);
            _ = m_cbAttemptsSelector.Items.Add(m_pingPageModel.ContinuousModeStatus.Max);

        }

        protected override void LoadStrings()
        {
            m_gbIP.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguagePing.ID, "Ping.IP");
            m_gbProcedure.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguagePing.ID, "Ping.Procedure");
            m_editIPAddress.LabelText = m_pingPageModel.DestinationIpAddress.Label;
            m_editIpv6Address.LabelText = m_pingPageModel.DestinationIpV6Address.Label;
            m_editTimeOutUserDefined.LabelText = m_pingPageModel.TimeoutItems.Label;
            m_editTimeOutUserDefined.LabelText = m_pingPageModel.Timeout.Label;
            m_editDelay.LabelText = m_pingPageModel.AttemptDelay.Label;
            m_editDataSize.LabelText = m_pingPageModel.DataSize.Label;
            m_cbAttemptsSelector.LabelText = m_pingPageModel.ContinuousModeStatus.Label;
            m_editFlowLabel.LabelText = m_pingPageModel.StringLoader.FlowLabel;
            m_editTTL.LabelText = m_pingPageModel.TimeToLive.Label;
            m_editTOS.LabelText = m_pingPageModel.TypeOfService.Label;
        }
        private void ValidateDestinationIpv6Address(object sender,
                                                    TextInputValidationArgs textInputValidationArgs)
        {
            ITextInputPresets presets = m_presetSettings.Ipv6AddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.DestinationIpAddress,
                                                    ref textInputValidationArgs,
                                                    ref presets);
        }

        private void ValidateDestinationIpAddress(object sender,
                                                  TextInputValidationArgs textInputValidationArgs)
        {
            ITextInputPresets presets = m_presetSettings.Ipv4AddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.DestinationIpAddress,
                                                    ref textInputValidationArgs,
                                                    ref presets);
        }

        private void ValidateFlowLabel(object sender,
                                       TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.FlowLabel,
                                                   ref textInputValidationArgs);
        }
        private void ValidateAttemptCount(object sender,
                                          TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.AttemptCount,
                                                   ref textInputValidationArgs);
        }

        private void ValidateAttemptDelay(object sender,
                                          TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.AttemptDelay,
                                                   ref textInputValidationArgs);
        }

        private void ValidateTimeout(object sender,
                                     TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.Timeout,
                                                   ref textInputValidationArgs);
        }

        private void ValidateTimeToLive(object sender,
                                        TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.TimeToLive,
                                                   ref textInputValidationArgs);
        }

        private void ValidateTypeOfService(object sender,
                                           TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.TypeOfService,
                                                   ref textInputValidationArgs);
        }

        private void ValidateDataSize(object sender,
                                      TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_pingPageModel.DataSize,
                                                   ref textInputValidationArgs);
        }

        private void SetVirtualKeyboard()
        {
            var virtualKeyboardFactory = new Ralsanex.Kernos.UI.Framework.TextInput.VirtualKeyboardFactory();

            m_editIPAddress.TextInputManager = virtualKeyboardFactory.CreateIpAddressTextInputManager(m_pingPageModel.DestinationIpAddress.Min,
                                                                                                      m_pingPageModel.DestinationIpAddress.Max,
                                                                                                      m_pingPageModel.DestinationIpAddress.Label,
                                                                                                      m_presetSettings.Ipv4AddressPresets,
                                                                                                      ValidateDestinationIpAddress);

            m_editIpv6Address.TextInputManager = virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_pingPageModel.DestinationIpV6Address.Min,
                                                                                                         m_pingPageModel.DestinationIpV6Address.Max,
                                                                                                         m_pingPageModel.DestinationIpV6Address.Label,
                                                                                                         m_presetSettings.Ipv6AddressPresets,
                                                                                                         ValidateDestinationIpv6Address);


            m_editFlowLabel.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
                                                                    Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.SevenDigitsMask,
                                                                    System.Convert.ToInt32(m_pingPageModel.FlowLabel.Min),
                                                                    System.Convert.ToInt32(m_pingPageModel.FlowLabel.Max),
                                                                    m_pingPageModel.StringLoader.FlowLabel,
                                                                    ValidateFlowLabel);

            m_editAttempts.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
                                                                Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.ThreeDigitsMask,
                                                                System.Convert.ToInt32(m_pingPageModel.AttemptCount.Min),
                                                                System.Convert.ToInt32(m_pingPageModel.AttemptCount.Max),
                                                                m_pingPageModel.ContinuousModeStatus.Label,
                                                                ValidateAttemptCount);

            m_editDelay.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
                                                                Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.FiveDigitsMask,
                                                                System.Convert.ToInt32(m_pingPageModel.AttemptDelay.Min),
                                                                System.Convert.ToInt32(m_pingPageModel.AttemptDelay.Max),
                                                                m_pingPageModel.AttemptDelay.Label,
                                                                ValidateAttemptDelay);

            m_editTimeOutUserDefined.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
                                                                Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.FiveDigitsMask,
                                                                System.Convert.ToInt32(m_pingPageModel.Timeout.Min),
                                                                System.Convert.ToInt32(m_pingPageModel.Timeout.Max),
                                                                m_pingPageModel.Timeout.Label,
                                                                ValidateTimeout);

            m_TTLkeyboardSettings = virtualKeyboardFactory.CreateIntegerTextInputManager(
                                                                (MaskStrings.ThreeDigitsMask),
                                                                System.Convert.ToInt32(m_pingPageModel.TimeToLive.Min),
                                                                System.Convert.ToInt32(m_pingPageModel.TimeToLive.Max),
                                                                m_pingPageModel.TimeToLive.Label,
                                                                ValidateTimeToLive);

            m_editTTL.TextInputManager = m_TTLkeyboardSettings;

            m_editDataSize.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
                                                                Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.FourDigitsMask,
                                                                System.Convert.ToInt32(m_pingPageModel.DataSize.Min),
                                                                System.Convert.ToInt32(m_pingPageModel.DataSize.Max),
                                                                m_pingPageModel.DataSize.Label,
                                                                ValidateDataSize);

            m_TOSkeyboardSettings = virtualKeyboardFactory.CreateHexadecimalTextInputManager(Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.Hexadecimal2,
                                                                m_pingPageModel.TypeOfService.Min,
                                                                m_pingPageModel.TypeOfService.Max,
                                                                m_pingPageModel.TypeOfService.Label,
                                                                ValidateTypeOfService);


            m_editTOS.TextInputManager = m_TOSkeyboardSettings;
        }

        private bool IsIPv6Addess(System.Net.IPAddress ipaddr)
        {

            byte[] bytes = ipaddr.GetAddressBytes();
            if (bytes.Length == 16)
            {
                return true;
            }
            return false;
        }

        private void SetIPAddress()
        {
            string ipAddr = m_pingPageModel.DestinationIpAddress.Value;
            bool IsIPv6;
            IsIPv6 = IsIPv6Addess(System.Net.IPAddress.Parse(ipAddr));

            if (IsIPv6 == true)
            {
                m_editIpv6Address.Text = ipAddr;
            }
            else
            {
                m_editIPAddress.Text = ipAddr;
            }
        }

        protected override void OnInitializeView()
        {
            m_pingPageModel = (Ralsanex.Protocol.Ping.Presentation.PingPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(Ralsanex.Protocol.Ping.Presentation.PingPageModel), 1));
            m_portPageModel = (Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel)PageModelProvider.GetPageModel(
                                                    new PageModelID(typeof(Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1));
            m_portPageModel.Request();
            m_pingPageModel.Request();
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
            m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
            m_globalization = WorkContext.Services.GetService<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>();

            base.OnInitializeView();
            SetVirtualKeyboard();
            UpdatePingControls();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if ((disposing)
                        && (components != null))
            {
                components.Dispose();
            }
            if ((disposing)
                        && (m_portPageModel != null))
            {
                m_portPageModel.Release();
                m_pingPageModel.Release();
                m_portPageModel = null;
            }
            base.Dispose(disposing);
        }
        #region Component_Designer generated code

        /// <summary>
        /// Required method for Designer support 
        /// !!! Do not modify the contents of this method with the code editor !!!
        /// </summary>
        private void InitializeComponent()
        {
            this.m_editIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editFlowLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFlowLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbProcedure = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_editAttempts = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblAttempts = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbAttemptsSelector = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_editDelay = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblDelay = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editTimeOutUserDefined = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTimeOut = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbIP = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_btnIPConfig = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_txtSourceIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblSourceIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editSourceLinkLocalIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_editSourceGlobalIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblSourceGlobalIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblTTL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editTTL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_editTOS = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTOS = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editDataSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblDataSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbProcedure.SuspendLayout();
            this.m_gbIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_editIpv6Address
            // 
            this.m_editIpv6Address.AvsRegistrationName = null;
            this.m_editIpv6Address.ControlIDString = "Ipv6Address";
            this.m_editIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editIpv6Address.Label = this.m_lblIpAddress;
            this.m_editIpv6Address.Location = new System.Drawing.Point(189, 90);
            this.m_editIpv6Address.Name = "m_editIpv6Address";
            this.m_editIpv6Address.Size = new System.Drawing.Size(295, 22);
            this.m_editIpv6Address.TabIndex = 8;
            this.m_editIpv6Address.TextInputManager = null;
            // 
            // m_lblIpAddress
            // 
            this.m_lblIpAddress.AutoSize = true;
            this.m_lblIpAddress.AvsRegistrationName = null;
            this.m_lblIpAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblIpAddress.ControlIDString = "IPAdderess";
            this.m_lblIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblIpAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblIpAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblIpAddress.Location = new System.Drawing.Point(8, 75);
            this.m_lblIpAddress.Name = "m_lblIpAddress";
            this.m_lblIpAddress.Size = new System.Drawing.Size(130, 14);
            this.m_lblIpAddress.TabIndex = 27;
            this.m_lblIpAddress.Text = "Destination IP Address";
            // 
            // m_lblIpv6Address
            // 
            this.m_lblIpv6Address.AutoSize = true;
            this.m_lblIpv6Address.AvsRegistrationName = null;
            this.m_lblIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblIpv6Address.ControlIDString = "IPv6AddressLabel";
            this.m_lblIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblIpv6Address.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblIpv6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblIpv6Address.Location = new System.Drawing.Point(8, 19);
            this.m_lblIpv6Address.Name = "m_lblIpv6Address";
            this.m_lblIpv6Address.Size = new System.Drawing.Size(119, 13);
            this.m_lblIpv6Address.TabIndex = 0;
            this.m_lblIpv6Address.Text = "IPv6 Address(IPv6 Editor)";
            // 
            // m_editFlowLabel
            // 
            this.m_editFlowLabel.AvsRegistrationName = null;
            this.m_editFlowLabel.ControlIDString = "EditFlowLabel";
            this.m_editFlowLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editFlowLabel.Label = this.m_lblFlowLabel;
            this.m_editFlowLabel.Location = new System.Drawing.Point(189, 191);
            this.m_editFlowLabel.Name = "m_editFlowLabel";
            this.m_editFlowLabel.Size = new System.Drawing.Size(110, 22);
            this.m_editFlowLabel.TabIndex = 17;
            this.m_editFlowLabel.TextInputManager = null;
            // 
            // m_lblFlowLabel
            // 
            this.m_lblFlowLabel.AvsRegistrationName = null;
            this.m_lblFlowLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFlowLabel.ControlIDString = "FlowLabel";
            this.m_lblFlowLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFlowLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFlowLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFlowLabel.Location = new System.Drawing.Point(8, 193);
            this.m_lblFlowLabel.Name = "m_lblFlowLabel";
            this.m_lblFlowLabel.Size = new System.Drawing.Size(130, 14);
            this.m_lblFlowLabel.TabIndex = 13;
            // 
            // m_gbProcedure
            // 
            this.m_gbProcedure.AvsRegistrationName = null;
            this.m_gbProcedure.ControlIDString = "ProcedureGroup";
            this.m_gbProcedure.Controls.Add(this.m_editAttempts);
            this.m_gbProcedure.Controls.Add(this.m_cbAttemptsSelector);
            this.m_gbProcedure.Controls.Add(this.m_lblAttempts);
            this.m_gbProcedure.Controls.Add(this.m_editDelay);
            this.m_gbProcedure.Controls.Add(this.m_editTimeOutUserDefined);
            this.m_gbProcedure.Controls.Add(this.m_lblDelay);
            this.m_gbProcedure.Controls.Add(this.m_lblTimeOut);
            this.m_gbProcedure.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbProcedure.Location = new System.Drawing.Point(5, 200);
            this.m_gbProcedure.Name = "m_gbProcedure";
            this.m_gbProcedure.Size = new System.Drawing.Size(602, 106);
            this.m_gbProcedure.TabIndex = 22;
            this.m_gbProcedure.TabStop = false;
            this.m_gbProcedure.Text = "Procedure";
            // 
            // m_editAttempts
            // 
            this.m_editAttempts.AvsRegistrationName = null;
            this.m_editAttempts.ControlIDString = "EditAttempts";
            this.m_editAttempts.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editAttempts.Label = this.m_lblAttempts;
            this.m_editAttempts.Location = new System.Drawing.Point(306, 75);
            this.m_editAttempts.Name = "m_editAttempts";
            this.m_editAttempts.Size = new System.Drawing.Size(105, 19);
            this.m_editAttempts.TabIndex = 28;
            this.m_editAttempts.TextInputManager = null;
            // 
            // m_lblAttempts
            // 
            this.m_lblAttempts.AutoSize = true;
            this.m_lblAttempts.AvsRegistrationName = null;
            this.m_lblAttempts.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAttempts.ControlIDString = "AttemptsLabel";
            this.m_lblAttempts.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblAttempts.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAttempts.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAttempts.Location = new System.Drawing.Point(8, 79);
            this.m_lblAttempts.Name = "m_lblAttempts";
            this.m_lblAttempts.Size = new System.Drawing.Size(59, 14);
            this.m_lblAttempts.TabIndex = 26;
            this.m_lblAttempts.Text = "Attempts";
            // 
            // m_cbAttemptsSelector
            // 
            this.m_cbAttemptsSelector.AvsRegistrationName = null;
            this.m_cbAttemptsSelector.BackColor = System.Drawing.Color.White;
            this.m_cbAttemptsSelector.ControlIDString = "AttemptsSelectorCombo";
            this.m_cbAttemptsSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbAttemptsSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAttemptsSelector.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbAttemptsSelector.FormattingEnabled = true;
            this.m_cbAttemptsSelector.Label = this.m_lblAttempts;
            this.m_cbAttemptsSelector.Location = new System.Drawing.Point(189, 75);
            this.m_cbAttemptsSelector.Name = "m_cbAttemptsSelector";
            this.m_cbAttemptsSelector.Size = new System.Drawing.Size(110, 23);
            this.m_cbAttemptsSelector.TabIndex = 27;
            this.m_cbAttemptsSelector.SelectionChangeCommitted += new System.EventHandler(this.m_cbAttemptsSelector_SelectionChangeCommitted);
            // 
            // m_editDelay
            // 
            this.m_editDelay.AvsRegistrationName = null;
            this.m_editDelay.ControlIDString = "EditDelay";
            this.m_editDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editDelay.Label = this.m_lblDelay;
            this.m_editDelay.Location = new System.Drawing.Point(189, 45);
            this.m_editDelay.Name = "m_editDelay";
            this.m_editDelay.Size = new System.Drawing.Size(110, 22);
            this.m_editDelay.TabIndex = 25;
            this.m_editDelay.TextInputManager = null;
            // 
            // m_lblDelay
            // 
            this.m_lblDelay.AutoSize = true;
            this.m_lblDelay.AvsRegistrationName = null;
            this.m_lblDelay.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDelay.ControlIDString = "DelayLabel";
            this.m_lblDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDelay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblDelay.Location = new System.Drawing.Point(8, 49);
            this.m_lblDelay.Name = "m_lblDelay";
            this.m_lblDelay.Size = new System.Drawing.Size(65, 14);
            this.m_lblDelay.TabIndex = 23;
            this.m_lblDelay.Text = "Delay (ms)";
            // 
            // m_editTimeOutUserDefined
            // 
            this.m_editTimeOutUserDefined.AvsRegistrationName = null;
            this.m_editTimeOutUserDefined.ControlIDString = "EditTimeOutUserDefined";
            this.m_editTimeOutUserDefined.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editTimeOutUserDefined.Label = this.m_lblTimeOut;
            this.m_editTimeOutUserDefined.Location = new System.Drawing.Point(189, 16);
            this.m_editTimeOutUserDefined.Name = "m_editTimeOutUserDefined";
            this.m_editTimeOutUserDefined.Size = new System.Drawing.Size(110, 22);
            this.m_editTimeOutUserDefined.TabIndex = 24;
            this.m_editTimeOutUserDefined.TextInputManager = null;
            // 
            // m_lblTimeOut
            // 
            this.m_lblTimeOut.AutoSize = true;
            this.m_lblTimeOut.AvsRegistrationName = null;
            this.m_lblTimeOut.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTimeOut.ControlIDString = "TimeOutLabel";
            this.m_lblTimeOut.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTimeOut.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTimeOut.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTimeOut.Location = new System.Drawing.Point(8, 20);
            this.m_lblTimeOut.Name = "m_lblTimeOut";
            this.m_lblTimeOut.Size = new System.Drawing.Size(82, 14);
            this.m_lblTimeOut.TabIndex = 22;
            this.m_lblTimeOut.Text = "Timeout (ms)";
            // 
            // m_gbIP
            // 
            this.m_gbIP.AvsRegistrationName = null;
            this.m_gbIP.ControlIDString = "IPGroup";
            this.m_gbIP.Controls.Add(this.m_btnIPConfig);
            this.m_gbIP.Controls.Add(this.m_txtSourceIpAddress);
            this.m_gbIP.Controls.Add(this.m_editSourceLinkLocalIpv6Address);
            this.m_gbIP.Controls.Add(this.m_editSourceGlobalIpv6Address);
            this.m_gbIP.Controls.Add(this.m_lblSourceGlobalIpv6Address);
            this.m_gbIP.Controls.Add(this.m_lblSourceIpAddress);
            this.m_gbIP.Controls.Add(this.m_lblTTL);
            this.m_gbIP.Controls.Add(this.m_editTTL);
            this.m_gbIP.Controls.Add(this.m_editTOS);
            this.m_gbIP.Controls.Add(this.m_lblTOS);
            this.m_gbIP.Controls.Add(this.m_editDataSize);
            this.m_gbIP.Controls.Add(this.m_lblDataSize);
            this.m_gbIP.Controls.Add(this.m_editIPAddress);
            this.m_gbIP.Controls.Add(this.m_lblIpAddress);
            this.m_gbIP.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbIP.Location = new System.Drawing.Point(5, 5);
            this.m_gbIP.Name = "m_gbIP";
            this.m_gbIP.Size = new System.Drawing.Size(602, 191);
            this.m_gbIP.TabIndex = 23;
            this.m_gbIP.TabStop = false;
            this.m_gbIP.Text = "IP";
            // 
            // m_btnIPConfig
            // 
            this.m_btnIPConfig.AvsRegistrationName = null;
            this.m_btnIPConfig.ControlIDString = "IPConfigButton";
            this.m_btnIPConfig.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnIPConfig.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnIPConfig.Label = null;
            this.m_btnIPConfig.Location = new System.Drawing.Point(492, 20);
            this.m_btnIPConfig.Name = "m_btnIPConfig";
            this.m_btnIPConfig.Size = new System.Drawing.Size(102, 32);
            this.m_btnIPConfig.TabIndex = 37;
            this.m_btnIPConfig.Text = "IP Config";
            this.m_btnIPConfig.UseVisualStyleBackColor = true;
            this.m_btnIPConfig.Click += new System.EventHandler(this.m_btnIPConfig_Click);
            // 
            // m_txtSourceIpAddress
            // 
            this.m_txtSourceIpAddress.AvsRegistrationName = null;
            this.m_txtSourceIpAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtSourceIpAddress.ControlIDString = "SourceIPAddress";
            this.m_txtSourceIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSourceIpAddress.Label = this.m_lblSourceIpAddress;
            this.m_txtSourceIpAddress.Location = new System.Drawing.Point(189, 20);
            this.m_txtSourceIpAddress.Name = "m_txtSourceIpAddress";
            this.m_txtSourceIpAddress.ReadOnly = true;
            this.m_txtSourceIpAddress.Size = new System.Drawing.Size(110, 22);
            this.m_txtSourceIpAddress.TabIndex = 36;
            this.m_txtSourceIpAddress.TabStop = false;
            this.m_txtSourceIpAddress.TextInputManager = null;
            // 
            // m_lblSourceIpAddress
            // 
            this.m_lblSourceIpAddress.AutoSize = true;
            this.m_lblSourceIpAddress.AvsRegistrationName = null;
            this.m_lblSourceIpAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSourceIpAddress.ControlIDString = "SourceIpAddressLabel";
            this.m_lblSourceIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSourceIpAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSourceIpAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSourceIpAddress.Location = new System.Drawing.Point(8, 23);
            this.m_lblSourceIpAddress.Name = "m_lblSourceIpAddress";
            this.m_lblSourceIpAddress.Size = new System.Drawing.Size(107, 14);
            this.m_lblSourceIpAddress.TabIndex = 35;
            this.m_lblSourceIpAddress.Text = "Source IP Address";
            // 
            // m_editSourceLinkLocalIpv6Address
            // 
            this.m_editSourceLinkLocalIpv6Address.AvsRegistrationName = null;
            this.m_editSourceLinkLocalIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_editSourceLinkLocalIpv6Address.ControlIDString = "Ipv6LinkAddress";
            this.m_editSourceLinkLocalIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editSourceLinkLocalIpv6Address.Label = this.m_lblSourceIpAddress;
            this.m_editSourceLinkLocalIpv6Address.Location = new System.Drawing.Point(189, 20);
            this.m_editSourceLinkLocalIpv6Address.Name = "m_editSourceLinkLocalIpv6Address";
            this.m_editSourceLinkLocalIpv6Address.ReadOnly = true;
            this.m_editSourceLinkLocalIpv6Address.Size = new System.Drawing.Size(295, 22);
            this.m_editSourceLinkLocalIpv6Address.TabIndex = 38;
            this.m_editSourceLinkLocalIpv6Address.TabStop = false;
            this.m_editSourceLinkLocalIpv6Address.TextInputManager = null;
            // 
            // m_editSourceGlobalIpv6Address
            // 
            this.m_editSourceGlobalIpv6Address.AvsRegistrationName = null;
            this.m_editSourceGlobalIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_editSourceGlobalIpv6Address.ControlIDString = "SourceGlobalIpv6Address";
            this.m_editSourceGlobalIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editSourceGlobalIpv6Address.Label = this.m_lblSourceGlobalIpv6Address;
            this.m_editSourceGlobalIpv6Address.Location = new System.Drawing.Point(189, 41);
            this.m_editSourceGlobalIpv6Address.Name = "m_editSourceGlobalIpv6Address";
            this.m_editSourceGlobalIpv6Address.ReadOnly = true;
            this.m_editSourceGlobalIpv6Address.Size = new System.Drawing.Size(295, 22);
            this.m_editSourceGlobalIpv6Address.TabIndex = 39;
            this.m_editSourceGlobalIpv6Address.TabStop = false;
            this.m_editSourceGlobalIpv6Address.TextInputManager = null;
            // 
            // m_lblSourceGlobalIpv6Address
            // 
            this.m_lblSourceGlobalIpv6Address.AutoSize = true;
            this.m_lblSourceGlobalIpv6Address.AvsRegistrationName = null;
            this.m_lblSourceGlobalIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSourceGlobalIpv6Address.ControlIDString = "SourceGlobalIpv6AddressLabel";
            this.m_lblSourceGlobalIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSourceGlobalIpv6Address.Font = new System.Drawing.Font("Tahoma",9.25F);
            this.m_lblSourceGlobalIpv6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSourceGlobalIpv6Address.Location = new System.Drawing.Point(8, 44);
            this.m_lblSourceGlobalIpv6Address.Name = "m_lblSourceGlobalIpv6Address";
            this.m_lblSourceGlobalIpv6Address.Size = new System.Drawing.Size(19, 16);
            this.m_lblSourceGlobalIpv6Address.TabIndex = 40;
            this.m_lblSourceGlobalIpv6Address.Text = "IP";
            // 
            // m_lblTTL
            // 
            this.m_lblTTL.AutoSize = true;
            this.m_lblTTL.AvsRegistrationName = null;
            this.m_lblTTL.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTTL.ControlIDString = "TitleLabel";
            this.m_lblTTL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTTL.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTTL.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTTL.Location = new System.Drawing.Point(8, 135);
            this.m_lblTTL.Name = "m_lblTTL";
            this.m_lblTTL.Size = new System.Drawing.Size(114, 14);
            this.m_lblTTL.TabIndex = 34;
            this.m_lblTTL.Text = "Time To Live (TTL)";
            // 
            // m_editTTL
            // 
            this.m_editTTL.AvsRegistrationName = null;
            this.m_editTTL.ControlIDString = "TitleEdit";
            this.m_editTTL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editTTL.Label = this.m_lblTTL;
            this.m_editTTL.Location = new System.Drawing.Point(189, 131);
            this.m_editTTL.Name = "m_editTTL";
            this.m_editTTL.Size = new System.Drawing.Size(110, 22);
            this.m_editTTL.TabIndex = 33;
            this.m_editTTL.TextInputManager = null;
            // 
            // m_editTOS
            // 
            this.m_editTOS.AvsRegistrationName = null;
            this.m_editTOS.ControlIDString = "TOS";
            this.m_editTOS.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editTOS.Label = this.m_lblTOS;
            this.m_editTOS.Location = new System.Drawing.Point(189, 161);
            this.m_editTOS.Name = "m_editTOS";
            this.m_editTOS.Size = new System.Drawing.Size(110, 22);
            this.m_editTOS.TabIndex = 32;
            this.m_editTOS.TextInputManager = null;
            // 
            // m_lblTOS
            // 
            this.m_lblTOS.AutoSize = true;
            this.m_lblTOS.AvsRegistrationName = null;
            this.m_lblTOS.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTOS.ControlIDString = "TOSLabel";
            this.m_lblTOS.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTOS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTOS.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTOS.Location = new System.Drawing.Point(8, 165);
            this.m_lblTOS.Name = "m_lblTOS";
            this.m_lblTOS.Size = new System.Drawing.Size(131, 14);
            this.m_lblTOS.TabIndex = 31;
            this.m_lblTOS.Text = "Type of Service (TOS)";
            // 
            // m_editDataSize
            // 
            this.m_editDataSize.AvsRegistrationName = null;
            this.m_editDataSize.ControlIDString = "DataSize";
            this.m_editDataSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editDataSize.Label = this.m_lblDataSize;
            this.m_editDataSize.Location = new System.Drawing.Point(189, 101);
            this.m_editDataSize.Name = "m_editDataSize";
            this.m_editDataSize.Size = new System.Drawing.Size(110, 22);
            this.m_editDataSize.TabIndex = 30;
            this.m_editDataSize.TextInputManager = null;
            // 
            // m_lblDataSize
            // 
            this.m_lblDataSize.AutoSize = true;
            this.m_lblDataSize.AvsRegistrationName = null;
            this.m_lblDataSize.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDataSize.ControlIDString = "DataSizeLabel";
            this.m_lblDataSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDataSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDataSize.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblDataSize.Location = new System.Drawing.Point(8, 105);
            this.m_lblDataSize.Name = "m_lblDataSize";
            this.m_lblDataSize.Size = new System.Drawing.Size(101, 14);
            this.m_lblDataSize.TabIndex = 29;
            this.m_lblDataSize.Text = "Data Size (Bytes)";
            // 
            // m_editIPAddress
            // 
            this.m_editIPAddress.AvsRegistrationName = null;
            this.m_editIPAddress.ControlIDString = "IPAddress";
            this.m_editIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editIPAddress.Label = this.m_lblIpAddress;
            this.m_editIPAddress.Location = new System.Drawing.Point(189, 71);
            this.m_editIPAddress.Name = "m_editIPAddress";
            this.m_editIPAddress.Size = new System.Drawing.Size(110, 22);
            this.m_editIPAddress.TabIndex = 28;
            this.m_editIPAddress.TextInputManager = null;
            // 
            // PingGlobalPage
            // 
            this.Controls.Add(this.m_gbIP);
            this.Controls.Add(this.m_gbProcedure);
            this.Name = "PingGlobalPage";
            this.Size = new System.Drawing.Size(624, 408);
            this.m_gbProcedure.ResumeLayout(false);
            this.m_gbProcedure.PerformLayout();
            this.m_gbIP.ResumeLayout(false);
            this.m_gbIP.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Control member declarations
        private A200CompUITextBox m_editIpv6Address;
        private A200CompUILabel m_lblIpv6Address;
        private A200CompUILabel m_lblFlowLabel;
        private A200CompUITextBox m_editFlowLabel;
        private A200CompUIGroupBox m_gbProcedure;
        private A200CompUILabel m_lblTimeOut;
        private A200CompUITextBox m_editAttempts;
        private A200CompUILabel m_lblAttempts;
        private A200CompUIComboBox m_cbAttemptsSelector;
        private A200CompUITextBox m_editDelay;
        private A200CompUILabel m_lblDelay;
        private A200CompUITextBox m_editTimeOutUserDefined;
        private A200CompUIGroupBox m_gbIP;
        private A200CompUILabel m_lblTTL;
        private A200CompUITextBox m_editTTL;
        private A200CompUITextBox m_editTOS;
        private A200CompUILabel m_lblTOS;
        private A200CompUITextBox m_editDataSize;
        private A200CompUILabel m_lblDataSize;
        private A200CompUITextBox m_editIPAddress;
        private A200CompUILabel m_lblIpAddress;
        private A200CompUIButton m_btnIPConfig;
        private A200CompUIReadOnlyTextBox m_txtSourceIpAddress;
        private A200CompUILabel m_lblSourceIpAddress;
        private A200CompUIReadOnlyTextBox m_editSourceLinkLocalIpv6Address;
        private A200CompUILabel m_lblSourceGlobalIpv6Address;
        private A200CompUIReadOnlyTextBox m_editSourceGlobalIpv6Address;
        #endregion        
    }
}
