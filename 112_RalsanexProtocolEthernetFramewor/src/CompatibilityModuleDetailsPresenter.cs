/*
 * Fills a module-details view from a model provider. When the view connects, it writes the model
 * name, build version and serial number from the product manifest once. It then subscribes to the
 * module inventory clone. Each notification sets the hardware revision and calibration date fields
 * according to the inventory's object state.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class CompatibilityModuleDetailsPresenter : BaseObjectApplicationViewPresenter
    {
        /// <summary>
        /// The view interface.
        /// </summary>
        private IModuleDetailsView View { get; set; }

        /// <summary>
        /// The model provider for the presenter.
        /// </summary>
        private ICompatibilityModuleDetailsModelProvider ModelProvider { get; set; }

        public CompatibilityModuleDetailsPresenter(IModuleDetailsView view, ICompatibilityModuleDetailsModelProvider modelProvider, IInvokable invokable)
            : base(view, invokable)
        {
            // Both references are checked before they are stored, so the later callbacks
            // dereference View and ModelProvider without checks.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }
        
        /// <summary>
        /// Called when the base object connects the view.
        /// </summary>
        protected override void OnBaseObjectConnectView()
        {
            View.ModuleID.Text = ModelProvider.ProtocolProductManifest.ModuleManifest.ModelName;
            View.SoftwareProductVersion.Text = ModelProvider.ProtocolProductManifest.BuildVersion.ToString();
            var serialNumber = ModelProvider.ProtocolProductManifest.ModuleManifest.SerialNumber;
            // A null or empty serial number shows "--" rather than a blank field.
            View.SerialNumber.Text = String.IsNullOrEmpty(serialNumber) ? "--" : serialNumber;
        }

        /// <summary>
        /// Registers this object for notifications.
        /// </summary>
        protected sealed override void OnRegisterBaseObjectForNotification()
        {
            // Sealed, so subclasses cannot change which object is watched.
            // UpdateViewFromModuleInventoryClone is the callback for every change to the clone.
            RegisterBaseObjectForNotification(ModelProvider.ModuleInventoryClone, UpdateViewFromModuleInventoryClone);
        }

        ///<summary>
        /// Updates the view from the module inventory clone.
        ///</summary>
        ///<param name="baseObject">The base object.</param>
        private void UpdateViewFromModuleInventoryClone(IBaseObject baseObject)
        {
            // A direct cast, so a notified object that is not an IModuleInventory throws
            // InvalidCastException rather than being ignored.
            var moduleInventory = (IModuleInventory)baseObject;

            // Any state not listed below leaves both fields exactly as the last notification set
            // them.
            switch (moduleInventory.GetObjectState())
            {
                case EObjectState.ObjectStateReadOnly:
                {
                    var moduleDescriptionList = moduleInventory.ModuleDescriptionList;

                    View.AssemblyHardwareRevision.Enabled = true;
                    View.AssemblyHardwareRevision.Visible = true;
                    View.AssemblyHardwareRevision.ReadOnly = true;

                    View.CalibrationDate.Enabled = true;
                    View.CalibrationDate.Visible = true;
                    View.CalibrationDate.ReadOnly = true;

                    // Only the first description is read. A null or empty list leaves both fields
                    // shown and read-only but keeps their previous text.
                    if (moduleDescriptionList != null && moduleDescriptionList.Count > 0)
                    {
                        View.AssemblyHardwareRevision.Text = ((IModuleDescription)moduleDescriptionList[0]).Revision;

                        // The calibration date arrives as a COM currency value and is converted to
                        // a DateTime before it is formatted as text.
                        var calibrationDate = Utility.ConvertComCurrencyToDateTime(((IModuleDescription)moduleDescriptionList[0]).CalibrationDate);
                        View.CalibrationDate.Text = Utility.DateTimeToString(calibrationDate);
                    }
                }
                    break;

                // Unapplicable keeps both fields visible and read-only but replaces their text
                // with "--".
                case EObjectState.ObjectStateUnapplicable:
                    View.AssemblyHardwareRevision.Enabled = true;
                    View.AssemblyHardwareRevision.Visible = true;
                    View.AssemblyHardwareRevision.ReadOnly = true;
                    View.AssemblyHardwareRevision.Text = "--";

                    View.CalibrationDate.Enabled = true;
                    View.CalibrationDate.Visible = true;
                    View.CalibrationDate.ReadOnly = true;
                    View.CalibrationDate.Text = "--";
                    break;

                // Pending greys out both fields while keeping them visible. Their text and
                // ReadOnly flag stay as before, so a stale value may remain on screen.
                case EObjectState.ObjectStatePending:

                    View.AssemblyHardwareRevision.Enabled = false;
                    View.AssemblyHardwareRevision.Visible = true;

                    View.CalibrationDate.Enabled = false;
                    View.CalibrationDate.Visible = true;
                    break;

                // Unsupported only hides both fields. Their Enabled flag and text are left
                // untouched for a later state to overwrite.
                case EObjectState.ObjectStateUnsupported:
                    View.AssemblyHardwareRevision.Visible = false;
                    View.CalibrationDate.Visible = false;
                    break;
            }
        }//UpdateViewFromModuleInventoryClone
    }
}
