/*
 * Shows the receive-side electrical and PDH framing settings of a through scenario as a report.
 * Termination and line-coding list presenters are registered for every mapping. At most one
 * framing presenter, E1 to E4, is chosen by the lowest level in the layout's DsnPdhMappingRx; for
 * example, E4E3E2 selects E2 framing. Model connection routes the Rx electrical connector setup to
 * one handler and the matching Ex configuration to a framing handler. Each handler casts the
 * delivered model, passes an ApplicationException to Guard.ThrowIfTrue when the type is wrong, and
 * pushes the values into the presenters.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using CreationMethod = Ralsanex.Kernos.Framework.Core.CastleWindsorIntegration.CreationMethod;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughPdhPhysicalInterfaceConfigurationReportPresenter : PhysicalInterfaceConfigurationPresenter
    {
        private readonly IThroughPdhPhysicalInterfaceConfigurationReportView m_view;

        private readonly IDsnPdhBertThroughScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Created in OnBaseRegisterViewItemPresenter and filled from the Rx electrical
        /// configuration.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        /// <summary>
        /// Of the four framing presenters, only the one matching DsnPdhMappingRx is created; the
        /// others stay null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

        /// <summary>
        /// Supplies DsnPdhMappingRx, which both switches read to pick the framing level.
        /// </summary>
        private readonly IRxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        public ThroughPdhPhysicalInterfaceConfigurationReportPresenter
            (IThroughPdhPhysicalInterfaceConfigurationReportView view,
            IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            this.m_view = view;
            this.m_modelProvider = modelProvider;
            this.m_layoutParam = layoutParam;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Hands the mapping to the view before its Framing item is bound to a list presenter.
            m_view.Mapping = m_layoutParam.DsnPdhMappingRx;

            // Termination and line-coding lists are registered for every mapping, ahead of the
            // mapping-specific framing list.
            m_terminationListPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.Termination, (new ValidListReferenceTerminationMode()).ReferenceList);
            RegisterViewItemPresenter(m_terminationListPresenter);

            m_lineCodingListPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.LineCoding, (new ValidListReferenceLineCoding()).ReferenceList);
            RegisterViewItemPresenter(m_lineCodingListPresenter);

            // Picks the framing list by the last level in the mapping: E4 alone gives E4 framing,
            // and E3 and E4E3 give E3. Mappings ending in E2 give E2, and mappings ending in E1
            // give E1. A mapping outside these cases leaves the Framing item without a presenter.
            switch(m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E4:
                    m_e4FramingListPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing, (new ValidListReferenceDsnPdhE4Framing()).ReferenceList);
                    RegisterViewItemPresenter(m_e4FramingListPresenter);
                    break;

                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:
                    m_e3FramingListPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing, (new ValidListReferenceDsnPdhE3Framing()).ReferenceList);
                    RegisterViewItemPresenter(m_e3FramingListPresenter);
                    break;

                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:
                    m_e2FramingListPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing, (new ValidListReferenceDsnPdhE2Framing()).ReferenceList);
                    RegisterViewItemPresenter(m_e2FramingListPresenter);
                    break;

                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_e1FramingListPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing, (new ValidListReferenceDsnPdhE1Framing()).ReferenceList);
                    RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
            }
        }

        /// <summary>
        /// Sealed, so subclasses cannot change which models are routed. The framing case groups
        /// must stay the same as in OnBaseRegisterViewItemPresenter, because each framing handler
        /// writes to a presenter that is only created for its own group.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The electrical Rx setup is routed for every mapping, including one that selects no
            // framing level.
            this.ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(0));

            switch(m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    this.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxID).To(OnE1FramingReceivedHandler).At(0));
                    break;
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:
                    this.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E2ConfigurationRxID).To(OnE2FramingReceivedHandler).At(0));
                    break;
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:
                    this.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E3ConfigurationRxID).To(OnE3FramingReceivedHandler).At(0));
                    break;
                case DsnPdhMapping.E4:
                    this.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E4ConfigurationRxID).To(OnE4FramingReceivedHandler).At(0));
                    break;
            }
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbElecConnConfigurationRx electricalConfiguration = dataModel as IDbElecConnConfigurationRx;
            // A model of any other type is rejected through Guard.ThrowIfTrue with an
            // ApplicationException instead of being ignored.
            Guard.ThrowIfTrue(electricalConfiguration == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Both values come from one model, so termination and line coding refresh together.
            m_terminationListPresenter.SetDbData(electricalConfiguration.TerminationMode);
            m_lineCodingListPresenter.SetDbData(electricalConfiguration.LineCoding);
        }

        /// <summary>
        /// Routed only for mappings ending in E1, so m_e1FramingListPresenter has been created for
        /// the same mapping.
        /// </summary>
        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE1ConfigurationRx e1Configuration = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(e1Configuration == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            m_e1FramingListPresenter.SetDbData(e1Configuration.Framing);
        }

        /// <summary>
        /// Routed for E2, E3E2 and E4E3E2, the same cases that create m_e2FramingListPresenter.
        /// </summary>
        private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE2ConfigurationRx e2Configuration = dataModel as IDbE2ConfigurationRx;
            Guard.ThrowIfTrue(e2Configuration == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

            m_e2FramingListPresenter.SetDbData(e2Configuration.Framing);
        }

        /// <summary>
        /// Routed for E3 and E4E3, matching the creation of m_e3FramingListPresenter.
        /// </summary>
        private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE3ConfigurationRx e3Configuration = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(e3Configuration == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            m_e3FramingListPresenter.SetDbData(e3Configuration.Framing);
        }

        /// <summary>
        /// Routed only for E4, matching m_e4FramingListPresenter.
        /// </summary>
        private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE4ConfigurationRx e4Configuration = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(e4Configuration == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            m_e4FramingListPresenter.SetDbData(e4Configuration.Framing);
        }

        /// <summary>
        /// Gives the base class the receive-side interface setup ID from the connector model
        /// provider, in line with the Rx models used throughout.
        /// </summary>
        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
