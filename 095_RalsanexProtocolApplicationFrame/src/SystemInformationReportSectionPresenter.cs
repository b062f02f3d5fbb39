/*
 * Fills the system information report view from the protocol product manifest and from module
 * inventory updates. The constructor rejects a null view or model provider and keeps both; the
 * base gets the same view plus the two factories. When the view connects, manifest fields are
 * copied once into the static rows. When models connect, a distribution order routes each module
 * inventory update to a handler that shows, dims or hides the hardware revision and calibration
 * date rows by data state.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.Framework
{
    public class SystemInformationReportSectionPresenter : DbModelApplicationViewPresenter
    {
        public SystemInformationReportSectionPresenter(ISystemInformationReportSectionView view,
                                                       ISystemInformationReportSectionModelProvider modelProvider,
                                                       IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                       IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private ISystemInformationReportSectionView View { get; set; }
        private ISystemInformationReportSectionModelProvider ModelProvider { get; set; }

        /// <summary>
        /// The guard throws on a null manifest before any row is written. The version row joins the
        /// name and the baseline package string with one space, so a name A and a baseline string
        /// 1.0 give "A 1.0". The software product version row uses the build version's ToString.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            Guard.ThrowIfParamNull(ModelProvider.ProtocolProductManifest, "ProtocolProductManifest");

            View.ProductName.Text = ModelProvider.ProtocolProductManifest.Name;
            View.ModuleSoftVersion.Text = string.Format("{0} {1}", ModelProvider.ProtocolProductManifest.Name,
                                                        ModelProvider.ProtocolProductManifest.BaselinePackageVersionString);
            View.ModuleId.Text = ModelProvider.ProtocolProductManifest.ModuleManifest.ModelName;
            View.SerialNumber.Text = ModelProvider.ProtocolProductManifest.ModuleManifest.SerialNumber;
            View.SoftwareProductVersion.Text = ModelProvider.ProtocolProductManifest.BuildVersion.ToString();
        }

        /// <summary>
        /// Adds one entry to the base's ModelDistributionOrder that sends the model with the
        /// provider's module inventory ID to ModuleInventoryReceivedHandler at the instant delivery
        /// rate. Sealed, so subclasses cannot replace this order by overriding.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ModuleInventoryID)
                                               .To(ModuleInventoryReceivedHandler)
                                               .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Casts the received object directly, so a model of another type throws
        /// InvalidCastException instead of being skipped. The module description's Value list is
        /// read only in the Readonly case.
        /// </summary>
        private void ModuleInventoryReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbModInv dbModInv = (IDbModInv)dataModel;

            // Readonly shows the values and Unsupported shows "--". Unavailable dims
            // the rows but keeps their text, and Editable hides them.
            switch (dbModInv.ModuleDescription.State)
            {
                case DataState.Readonly:
                    {
                        IList<IModuleDescriptionContainer> moduleDescriptionContainerList = dbModInv.ModuleDescription.Value;

                        // Enabling and showing the rows again undoes a preceding Unavailable or
                        // Editable update.
                        View.AsmHardwareRevisionValue.Enabled = true;
                        View.AsmHardwareRevisionValue.Visible = true;
                        // ReadOnly is set to true for these items in the Readonly and Unsupported
                        // branches, and no branch sets it back to false.
                        View.AsmHardwareRevisionValue.ReadOnly = true;
                        View.AsmHardwareRevision.Enabled = true;
                        View.AsmHardwareRevision.Visible = true;
                        View.AsmHardwareRevision.ReadOnly = true;

                        View.CalibrationDateValue.Enabled = true;
                        View.CalibrationDateValue.Visible = true;
                        View.CalibrationDateValue.ReadOnly = true;
                        View.CalibrationDate.Enabled = true;
                        View.CalibrationDate.Visible = true;
                        View.CalibrationDate.ReadOnly = true;

                        // May or may not be there currently
                        if (moduleDescriptionContainerList.Count > 0)
                        {
                            // Only the first container is shown and any further entries are
                            // ignored. With an empty list both texts keep whatever an earlier
                            // update wrote.
                            View.AsmHardwareRevisionValue.Text = moduleDescriptionContainerList[0].Revision;
                            
                            // A new translator is made on each update and turns the stored
                            // calibration value into display text.
                            ValueTranslatorUintToDateTimeString calDateConverter = new ValueTranslatorUintToDateTimeString();
                            View.CalibrationDateValue.Text = calDateConverter.ValueToString(moduleDescriptionContainerList[0].CalibrationDate);
                        }
                    }
                    break;
                case DataState.Unsupported:
                    {
                        View.AsmHardwareRevisionValue.Enabled = true;
                        View.AsmHardwareRevisionValue.Visible = true;
                        View.AsmHardwareRevisionValue.ReadOnly = true;
                        // Unlike the Readonly branch, the dash is written without reading any
                        // container list.
                        View.AsmHardwareRevisionValue.Text = "--";
                        View.AsmHardwareRevision.Enabled = true;
                        View.AsmHardwareRevision.Visible = true;
                        View.AsmHardwareRevision.ReadOnly = true;

                        View.CalibrationDateValue.Enabled = true;
                        View.CalibrationDateValue.Visible = true;
                        View.CalibrationDateValue.ReadOnly = true;
                        View.CalibrationDateValue.Text = "--";
                        View.CalibrationDate.Enabled = true;
                        View.CalibrationDate.Visible = true;
                        View.CalibrationDate.ReadOnly = true;

                        break;
                    }
                case DataState.Unavailable:
                    // ReadOnly is left as it was. A later Readonly or Unsupported update enables
                    // the items again.
                    View.AsmHardwareRevisionValue.Enabled = false;
                    View.AsmHardwareRevisionValue.Visible = true;
                    View.AsmHardwareRevision.Enabled = false;
                    View.AsmHardwareRevision.Visible = true;
                    
                    View.CalibrationDateValue.Enabled = false;
                    View.CalibrationDateValue.Visible = true;
                    View.CalibrationDate.Enabled = false;
                    View.CalibrationDate.Visible = true;

                    break;
                case DataState.Editable:
                    // Only Visible changes here. A later Readonly or Unavailable update makes the
                    // rows visible again.
                    View.AsmHardwareRevisionValue.Visible = false;
                    View.AsmHardwareRevision.Visible = false;

                    View.CalibrationDateValue.Visible = false;
                    View.CalibrationDate.Visible = false;

                    break;
                // Pending and unknown states leave the rows as the last update set them.
                case DataState.Pending:
                default:
                    break;
            }
        }
    }
}
