/*
 * Shows the SFP connector modules of a module inventory record in a view that has one set of
 * fields per port, for two ports. When models are connected, the presenter subscribes to the
 * inventory model ID given by the provider. Each delivery goes to a handler that checks the record
 * type and chooses a path by the number of modules. Zero modules put "--" in every field, one
 * fills port 1 and blanks port 2, and two fill both ports and turn on the dual-port display. Any
 * other count throws.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Client.Telecom {
    /// <summary>
    /// Implements PresenterCodeBase of type DbModelApplicationViewPresenter
    /// </summary>
    public class SfpPresenter : Ralsanex.Protocol.Application.Core.DbModelApplicationViewPresenter {
        
        /// <summary>
        /// Index into the SfpConnectorModule list for the first port; module 0 feeds every Port1
        /// view item.
        /// </summary>
        private const int PORT_1 = 0;
        
        /// <summary>
        /// Index of the second module, read only when the list holds exactly two entries.
        /// </summary>
        private const int PORT_2 = 1;
        
        /// <summary>
        /// Receives every Port1 and Port2 text this presenter writes; the same view is also handed
        /// to the base constructor.
        /// </summary>
        private readonly ISfpView m_view;
        
        /// <summary>
        /// Supplies the model ID that OnApplicationConnectModels subscribes to.
        /// </summary>
        private readonly ISfpModelProvider m_modelProvider;
        
        public SfpPresenter(ISfpView view, ISfpModelProvider modelProvider, Application.ModelServices.IModelDistributionManagerFactory modelDistributionManager, Application.ModelServices.IViewItemPresenterFactory viewItemPresenterFactory) : 
                base(view, modelDistributionManager, viewItemPresenterFactory) {
            // Only view and modelProvider are checked here; the two factories go to the base
            // constructor without a check in this class.
            Kernos.Framework.Core.Guard.ThrowIfParamNull(view, "view");
            Kernos.Framework.Core.Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            this.m_view = view;
            this.m_modelProvider = modelProvider;
        }
        
        protected override void OnApplicationConnectModels() {
            // Routes each delivery of the inventory model to ModuleInventoryHandler at the Instant
            // delivery rate.
            base.ModelDistributionOrder.Add(Application.ModelServices.Distribution.Of(this.m_modelProvider.ModuleInventoryID).To(this.ModuleInventoryHandler).At(Application.ModelServices.DeliveryRate.Instant));
        }
        
        private void ModuleInventoryHandler(Application.ModelServices.IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel) {
            Instrument.FrameworkTypes.Database.IDbModInv modInv = dataModel as Instrument.FrameworkTypes.Database.IDbModInv;
            // A delivery of any other IDbObject type stops here with an ApplicationException
            // before the view is touched.
            Kernos.Framework.Core.Guard.ThrowIfTrue(modInv == null, new System.ApplicationException("dataModel must be of type IDbModInv"));
            // Cleared first so that only the two-module branch leaves the dual-port display on;
            // for example, going from two modules to one turns it back off.
            this.m_view.DualPortEnabled = false;
            if ((modInv.SfpConnectorModule.Value.Count == 0)) {
                // With no modules, all 22 items show "--" and the handler returns.
                this.InitDefaultValues();
                return;
            }
            // With one module the port 1 items are written and the port 2 items are reset to
            // placeholders, so no text from an earlier delivery remains.
            if ((modInv.SfpConnectorModule.Value.Count == 1)) {
                this.InitDefaultValues();
                this.InitPort1Values(modInv);
                return;
            }
            if ((modInv.SfpConnectorModule.Value.Count == 2)) {
                // No reset is needed here because the two calls together overwrite all 22 items.
                this.InitPort1Values(modInv);
                this.InitPort2Values(modInv);
                this.m_view.DualPortEnabled = true;
                return;
            }
            // Reached for three or more modules; DualPortEnabled is already false, and the texts
            // from the previous delivery stay as they were.
            Kernos.Framework.Core.Guard.Throw(new System.ApplicationException("IDbModInv contains an invalid port number"));
        }
        
        /// <summary>
        /// Writes the "--" placeholder to the eleven items of each port, which is 22 items in all.
        /// </summary>
        private void InitDefaultValues() {
            this.m_view.SfpPort1ViewItem.Text = "--";
            this.m_view.ModuleIdPort1ViewItem.Text = "--";
            this.m_view.VendorNamePort1ViewItem.Text = "--";
            this.m_view.PartNumberPort1ViewItem.Text = "--";
            this.m_view.SerialNumberPort1ViewItem.Text = "--";
            this.m_view.RevisionNumberPort1ViewItem.Text = "--";
            this.m_view.ConnectorTypePort1ViewItem.Text = "--";
            this.m_view.SpeedPort1ViewItem.Text = "--";
            this.m_view.ReachTypePort1ViewItem.Text = "--";
            this.m_view.WaveLengthPort1ViewItem.Text = "--";
            this.m_view.FiberModePort1ViewItem.Text = "--";
            this.m_view.SfpPort2ViewItem.Text = "--";
            this.m_view.ModuleIdPort2ViewItem.Text = "--";
            this.m_view.VendorNamePort2ViewItem.Text = "--";
            this.m_view.PartNumberPort2ViewItem.Text = "--";
            this.m_view.SerialNumberPort2ViewItem.Text = "--";
            this.m_view.RevisionNumberPort2ViewItem.Text = "--";
            this.m_view.ConnectorTypePort2ViewItem.Text = "--";
            this.m_view.SpeedPort2ViewItem.Text = "--";
            this.m_view.ReachTypePort2ViewItem.Text = "--";
            this.m_view.WaveLengthPort2ViewItem.Text = "--";
            this.m_view.FiberModePort2ViewItem.Text = "--";
        }
        
        /// <summary>
        /// Copies the eleven text fields of module 0 into the matching Port1 items; the handler
        /// calls it only when the list holds one or two entries.
        /// </summary>
        private void InitPort1Values(Instrument.FrameworkTypes.Database.IDbModInv modInv) {
            this.m_view.SfpPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].PortNumber;
            this.m_view.ModuleIdPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].HostingModuleShortName;
            this.m_view.VendorNamePort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].Vendor;
            this.m_view.PartNumberPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].PartNumber;
            this.m_view.SerialNumberPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].SerialNumber;
            this.m_view.RevisionNumberPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].Revision;
            this.m_view.ConnectorTypePort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].ConnectorType;
            this.m_view.SpeedPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].Speed;
            this.m_view.ReachTypePort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].ReachType;
            this.m_view.WaveLengthPort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].Wavelength;
            this.m_view.FiberModePort1ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_1].FiberMode;
        }
        
        /// <summary>
        /// Applies the same field mapping to module 1, which needs a list of at least two entries;
        /// only the two-module branch makes this call.
        /// </summary>
        private void InitPort2Values(Instrument.FrameworkTypes.Database.IDbModInv modInv) {
            this.m_view.SfpPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].PortNumber;
            this.m_view.ModuleIdPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].HostingModuleShortName;
            this.m_view.VendorNamePort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].Vendor;
            this.m_view.PartNumberPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].PartNumber;
            this.m_view.SerialNumberPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].SerialNumber;
            this.m_view.RevisionNumberPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].Revision;
            this.m_view.ConnectorTypePort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].ConnectorType;
            this.m_view.SpeedPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].Speed;
            this.m_view.ReachTypePort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].ReachType;
            this.m_view.WaveLengthPort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].Wavelength;
            this.m_view.FiberModePort2ViewItem.Text = modInv.SfpConnectorModule.Value[PORT_2].FiberMode;
        }
    }
}
