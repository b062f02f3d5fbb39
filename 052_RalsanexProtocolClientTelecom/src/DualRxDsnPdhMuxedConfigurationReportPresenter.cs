/*
 * Presents a receive-side DS-n/PDH muxed configuration report: the transmit mapping from the
 * layout parameter decides which child fractional presenter, which view-item presenters and which
 * model subscriptions exist. Model updates arrive through the handlers registered in
 * OnApplicationConnectModels, each casting the delivered object and pushing one value into the
 * matching view-item presenter. The DSN/PDH setup update is only recorded when it arrives, and its
 * channel position is applied in OnEndShipmentDelivery, which also relabels and re-lays out the
 * view. The presenter fields are created by OnRegisterViewItemPresenter and cleared by
 * OnApplicationDisconnectModels, so handlers depend on the same mapping having driven both.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Reads every value from receive-side models, while the layout is chosen by the transmit
    /// mapping m_layoutParam.DsnPdhMappingTx, which is read but never changed here.
    /// </summary>
    public class DualRxDsnPdhMuxedConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        private readonly IDualRxDSnPDHMuxedReportView m_view;
        private readonly IDualRxMuxedSetupModelProvider m_modelProvider;
        /// <summary>
        /// Each presenter field below stays null unless the current mapping's case in
        /// OnRegisterViewItemPresenter creates it. For example, the Ds3 mapping leaves both
        /// secondary framing presenters and the channel presenter null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_primaryDs3FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_primaryDs1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E1Framing> m_secondaryE1FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_secondaryDs1FramingPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_primaryLineCodingPresenter;
        private IDbDataDsnPdhChannelViewItemPresenter m_secondaryChannelEntryPresenter;
        /// <summary>
        /// Set by OnDsnPdhSetupChanged and cleared in OnEndShipmentDelivery once the channel
        /// position has been pushed, so the position is applied at most once per shipment.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;
        /// <summary>
        /// Holds the last setup delivered. Its Position is read only at the end of a shipment in
        /// which the flag above was set.
        /// </summary>
        private IDbDsnPdhSetup DsnPdhSetup { get; set; }
        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        public DualRxDsnPdhMuxedConfigurationReportPresenter(
            IDualRxDSnPDHMuxedReportView view,
            IDualRxMuxedSetupModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IFractionalReportPresenterFactory fractionalPresenterFactory,
            IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // fractionalConfigLayoutParam and fractionalPresenterFactory are checked here because
            // only the constructor uses them, to build the child presenter.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
            Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;

            // Register child presenters
            if (DsnPdhUtil.IsPdh(m_layoutParam.DsnPdhMappingTx) || m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1)
            {
                // PDH mappings and Ds3E1 get the E0 fractional child. The early return means at
                // most one fractional child is registered, even if the DSN test below would also
                // match.
                RegisterChildPresenter(fractionalPresenterFactory.CreateE0FractionalConfigAppControlPresenter(
                    m_view.E0FractionalConfigurationReportView, m_modelProvider.E0FractionalConfigReportModelProvider, fractionalConfigLayoutParam));
                return;
            }

            // A mapping that passes neither test registers no fractional child presenter.
            if (DsnPdhUtil.IsDsn(m_layoutParam.DsnPdhMappingTx))
            {
                RegisterChildPresenter(fractionalPresenterFactory.CreateDs0FractionalConfigAppControlPresenter(
                    m_view.Ds0FractionalConfigurationReportView, m_modelProvider.Ds0FractionalConfigReportModelProvider, fractionalConfigLayoutParam));
            }
        }

        /// <summary>
        /// Creates and registers only the view-item presenters that the current mapping's view
        /// shows. Mappings without a secondary layer (Ds3, Ds1) get just line coding and primary
        /// framing. A mapping outside these four cases creates none.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, new ValidListReferenceLineCoding().ReferenceList);
                    // The Primaryframing control is bound to DS3 framing here but to DS1 framing
                    // for Ds1. That is why there are two separate primary
                    // framing presenters.
                    m_primaryDs3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Primaryframing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    m_secondaryChannelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.SecondaryChannelEntry, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker);
                    m_secondaryDs1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.SecondaryFraming, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);

                    RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                    RegisterViewItemPresenter(m_primaryDs3FramingPresenter);
                    RegisterViewItemPresenter(m_secondaryChannelEntryPresenter);
                    RegisterViewItemPresenter(m_secondaryDs1FramingPresenter);
                    break;

                // Same layout as Ds3Ds1, except that SecondaryFraming is bound to the E1 framing
                // list instead of DS1.
                case DsnPdhMapping.Ds3E1:
                    m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, new ValidListReferenceLineCoding().ReferenceList);
                    m_primaryDs3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Primaryframing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
                    m_secondaryChannelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.SecondaryChannelEntry, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker);
                    m_secondaryE1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.SecondaryFraming, new ValidListReferenceDsnPdhE1Framing().ReferenceList);

                    RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                    RegisterViewItemPresenter(m_primaryDs3FramingPresenter);
                    RegisterViewItemPresenter(m_secondaryChannelEntryPresenter);
                    RegisterViewItemPresenter(m_secondaryE1FramingPresenter);
                    break;

                case DsnPdhMapping.Ds3:
                    m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, new ValidListReferenceLineCoding().ReferenceList);
                    m_primaryDs3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Primaryframing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);

                    RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                    RegisterViewItemPresenter(m_primaryDs3FramingPresenter);
                    break;
                case DsnPdhMapping.Ds1:
                    m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, new ValidListReferenceLineCoding().ReferenceList);
                    m_primaryDs1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Primaryframing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);

                    RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                    RegisterViewItemPresenter(m_primaryDs1FramingPresenter);
                    break;
            }
        }

        /// <summary>
        /// Drops every presenter reference. Only OnRegisterViewItemPresenter assigns them again, so
        /// a handler firing in between would meet null fields.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_primaryDs3FramingPresenter = null;
            m_primaryDs1FramingPresenter = null;
            m_secondaryE1FramingPresenter = null;
            m_secondaryDs1FramingPresenter = null;
            m_primaryLineCodingPresenter = null;
            m_secondaryChannelEntryPresenter = null;
        }

        /// <summary>
        /// Subscribes the handlers that match the mapping, with instant delivery. The Rx electrical
        /// connector subscription is added for every mapping, and its handler relies on the
        /// line-coding presenter that each of the four mapping cases creates.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorTxRxSetupModelProvider.ElectricalConnectorSetupRxID)
                .To(OnRxElectricalConfigurationReceivedHandler)
                .At(DeliveryRate.Instant));

            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    // Ds3Ds1 listens to DS3 for primary framing, DS1 for secondary framing and the
                    // Ds0 section, and the DSN/PDH setup for the channel entry. These are the same
                    // presenters its register case creates.
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds3ConfigurationRxID)
                        .To(OnDs3ConfigChanged).At(DeliveryRate.Instant));

                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds1ConfigurationRxID)
                        .To(OnDs1ConfigChanged)
                        .At(DeliveryRate.Instant));

                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.DsnPdhSetupID)
                        .To(OnDsnPdhSetupChanged)
                        .At(DeliveryRate.Instant));
                    break;
                // Mirrors Ds3Ds1 but takes secondary data from the E1 configuration, which feeds
                // the E1 framing presenter and the E0 section flag.
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds3ConfigurationRxID)
                       .To(OnDs3ConfigChanged).At(DeliveryRate.Instant));

                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.E1ConfigurationRxID)
                       .To(OnE1ConfigChanged)
                       .At(DeliveryRate.Instant));

                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.DsnPdhSetupID)
                        .To(OnDsnPdhSetupChanged)
                        .At(DeliveryRate.Instant));
                    break;
                // Single-layer mappings subscribe to one layer configuration and no setup, so
                // OnDsnPdhSetupChanged never runs for them.
                case DsnPdhMapping.Ds3:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds3ConfigurationRxID)
                        .To(OnDs3ConfigChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds1ConfigurationRxID)
                        .To(OnDs1ConfigChanged)
                        .At(DeliveryRate.Instant));
                    break;
            }
        }

        /// <summary>
        /// Runs after a shipment of model updates. The setup handler only records the new setup, so
        /// the channel position is applied here once, after all updates in the shipment have
        /// arrived.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnPdhSetupStatusChanged)
            {
                // The channel entry presenter exists only for Ds3Ds1 and Ds3E1, which are also the
                // only mappings that subscribe to the setup, so this check skips it for the other
                // mappings.
                if (m_secondaryChannelEntryPresenter != null)
                {
                    m_secondaryChannelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }
                m_dsnPdhSetupStatusChanged = false;
            }

            // Captions and layout are refreshed at the end of every shipment, whether or not the
            // setup changed.
            AdjustLayoutStrings(m_layoutParam.DsnPdhMappingTx, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor);
            m_view.UpdateLayout(m_layoutParam.DsnPdhMappingTx);
        }

        /// <summary>
        /// Builds the label captions by inserting a layer caption from the globalization processor
        /// into the resource format strings. For example, with Ds3E1 the primary labels use
        /// Ds3Caption and the secondary channel and framing labels use E1Caption. Ds3 and Ds1 leave
        /// all labels unchanged.
        /// </summary>
        private void AdjustLayoutStrings(DsnPdhMapping mappingType, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            var value = mappingType;
            switch (value)
            {
                case DsnPdhMapping.Ds3Ds1:
                    m_view.PrimaryLineCodingLabel.Text = string.Format(LanguageResources.InterfaceLineCodingCaption, layerAndMappingGlobalizationProcessor.Ds3Caption);
                    m_view.PrimaryframingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, layerAndMappingGlobalizationProcessor.Ds3Caption);
                    m_view.SecondaryChannelEntryLabel.Text = string.Format(LanguageResources.InterfaceChannelCaption, layerAndMappingGlobalizationProcessor.Ds1Caption);
                    m_view.SecondaryFramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, layerAndMappingGlobalizationProcessor.Ds1Caption);
                    break;
                case DsnPdhMapping.Ds3E1:
                    m_view.PrimaryLineCodingLabel.Text = string.Format(LanguageResources.InterfaceLineCodingCaption, layerAndMappingGlobalizationProcessor.Ds3Caption);
                    m_view.PrimaryframingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, layerAndMappingGlobalizationProcessor.Ds3Caption);
                    m_view.SecondaryChannelEntryLabel.Text = string.Format(LanguageResources.InterfaceChannelCaption, layerAndMappingGlobalizationProcessor.E1Caption);
                    m_view.SecondaryFramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, layerAndMappingGlobalizationProcessor.E1Caption);
                    break;
                case DsnPdhMapping.Ds3:
                    break;
                case DsnPdhMapping.Ds1:
                    break;
            }
        }

        /// <summary>
        /// A null or differently typed model throws an ApplicationException, so a wrong
        /// subscription fails loudly instead of leaving the line coding stale.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var rxConnObject = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(rxConnObject == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_primaryLineCodingPresenter.SetDbData(rxConnObject.LineCoding);
        }

        /// <summary>
        /// Called for Ds3Ds1 and Ds1, the only mappings that subscribe to DS1 configuration.
        /// </summary>
        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var setup = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(setup == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // FractionalStatus.Value is read directly, so the Ds0 section is shown or hidden by
            // the receive-side fractional status in both mappings.
            m_view.AddDs0Section = setup.FractionalStatus.Value;

            // The DS1 framing lands on the secondary control when DS1 is carried inside DS3, and
            // on the primary control when DS1 is the only layer.
            if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1)
            {
                m_secondaryDs1FramingPresenter.SetDbData(setup.Framing);
            }
            else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1)
            {
                m_primaryDs1FramingPresenter.SetDbData(setup.Framing);
            }
        }

        /// <summary>
        /// Subscribed only for Ds3E1, whose register case creates the E1 secondary framing
        /// presenter used here.
        /// </summary>
        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var setup = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(setup == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            // Drives the E0 section the same way DS1 drives the Ds0 section.
            m_view.AddE0Section = setup.FractionalStatus.Value;
            m_secondaryE1FramingPresenter.SetDbData(setup.Framing);
        }

        private void OnDs3ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var setup = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(setup == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            // DS3 configuration is subscribed for every mapping except Ds1, and
            // each of those mappings creates m_primaryDs3FramingPresenter.
            m_primaryDs3FramingPresenter.SetDbData(setup.Framing);
        }

        /// <summary>
        /// Only stores the setup and raises the flag. The channel presenter is updated later in
        /// OnEndShipmentDelivery.
        /// </summary>
        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // The cast result is stored in the property before the check, so a wrongly typed model
            // leaves DsnPdhSetup null when the exception is thrown.
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            m_dsnPdhSetupStatusChanged = true;
        }
    }
}
