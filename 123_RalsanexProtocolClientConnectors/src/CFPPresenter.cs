/*
 * Presenter that fills a CFP module information view from the instrument's module inventory. When
 * models connect, OnApplicationConnectModels registers ModuleInventoryHandler for the provider's
 * inventory model ID. The handler counts the SfpConnectorModule entries in the inventory. With no
 * entries it writes '--' placeholders, with one it copies that entry's details, and with more it
 * throws. The constructor checks the view and provider for null once and keeps them for the
 * presenter's lifetime.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.ReportResources;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Connectors
{
   public class CFPPresenter : DbModelApplicationViewPresenter
   {
        /// <summary>
        /// Index of the single SfpConnectorModule entry read by InitPortValues; the handler uses it
        /// only when the list holds exactly one entry.
        /// </summary>
        private const int Port1 = 0;

        private ICfpView View { get; set; }
        private ICfpModelProvider ModelProvider { get; set; }

        public CFPPresenter(ICfpView view, ICfpModelProvider modelProvider,
                                   IModelDistributionManagerFactory modelDistributionManager,
                                   IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {

        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ModuleInventoryID).To(ModuleInventoryHandler).At(DeliveryRate.Instant));
        }
        
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void ModuleInventoryHandler(IModelID modelID, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // A model of any other type makes the cast yield null, and Guard turns that into an
            // ApplicationException before the list is read.
            IDbModInv modInv = dataModel as IDbModInv;
            Guard.ThrowIfTrue(modInv == null, new ApplicationException("dataModel must be of type IDbModInv"));

            // The entry count selects the display: 0 puts '--' in all twelve fields, 1 shows the
            // entry at Port1, and 2 or more is rejected as an invalid port number.
            switch (modInv.SfpConnectorModule.Value.Count)
            {
                case 0:
                    InitDefaultValues();
                    break;

                case 1:
                    InitPortValues(modInv);
                    break;

                default:
                    Guard.Throw(new ApplicationException("IDbModInv contains an invalid port number"));
                    break;
            }
        }

        private void InitDefaultValues()
        {
            View.ModuleId.Text = "--";
            View.VendorName.Text = "--";
            View.PartNumber.Text = "--";
            View.SerialNumber.Text = "--";
            View.Revision.Text = "--";
            View.ConnectorType.Text = "--";
            View.Speed.Text = "--";
            View.Type.Text = "--";
            View.PowerClass.Text = "--";
            View.LaneRatioType.Text = "--";
            View.WDMType.Text = "--";
            View.CLEIPresence.Text = "--";
        }

        /// <summary>
        /// Writes eight fields from entry 0. PowerClass, LaneRatioType, WDMType and CLEIPresence
        /// are not written here, so they keep whatever text they already had.
        /// </summary>
        private void InitPortValues(IDbModInv modInv)
        {
            View.ModuleId.Text = modInv.SfpConnectorModule.Value[Port1].HostingModuleShortName;
            View.VendorName.Text = modInv.SfpConnectorModule.Value[Port1].Vendor;
            View.PartNumber.Text = modInv.SfpConnectorModule.Value[Port1].PartNumber;
            View.SerialNumber.Text = modInv.SfpConnectorModule.Value[Port1].SerialNumber;
            View.Revision.Text = modInv.SfpConnectorModule.Value[Port1].Revision;
            View.ConnectorType.Text = modInv.SfpConnectorModule.Value[Port1].ConnectorType;
            View.Speed.Text = modInv.SfpConnectorModule.Value[Port1].Speed;
            View.Type.Text = modInv.SfpConnectorModule.Value[Port1].ReachType;
        }
    }
}
