/*
 * Drives a DSn/PDH muxed configuration report view from database models, using the transmit
 * mapping in the layout parameters to decide which fractional child presenter, framing list and
 * model subscriptions to set up. The constructor registers either the E0 or the DS0 fractional
 * child presenter. OnRegisterViewItemPresenter then creates the channel-entry and framing
 * view-item presenters, and OnApplicationConnectModels subscribes to the setup model and the
 * matching receive configuration model. Configuration handlers push framing and the fractional
 * section flag into the view as each model arrives, while the setup handler only stores the new
 * setup and raises a flag. OnEndShipmentDelivery consumes that flag once per shipment to write the
 * channel position and refresh the section layout.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.ViewModels;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using System;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class CoupledDsnPdhMuxedConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        private ICoupledDSnPDHMuxedReportView m_view;
        /// <summary>
        /// Holds the setup from the most recent setup delivery; OnEndShipmentDelivery reads its
        /// Position, and derived classes can read it through the protected getter.
        /// </summary>
        protected IDbDsnPdhSetup DsnPdhSetup { get; private set; }
        private IDsnPdhTxRxSetupReportModelProvider m_modelProvider;

        /// <summary>
        /// At most one of the three framing presenters is created, depending on the mapping; the
        /// others stay null, and all of them are cleared on disconnect.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingPresenter;
        private IDbDataValueTextViewItemPresenter m_channelEntryPresenter;

        /// <summary>
        /// Set by OnDsnPdhSetupChanged and cleared in OnEndShipmentDelivery, so any number of setup
        /// deliveries within one shipment cause a single position write and layout refresh.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;

        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        public CoupledDsnPdhMuxedConfigurationReportPresenter(ICoupledDSnPDHMuxedReportView view,
                                                              IDsnPdhTxRxSetupReportModelProvider modelProvider,
                                                              IFractionalReportPresenterFactory fractionalPresenterFactory, 
                                                              IModelDistributionManagerFactory modelDistributionManager,
                                                              ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                              IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,
                                                              IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Each of these guards throws before any field is set or any child presenter is
            // registered.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
            Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;

            // Ds3E1 is matched by the first test along with every PDH mapping, so it gets the E0
            // fractional presenter before the IsDsn test is reached; a mapping that matches
            // neither test registers no fractional child.
            if (DsnPdhUtil.IsPdh(m_layoutParam.DsnPdhMappingTx) ||
                m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1)
            {
                RegisterChildPresenter(fractionalPresenterFactory.CreateE0FractionalConfigAppControlPresenter(m_view.E0FractionalConfigurationReportView,
                                                                                                             m_modelProvider.E0FractionalConfigReportModelProvider,
                                                                                                             fractionalConfigLayoutParam));
            }
            else if (DsnPdhUtil.IsDsn(m_layoutParam.DsnPdhMappingTx))
            {
                RegisterChildPresenter(fractionalPresenterFactory.CreateDs0FractionalConfigAppControlPresenter(m_view.Ds0FractionalConfigurationReportView,
                                                                                                               m_modelProvider.Ds0FractionalConfigReportModelProvider,
                                                                                                               fractionalConfigLayoutParam));
            }
        }

        /// <summary>
        /// Each mapping handled here gets a channel-entry presenter with the DSn/PDH channel
        /// translator and one framing presenter whose valid list matches the tributary: DS1 for
        /// Ds3Ds1, E3 for E4E3, and E1 for Ds3E1, E3E2E1 and E4E3E2E1. Any other mapping falls
        /// through with no presenters, so the fields stay null.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_view.ChannelEntry, new ValueTranslatorDsnPdhChannel());
                    m_ds1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_ds1FramingPresenter);
                    break;
                case DsnPdhMapping.Ds3E1:
                    m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_view.ChannelEntry, new ValueTranslatorDsnPdhChannel());
                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    break;
                case DsnPdhMapping.E4E3:
                    m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_view.ChannelEntry, new ValueTranslatorDsnPdhChannel());
                    m_e3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhE3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e3FramingPresenter);
                    break;
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_view.ChannelEntry, new ValueTranslatorDsnPdhChannel());
                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    break;
            }
        }

        /// <summary>
        /// Drops only the view-item presenter references; the pending flag and DsnPdhSetup keep
        /// their values.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_e3FramingPresenter = null;
            m_ds1FramingPresenter = null;
            m_channelEntryPresenter = null;
        }

        /// <summary>
        /// The cases mirror OnRegisterViewItemPresenter. Each configuration handler subscribed here
        /// calls its framing presenter without a null check, so a mapping must create that
        /// presenter there before it subscribes to the matching configuration model. Mappings
        /// outside these cases subscribe to nothing.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    // For Ds3Ds1 the setup model is added before the configuration model, the
                    // reverse of the order in the other cases.
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E4E3:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                    break;
            }
        }

        /// <summary>
        /// Runs after a shipment of model deliveries and applies the setup change here, once.
        /// Example: two setup deliveries in one shipment leave the second setup in DsnPdhSetup, and
        /// only that setup's Position is written.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnPdhSetupStatusChanged)
            {
                // The channel-entry presenter is null for mappings that
                // OnRegisterViewItemPresenter does not handle and after disconnect; in those cases
                // the position is skipped but the layout still refreshes.
                if (m_channelEntryPresenter != null)
                {
                    m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }
                m_view.UpdateReportSectionLayout();
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        /// <summary>
        /// A model of any type other than IDbDs1ConfigurationRx makes the guard throw
        /// ApplicationException before the view is touched.
        /// </summary>
        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbDs1ConfigurationRx ds1Config = dataModel as IDbDs1ConfigurationRx;
            
            Guard.ThrowIfTrue(ds1Config == null, 
                new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // The flag is taken straight from FractionalStatus.Value; the view adds the DS0
            // section for true and removes it for false.
            m_view.AddDs0Section = ds1Config.FractionalStatus.Value;
            m_ds1FramingPresenter.SetDbData(ds1Config.Framing);
        }

        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE1ConfigurationRx e1Config = dataModel as IDbE1ConfigurationRx;

            Guard.ThrowIfTrue(e1Config == null, 
                new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            // Same pattern as OnDs1ConfigChanged, except that the fractional status drives the E0
            // section instead of the DS0 section.
            m_view.AddE0Section = e1Config.FractionalStatus.Value;
            m_e1FramingPresenter.SetDbData(e1Config.Framing);
        }

        private void OnE3ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE3ConfigurationRx e3Config = dataModel as IDbE3ConfigurationRx;

            Guard.ThrowIfTrue(e3Config == null,
                new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            // No fractional section flag is set for E3; only the framing is forwarded.
            m_e3FramingPresenter.SetDbData(e3Config.Framing);
        }

        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;

            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            // Nothing reaches the view here; the stored setup and this flag are consumed in
            // OnEndShipmentDelivery.
            m_dsnPdhSetupStatusChanged = true;
        }
    }
}
