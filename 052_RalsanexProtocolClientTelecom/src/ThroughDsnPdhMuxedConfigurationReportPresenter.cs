/*
 * Presents the received through-mode DSn/PDH muxed configuration report. Every choice is driven by
 * the Rx mapping in the layout parameter. The constructor registers an E0 or DS0 fractional child
 * presenter. OnRegisterViewItemPresenter builds a channel-entry presenter plus one framing
 * presenter suited to the mapping. OnApplicationConnectModels subscribes the matching line
 * configuration model and the DSn/PDH setup model. Configuration handlers push framing and
 * fractional flags to the view at once, while the setup handler only stores the setup and raises a
 * flag that OnEndShipmentDelivery later consumes to refresh the channel position and layout.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Every switch and handler guard in this class keys on the same m_layoutParam.DsnPdhMappingRx,
    /// so supporting another mapping means keeping the constructor, both switches and the handlers'
    /// guards in step.
    /// </summary>
    public class ThroughDsnPdhMuxedConfigurationReportPresenter : DbModelApplicationViewPresenter
    {
        #region Members
        private IThroughDSnPDHMuxedReportView m_view;
        private IDsnPdhTxRxSetupReportModelProvider m_modelProvider;
        /// <summary>
        /// Created only for Ds3E1, E3E2E1 and E4E3E2E1, and stays null for every other mapping,
        /// including E1.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        /// <summary>
        /// Created only for E4E3, which is also the single mapping that subscribes
        /// OnE3ConfigChanged.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingPresenter;
        /// <summary>
        /// Created only for Ds3Ds1; Ds1 subscribes the DS1 configuration without it.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingPresenter;
        /// <summary>
        /// Created for Ds3Ds1, Ds3E1, E4E3, E3E2E1 and E4E3E2E1 and null otherwise, which is why
        /// OnEndShipmentDelivery tests it before use.
        /// </summary>
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        /// <summary>
        /// Set by OnDsnPdhSetupChanged and cleared by OnEndShipmentDelivery, so repeated setup
        /// deliveries before that call lead to a single view refresh.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;
        private readonly IRxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        #endregion


        #region Properties

        /// <summary>
        /// Holds the last delivered setup. It is assigned before the type check, but the change
        /// flag is raised only after the check passes, so OnEndShipmentDelivery reaches it through
        /// the flag only when it is non-null.
        /// </summary>
        protected IDbDsnPdhSetup DsnPdhSetup { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// A null view, modelProvider, layoutParam or either fractional argument throws before any
        /// field of this class is assigned.
        /// </summary>
        public ThroughDsnPdhMuxedConfigurationReportPresenter(
            IThroughDSnPDHMuxedReportView view,
            IDsnPdhTxRxSetupReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IFractionalReportPresenterFactory fractionalPresenterFactory,
            IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
            Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");
            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;

            // Ds3E1 is tested before IsDsn(), so it always gets the E0 fractional
            // section. This matches the E1 configuration it subscribes to. Moving the IsDsn()
            // branch first would give it the DS0 section instead.
            if (DsnPdhUtil.IsPdh(layoutParam.DsnPdhMappingRx) || layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
            {
                RegisterChildPresenter(fractionalPresenterFactory.CreateE0FractionalConfigAppControlPresenter(
                    m_view.E0FractionalConfigurationReportView,
                    m_modelProvider.E0FractionalConfigReportModelProvider,
                    fractionalConfigLayoutParam));
            }
            else if (DsnPdhUtil.IsDsn(layoutParam.DsnPdhMappingRx))
            {
                // Reached only for DSn mappings other than Ds3E1; when the mapping is neither PDH,
                // Ds3E1 nor DSn, no fractional child presenter is registered at all.
                RegisterChildPresenter(fractionalPresenterFactory.CreateDs0FractionalConfigAppControlPresenter(
                    m_view.Ds0FractionalConfigurationReportView,
                    m_modelProvider.Ds0FractionalConfigReportModelProvider,
                    fractionalConfigLayoutParam));
            }

        }
        #endregion

        /// <summary>
        /// Pairs the channel entry with one framing presenter: Ds3Ds1 with DS1 framing, Ds3E1 and
        /// the E3E2E1 and E4E3E2E1 chains with E1 framing, E4E3 with E3 framing. Each framing
        /// presenter binds the single shared m_view.Framing item to a fixed list of valid values,
        /// so at most one is ever created.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    m_channelEntryPresenter = ViewItemPresenterFactory
                       .CreateDbDataDsnPdhChannelViewItemPresenter(
                       m_view.ChannelEntry,
                       ViewItemPresenterFactory.DataStateManagementHelper,
                       ViewItemPresenterFactory.UserBlocker);
                    m_ds1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing,
                        new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_ds1FramingPresenter);
                    break;
                case DsnPdhMapping.Ds3E1:
                    m_channelEntryPresenter = ViewItemPresenterFactory
                      .CreateDbDataDsnPdhChannelViewItemPresenter(
                      m_view.ChannelEntry,
                      ViewItemPresenterFactory.DataStateManagementHelper,
                      ViewItemPresenterFactory.UserBlocker);
                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing,
                        new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    break;
                case DsnPdhMapping.E4E3:
                    m_channelEntryPresenter = ViewItemPresenterFactory
                      .CreateDbDataDsnPdhChannelViewItemPresenter(
                      m_view.ChannelEntry,
                      ViewItemPresenterFactory.DataStateManagementHelper,
                      ViewItemPresenterFactory.UserBlocker);
                    m_e3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing,
                        new ValidListReferenceDsnPdhE3Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e3FramingPresenter);
                    break;
                // Both E1-terminated chains get exactly what Ds3E1 gets: a channel entry plus the
                // E1 framing list.
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_channelEntryPresenter = ViewItemPresenterFactory
                         .CreateDbDataDsnPdhChannelViewItemPresenter(
                         m_view.ChannelEntry,
                         ViewItemPresenterFactory.DataStateManagementHelper,
                         ViewItemPresenterFactory.UserBlocker);
                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing,
                        new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    break;
                // These mappings, and any unlisted value, create neither a channel entry nor a
                // framing presenter.
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.E4:
                case DsnPdhMapping.E4E3E2:
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E1:
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the view item presenter references; OnRegisterViewItemPresenter is the only place
        /// that assigns them again.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_e3FramingPresenter = null;
            m_ds1FramingPresenter = null;
            m_channelEntryPresenter = null;
        }

        /// <summary>
        /// For each mapping with a line configuration, subscribes that configuration model first
        /// and then the DSn/PDH setup model, both with At(0). For example, E4E3E2E1 routes
        /// E1ConfigurationRx to OnE1ConfigChanged and DsnPdhSetup to OnDsnPdhSetupChanged. Ds3, E4,
        /// E4E3E2, E3, E3E2 and E2 subscribe nothing, so for them the setup flag is never raised
        /// and this presenter never calls UpdateLayout.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(0));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(0));
                    break;
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(0));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(0));
                    break;
                case DsnPdhMapping.E4E3:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3ConfigChanged).At(0));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(0));
                    break;
                // Ds1 subscribes the DS1 configuration but gets no DS1 framing
                // presenter. OnDs1ConfigChanged therefore skips framing for this mapping and only
                // sets the DS0 section flag.
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(0));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(0));
                    break;
                // E1 likewise has no E1 framing presenter. OnE1ConfigChanged skips
                // framing for it and only sets the E0 section flag.
                case DsnPdhMapping.E1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(0));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(0));
                    break;
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(0));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(0));
                    break;
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.E4:
                case DsnPdhMapping.E4E3E2:
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E2:
                default:
                    break;
            }
        }

        #region Model Handling

        /// <summary>
        /// When a setup arrived since the last call, this pushes its Position to the channel entry
        /// if one exists (it is null for Ds1 and E1). It then relays out the view and clears the
        /// flag, so a later call with no new setup does nothing.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnPdhSetupStatusChanged)
            {
                if (m_channelEntryPresenter != null)
                {
                    m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }
                // The layout follows the mapping carried by the delivered setup, not
                // m_layoutParam.DsnPdhMappingRx, which picked the presenters and subscriptions.
                m_view.UpdateLayout(DsnPdhSetup.Mapping.Value);
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        /// <summary>
        /// Subscribed for Ds3Ds1 and Ds1. A null or wrongly typed model throws
        /// ApplicationException. FractionalStatus drives AddDs0Section for both mappings, but only
        /// Ds3Ds1 also gets its framing pushed to the DS1 framing list.
        /// </summary>
        private void OnDs1ConfigChanged(Application.ModelServices.IModelID modelID, IDbObject dataModel)
        {

            var config = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));
            m_view.AddDs0Section = config.FractionalStatus.Value;
            // This must stay in step with the mappings that create m_ds1FramingPresenter, because
            // it is null for Ds1.
            if (m_layoutParam.DsnPdhMappingRx != DsnPdhMapping.Ds1)
            {
                m_ds1FramingPresenter.SetDbData(config.Framing);
            }

        }

        /// <summary>
        /// Subscribed for Ds3E1, E1, E3E2E1 and E4E3E2E1, with the same type guard.
        /// FractionalStatus always sets AddE0Section, and framing goes to the E1 list for every one
        /// of these except E1.
        /// </summary>
        private void OnE1ConfigChanged(Application.ModelServices.IModelID modelID, IDbObject dataModel)
        {
            var config = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));
            m_view.AddE0Section = config.FractionalStatus.Value;
            // This must stay in step with the mappings that create m_e1FramingPresenter, because
            // it is null for E1.
            if (m_layoutParam.DsnPdhMappingRx != DsnPdhMapping.E1)
            {
                m_e1FramingPresenter.SetDbData(config.Framing);
            }
        }

        /// <summary>
        /// Unlike the DS1 and E1 handlers, this one sets no fractional section flag and only
        /// forwards framing.
        /// </summary>
        private void OnE3ConfigChanged(Application.ModelServices.IModelID modelID, IDbObject dataModel)
        {
            var config = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));
            // Only E4E3 subscribes this handler, and that is the mapping that
            // creates m_e3FramingPresenter.
            m_e3FramingPresenter.SetDbData(config.Framing);
        }

        /// <summary>
        /// This only records the setup and raises the flag, deferring Position and layout changes
        /// to OnEndShipmentDelivery so that they are applied together.
        /// </summary>
        private void OnDsnPdhSetupChanged(Application.ModelServices.IModelID modelID, IDbObject dataModel)
        {
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            m_dsnPdhSetupStatusChanged = true;
        }
        #endregion
    }
}
