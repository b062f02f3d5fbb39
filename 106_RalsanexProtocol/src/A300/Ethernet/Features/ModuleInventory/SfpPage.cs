/*
 * Shows the read-only inventory values of the plugged transceiver (device name, vendor, part
 * number, serial number, revision, connector, speed, type, wavelength, mode) taken from a module
 * inventory page model. OnInitializeView gets and requests the inventory and port page models,
 * reads the simplified test configuration, and fills the text boxes once; after that each
 * ModelChanged event from the inventory model refills them all. In the Ethernet through-mode
 * application type a second column for port 2 is shown and the group box is widened; otherwise
 * only the first column is filled. The inventory model answers for one port at a time, so every
 * read depends on the SetPageType call made before it.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory
{
    public partial class SfpPage : ProtocolPage
    {
        #region private variables

        /// <summary>
        /// Put in front of every displayed value except Mode, which is written as it comes.
        /// </summary>
        private const string ONESPACE_SEPRATOR = " ";

        /// <summary>
        /// Shared source of all field values; which port its properties describe is set by
        /// SetPageType. Requested in OnInitializeView, released and set to null in Dispose, whose
        /// null check on this field also guards the release of m_portPageModel.
        /// </summary>
        private ModuleInventoryPageModel m_moduleInventoryPageModel;
        /// <summary>
        /// Only used to show the port id in m_txtPort when not in through mode.
        /// </summary>
        private EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Its ApplicationType is checked on every refresh to choose the one-port or two-port
        /// layout.
        /// </summary>
        private ISimplifiedTestConfiguration m_simplifiedTestConfiguration;

        #endregion

        #region public methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public SfpPage()
        {
            // Only builds the controls; the page models are not assigned yet, so nothing here may
            // touch them.
            InitializeComponent();
        }

        /// <summary>
        /// Only the port-1 column is registered; the through-mode column and m_txtPort are not.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_txtID);
            RegisterControl(m_txtVendorName);
            RegisterControl(m_txtPartNo);
            RegisterControl(m_txtSerialNo);
            RegisterControl(m_txtRevisionNo);
            RegisterControl(m_txtConnectorType);
            RegisterControl(m_txtSpeed);
            RegisterControl(m_txtType);
            RegisterControl(m_txtWavelength);
            RegisterControl(m_txtMode); 
            base.RegisterControlsForAutomation();
        }
        #endregion

        #region private methods

        /// <summary>
        /// The subscription dereferences m_moduleInventoryPageModel, so this must run after
        /// OnInitializeView has assigned it, or it throws a null reference.
        /// </summary>
        protected override void RegisterForEvents() {
            Invalidate();
            Update();
            m_moduleInventoryPageModel.ModelChanged += m_moduleInventoryPageModel_ModelChanged;       
        }

        /// <summary>
        /// Only unsubscribes; the models requested in OnInitializeView are released in Dispose.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            m_moduleInventoryPageModel.ModelChanged -= m_moduleInventoryPageModel_ModelChanged;
        }

        private void m_moduleInventoryPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Any change in the model refills every field, not just the changed one.
            UpdateModuleInventoryControls();
        }

        private void UpdateModuleInventoryControls()
        {
            // Through mode fills both columns; any other application type fills only the first.
            if (m_simplifiedTestConfiguration.ApplicationType == EApplicationType.ApplicationTypeEthernetThroughmode)
            {
                m_pnlSFPThroughmode.Visible = true;
                // In through mode both port captions come from the localized port-1 and port-2
                // strings, not from the port model.
                m_txtPort.Text = string.Format(" {0} ", WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.PortId.PortId1"));
                m_txtPortTMode.Text = string.Format(" {0} ", WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.PortId.PortId2"));
                SetModuleInventoryControlsForThroughMode();
                // 598 is the designer width, wide enough for the hidden panel at x 347 with width
                // 243 (ends at 590).
                m_gbSfp.Width = 598;
            }
            else
            {
                SetModuleInventoryControls();

                m_pnlSFPThroughmode.Visible = false;
                // 355 cuts the group box just past the first column, which ends at 108 + 240 =
                // 348.
                m_gbSfp.Width = 355;
            }
        }

        private void SetModuleInventoryControls()
        {
            // Set before reading so the values are port 1's even if a through-mode pass left the
            // model on port 2.
            m_moduleInventoryPageModel.SetPageType(ESfpPageType.SfpPort1);
            // Outside through mode the caption is the port model's selected port id with a space
            // on each side.
            m_txtPort.Text = string.Format(" {0} ",m_portPageModel.PortId.SelectedValue);         
            m_txtID.DisplayState = m_moduleInventoryPageModel.DeviceName.DisplayState;
            m_txtID.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.DeviceName.Value;

            m_txtVendorName.DisplayState = m_moduleInventoryPageModel.VendorName.DisplayState;
            m_txtVendorName.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.VendorName.Value;

            m_txtPartNo.DisplayState = m_moduleInventoryPageModel.PartNumber.DisplayState;
            m_txtPartNo.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.PartNumber.Value;

            m_txtSerialNo.DisplayState = m_moduleInventoryPageModel.SerialNumber.DisplayState;
            m_txtSerialNo.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.SerialNumber.Value;

            m_txtRevisionNo.DisplayState = m_moduleInventoryPageModel.RevisionNumber.DisplayState;
            m_txtRevisionNo.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.RevisionNumber.Value;

            m_txtConnectorType.DisplayState = m_moduleInventoryPageModel.ConnectorType.DisplayState;
            m_txtConnectorType.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.ConnectorType.Value;

            m_txtSpeed.DisplayState = m_moduleInventoryPageModel.Speed.DisplayState;
            m_txtSpeed.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Speed.Value;

            m_txtType.DisplayState = m_moduleInventoryPageModel.Type.DisplayState;
            m_txtType.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Type.Value;

            m_txtWavelength.DisplayState = m_moduleInventoryPageModel.Wavelength.DisplayState;
            m_txtWavelength.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Wavelength.Value;
            m_txtMode.DisplayState = m_moduleInventoryPageModel.Mode.DisplayState;
            // Multiline box; Mode value has no leading space.
            m_txtMode.Text = m_moduleInventoryPageModel.Mode.Value;
        }

        private void SetModuleInventoryControlsForThroughMode()
        {
            
            // Set when column 2 has already been filled from the port-1 page, so the port-2 page
            // does not overwrite it.
            bool isOnlyPort2Present = false;
            // The model must point at port 1 before its Port value is compared below.
            m_moduleInventoryPageModel.SetPageType(ESfpPageType.SfpPort1);
            // Compared as the string "2". Example: the port-1 page reports "1", so column 1 is
            // filled; then the port-2 page reporting "2" fills column 2. If the port-2 page also
            // reports "1", column 2 is not touched and keeps its previous text and state.
            if (!m_moduleInventoryPageModel.Port.Value.Equals("2"))
            {                                
                SetModuleInventoryControlsForThroughMode1(ESfpPageType.SfpPort1);                            
            }
            else
            {
                // Only DisplayState changes here; the column-1 texts keep whatever they held
                // before.
                m_txtID.DisplayState = DisplayState.Unapplicable;
                m_txtVendorName.DisplayState = DisplayState.Unapplicable;
                m_txtPartNo.DisplayState = DisplayState.Unapplicable;
                m_txtSerialNo.DisplayState = DisplayState.Unapplicable;
                m_txtRevisionNo.DisplayState = DisplayState.Unapplicable;
                m_txtConnectorType.DisplayState = DisplayState.Unapplicable;
                m_txtSpeed.DisplayState = DisplayState.Unapplicable;
                m_txtType.DisplayState = DisplayState.Unapplicable;
                m_txtWavelength.DisplayState = DisplayState.Unapplicable;
                m_txtMode.DisplayState = DisplayState.Unapplicable;
               
                // The model is still on SfpPort1 here, so column 2 receives the values read from
                // the port-1 page.
                SetModuleInventoryControlsForThroughMode1(ESfpPageType.SfpPort2);
                isOnlyPort2Present = true;

            }

            // Leaves the model on port 2 when this method returns, whichever branch ran above.
            m_moduleInventoryPageModel.SetPageType(ESfpPageType.SfpPort2);

            // Skipped when the port-2 page reports "1" or when column 2 was already filled from
            // the port-1 page.
            if (!m_moduleInventoryPageModel.Port.Value.Equals("1") && !isOnlyPort2Present)
            {                
                SetModuleInventoryControlsForThroughMode1(ESfpPageType.SfpPort2);            
            }
        }


        /// <summary>
        /// The parameter picks only the target column; values come from whatever page type the
        /// model currently has, so the caller must call SetPageType first. Any other enum value
        /// writes nothing.
        /// </summary>
        private void SetModuleInventoryControlsForThroughMode1(ESfpPageType sfpPageType)
        {
            if (sfpPageType == ESfpPageType.SfpPort1)
            {
                m_txtID.DisplayState = m_moduleInventoryPageModel.DeviceName.DisplayState;
                m_txtID.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.DeviceName.Value;

                m_txtVendorName.DisplayState = m_moduleInventoryPageModel.VendorName.DisplayState;
                m_txtVendorName.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.VendorName.Value;

                m_txtPartNo.DisplayState = m_moduleInventoryPageModel.PartNumber.DisplayState;
                m_txtPartNo.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.PartNumber.Value;

                m_txtSerialNo.DisplayState = m_moduleInventoryPageModel.SerialNumber.DisplayState;
                m_txtSerialNo.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.SerialNumber.Value;

                m_txtRevisionNo.DisplayState = m_moduleInventoryPageModel.RevisionNumber.DisplayState;
                m_txtRevisionNo.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.RevisionNumber.Value;

                m_txtConnectorType.DisplayState = m_moduleInventoryPageModel.ConnectorType.DisplayState;
                m_txtConnectorType.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.ConnectorType.Value;

                m_txtSpeed.DisplayState = m_moduleInventoryPageModel.Speed.DisplayState;
                m_txtSpeed.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Speed.Value;

                m_txtType.DisplayState = m_moduleInventoryPageModel.Type.DisplayState;
                m_txtType.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Type.Value;

                m_txtWavelength.DisplayState = m_moduleInventoryPageModel.Wavelength.DisplayState;
                m_txtWavelength.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Wavelength.Value;

                m_txtMode.DisplayState = m_moduleInventoryPageModel.Mode.DisplayState;
                m_txtMode.Text = m_moduleInventoryPageModel.Mode.Value;
            }

            else if (sfpPageType == ESfpPageType.SfpPort2)
            {
                m_txtIDTMode.DisplayState = m_moduleInventoryPageModel.DeviceName.DisplayState;
                m_txtIDTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.DeviceName.Value;

                m_txtVendorNameTMode.DisplayState = m_moduleInventoryPageModel.VendorName.DisplayState;
                m_txtVendorNameTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.VendorName.Value;

                m_txtPartNoTMode.DisplayState = m_moduleInventoryPageModel.PartNumber.DisplayState;
                m_txtPartNoTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.PartNumber.Value;

                m_txtSerialNoTMode.DisplayState = m_moduleInventoryPageModel.SerialNumber.DisplayState;
                m_txtSerialNoTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.SerialNumber.Value;

                m_txtRevisionNoTMode.DisplayState = m_moduleInventoryPageModel.RevisionNumber.DisplayState;
                m_txtRevisionNoTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.RevisionNumber.Value;

                m_txtConnectorTypeTMode.DisplayState = m_moduleInventoryPageModel.ConnectorType.DisplayState;
                m_txtConnectorTypeTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.ConnectorType.Value;

                m_txtSpeedTMode.DisplayState = m_moduleInventoryPageModel.Speed.DisplayState;
                m_txtSpeedTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Speed.Value;

                m_txtTypeTMode.DisplayState = m_moduleInventoryPageModel.Type.DisplayState;
                m_txtTypeTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Type.Value;

                m_txtWavelengthTMode.DisplayState = m_moduleInventoryPageModel.Wavelength.DisplayState;
                m_txtWavelengthTMode.Text = ONESPACE_SEPRATOR + m_moduleInventoryPageModel.Wavelength.Value;

                m_txtModeTMode.DisplayState = m_moduleInventoryPageModel.Mode.DisplayState;
                m_txtModeTMode.Text = m_moduleInventoryPageModel.Mode.Value;
            }
        }

        /// <summary>
        /// Only the column-1 boxes get a LabelText from the model; the through-mode boxes are not
        /// set here.
        /// </summary>
        protected override void LoadStrings()
        {
            m_txtID.LabelText = m_moduleInventoryPageModel.DeviceName.Label;
            m_txtVendorName.LabelText = m_moduleInventoryPageModel.VendorName.Label;
            m_txtPartNo.LabelText = m_moduleInventoryPageModel.PartNumber.Label;
            m_txtSerialNo.LabelText = m_moduleInventoryPageModel.SerialNumber.Label;
            m_txtConnectorType.LabelText = m_moduleInventoryPageModel.ConnectorType.Label;
            m_txtSpeed.LabelText = m_moduleInventoryPageModel.Speed.Label;
            m_txtType.LabelText = m_moduleInventoryPageModel.Type.Label;
            m_txtWavelength.LabelText = m_moduleInventoryPageModel.Wavelength.Label;
            m_txtMode.LabelText = m_moduleInventoryPageModel.Mode.Label;
            m_txtRevisionNo.LabelText = m_moduleInventoryPageModel.RevisionNumber.Label;
            // The group box title depends on whether the transceiver capability reports SFP+
            // support; a missing provider or capability goes to Guard.ThrowIfParamNull instead of
            // reaching a null dereference.
            m_gbSfp.Text = IsSfpPlusTransceiverEnabled() ? m_moduleInventoryPageModel.StringLoader.SFPSFPPlusParameter : m_moduleInventoryPageModel.StringLoader.SFPParameter;
        }
        private bool IsSfpPlusTransceiverEnabled()
        {
            // The as cast gives null when the provider lacks this interface, which the next line
            // checks.
            ICompatibleAppScenarioPresentationModelProvider _modelProvider = PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
            Guard.ThrowIfParamNull(_modelProvider, "modelProvider");

            ITransceiverCapabilities capability =
                _modelProvider.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
            Guard.ThrowIfParamNull(capability, "capability");
            return capability.SfpPlusEnabled;
        }
        protected override void OnInitializeView()
        {
            // Both page models are requested here and released in Dispose, so each
            // Request has one matching Release.
            m_moduleInventoryPageModel = (ModuleInventoryPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ModuleInventoryPageModel), 1));
            m_moduleInventoryPageModel.Request();

            // Same page model ID index 1 as the inventory model; the port model is only read for
            // its PortId.
            m_portPageModel = (EthernetPortPageModel)this.PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_portPageModel.Request();

            // Direct casts, so a provider without IProtocolModelProviderProvider throws
            // InvalidCastException here.
            m_simplifiedTestConfiguration = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;

            base.OnInitializeView();
            // Needs all three fields set above; moving it before their assignment would throw a
            // null reference.
            UpdateModuleInventoryControls();

        }
        #endregion
    }
}
