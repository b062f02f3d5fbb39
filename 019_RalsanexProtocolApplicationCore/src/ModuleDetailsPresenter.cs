/*
 * Fills the module-details view. On view connect it writes the model name, serial number and build
 * version from the product manifest. On model connect it subscribes to the module inventory with
 * instant delivery. Each inventory delivery sets up the hardware-revision and calibration-date
 * fields according to the data state of the module description: it shows values, shows dashes,
 * greys the fields out or hides them.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class ModuleDetailsPresenter : DbModelApplicationViewPresenter
    {
        #region Construction
        public ModuleDetailsPresenter(IModuleDetailsView view,
                                      IModuleDetailsModelProvider modelProvider,
                                      IModelDistributionManagerFactory modelDistributionManager,
                                      IViewItemPresenterFactory viewItemPresenterFactory)
            :
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull((object)view, "view");
            Guard.ThrowIfParamNull((object)modelProvider, "modelProvider");
            // The view and model provider are checked for null before they are stored, so the
            // handlers below use them without further checks.
            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region DbModelApplicationViewPresenter overrides
        protected sealed override void OnApplicationConnectModels()
        {
            // ModuleInventoryReceivedHandler receives each delivery for the module inventory ID
            // immediately.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ModuleInventoryID).To(ModuleInventoryReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnApplicationConnectView()
        {
            // Throws when the manifest is null, before any view field has been written.
            Guard.ThrowIfParamNull(ModelProvider.ProtocolProductManifest, "ProtocolProductManifest");
            View.ModuleID.Text = ModelProvider.ProtocolProductManifest.ModuleManifest.ModelName;
            View.SerialNumber.Text = ModelProvider.ProtocolProductManifest.ModuleManifest.SerialNumber;
            View.SoftwareProductVersion.Text = ModelProvider.ProtocolProductManifest.BuildVersion.ToString();
        }
        #endregion

        #region Events
        private void ModuleInventoryReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A direct cast, so a delivery that is not IDbModInv throws InvalidCastException
            // instead of being skipped.
            var model = (IDbModInv) dataModel;

            switch (model.ModuleDescription.State)
            {
                case DataState.Readonly:
                    var data = model.ModuleDescription.Value;
                    View.AssemblyHardwareRevision.Enabled = true;
                    View.AssemblyHardwareRevision.Visible = true;
                    View.AssemblyHardwareRevision.ReadOnly = true;

                    View.CalibrationDate.Enabled = true;
                    View.CalibrationDate.Visible = true;
                    View.CalibrationDate.ReadOnly = true;

                    // Only the first description entry is shown. With an empty list the fields are
                    // enabled and read-only, but their text stays as it was.
                    if (data.Count > 0)
                    {
                        View.AssemblyHardwareRevision.Text = data[0].Revision;
                        // A new translator is created on each delivery to turn the stored
                        // calibration value into display text.
                        View.CalibrationDate.Text = new ValueTranslatorUintToDateTimeString().ValueToString(data[0].CalibrationDate);
                    }
                    
                    break;
                case DataState.Unsupported:
                    View.AssemblyHardwareRevision.Enabled = true;
                    View.AssemblyHardwareRevision.Visible = true;
                    View.AssemblyHardwareRevision.ReadOnly = true;
                    View.AssemblyHardwareRevision.Text = "--";

                    View.CalibrationDate.Enabled = true;
                    View.CalibrationDate.Visible = true;
                    View.CalibrationDate.ReadOnly = true;
                    View.CalibrationDate.Text = "--";
                    break;
                // Unavailable greys the fields out but leaves their text and read-only flag as set by the
                // last Readonly or Unsupported delivery.
                case DataState.Unavailable:
                    View.AssemblyHardwareRevision.Enabled = false;
                    View.AssemblyHardwareRevision.Visible = true;

                    View.CalibrationDate.Enabled = false;
                    View.CalibrationDate.Visible = true;
                    break;
                // Editable hides both fields and leaves their enabled flag, read-only flag and
                // text untouched.
                case DataState.Editable:
                    View.AssemblyHardwareRevision.Visible = false;
                    View.CalibrationDate.Visible = false;
                    break;
            }
        }
        #endregion

        #region Member Variables
        private IModuleDetailsView View { get; set; }
        private IModuleDetailsModelProvider ModelProvider { get; set; }
        #endregion
    }
}
