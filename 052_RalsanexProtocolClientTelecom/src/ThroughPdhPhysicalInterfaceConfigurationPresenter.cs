namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
	
    /// <summary>
    /// Presenter for the physical interface configuration of through PDH/SDH.
    /// </summary>
    [CoverageExcludeAttribute]  
    public class ThroughPdhPhysicalInterfaceConfigurationPresenter : PhysicalInterfaceConfigurationPresenter
    {
        #region Private Declarations
        /// <summary>
        /// The view.
        /// </summary>
        private readonly IThroughPdhPhysicalInterfaceConfigurationControlView m_view;

        /// <summary>
        /// The model provider.
        /// </summary>
        private readonly  IDsnPdhBertThroughScenarioParameterSettingsModelProvider m_modelProvider;

        /// <summary>
        /// The termination list presenter.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;

        /// <summary>
        /// The line coding list presenter.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;

        /// <summary>
        /// The e 1 framing list presenter.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;

        /// <summary>
        /// The e 2 framing list presenter.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
        
        /// <summary>
        /// The e 3 framing list presenter.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;

        /// <summary>
        /// The e 4 framing list presenter.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

        /// <summary>
        /// The frequency text presenter.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;

        /// <summary>
        /// Holds the live frequency offset reading, shown in parts per million.
        /// </summary>
        private IDbDataFrequencyOffsetViewItemPresenter m_offsetTextPresenter;

        /// <summary>
        /// The layout param.
        /// </summary>
        private readonly IRxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
    #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ThroughPdhPhysicalInterfaceConfigurationPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="layoutParam">The layout param.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public ThroughPdhPhysicalInterfaceConfigurationPresenter(
            IThroughPdhPhysicalInterfaceConfigurationControlView view, 
            IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam, 
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }
        #endregion

        #region PhysicalInterfaceConfigurationPresenter overrides



        /// <summary>
        /// Raises event to perform base registration of view item presenters.
        /// </summary>
        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The view learns the receive mapping before any list is built, so it can lay out the
            // framing control for that mapping.
            m_view.Mapping = m_layoutParam.DsnPdhMappingRx;            

            // termination
            m_terminationListPresenter =
                base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>(
                    m_view.Termination,
                    new ValidListReferenceTerminationMode().ReferenceList,
                    OnTerminationViewItemSelectionChanged);
            this.RegisterViewItemPresenter(m_terminationListPresenter);

            // linecoding
            m_lineCodingListPresenter =
                base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(
                    m_view.SelectionLineCoding,
                    new ValidListReferenceLineCoding().ReferenceList,
                    OnLineCodingViewItemSelectionChanged);
            this.RegisterViewItemPresenter(m_lineCodingListPresenter);

            // framing
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E4:
                    m_e4FramingListPresenter =
                        base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>(
                            m_view.Framing,
                            new ValidListReferenceDsnPdhE4Framing().ReferenceList,
                            OnE4FramingViewItemSelectionChanged);
                    this.RegisterViewItemPresenter(m_e4FramingListPresenter);
                    break;
                // E4E3 shares the E3 framing list, just as the grouped cases below share E2 and
                // E1 lists.
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E3:
                    m_e3FramingListPresenter =
                        base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(
                            m_view.Framing,
                            new ValidListReferenceDsnPdhE3Framing().ReferenceList,
                            OnE3FramingViewItemSelectionChanged);
                    this.RegisterViewItemPresenter(m_e3FramingListPresenter);
                    break;
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E4E3E2:
                    m_e2FramingListPresenter =
                        base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E2Framing>(
                            m_view.Framing,
                            new ValidListReferenceDsnPdhE2Framing().ReferenceList,
                            OnE2FramingViewItemSelectionChanged);
                    this.RegisterViewItemPresenter(m_e2FramingListPresenter);
                    break;
                case DsnPdhMapping.E2E1:
                // PN9 is grouped with the E1 mappings, so it uses E1 framing.
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_e1FramingListPresenter =
                        base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(
                            m_view.Framing,
                            new ValidListReferenceDsnPdhE1Framing().ReferenceList,
                            OnE1FramingViewItemSelectionChanged);
                    this.RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
            }

            // frequency
            m_frequencyTextPresenter =
                base.ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                    m_view.Frequency,
                    new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001));
            this.RegisterViewItemPresenter(m_frequencyTextPresenter);

            //-- Offset
            m_offsetTextPresenter = base.ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(m_view.Offset,
                base.ViewItemPresenterFactory.DataStateManagementHelper,
                base.ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(),
             Instrument.TFConnectorTypes.FrequencyOffsetUnit.Ppm);
            this.RegisterViewItemPresenter(m_offsetTextPresenter);
        }

        /// <summary>
        /// Raises event to connect view to models.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The electrical setup is subscribed for every mapping, because termination and line
            // coding are always shown.
            base.ModelDistributionOrder.Add(
				Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID)
					.To(OnRxElectricalConfigurationReceivedHandler)
					.At(DeliveryRate.OneTickDelayed));

            // This switch must cover the same mappings as the one in
            // OnBaseRegisterViewItemPresenter; a subscription without a matching presenter would
            // reach a null field in its handler.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E4E3E2E1:
                    base.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxID)
                            .To(OnE1FramingReceivedHandler)
                            .At(DeliveryRate.OneTickDelayed));
                    break;
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E2:
                case DsnPdhMapping.E4E3E2:
                    base.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E2ConfigurationRxID)
                            .To(OnE2FramingReceivedHandler)
                            .At(DeliveryRate.OneTickDelayed));
                    break;
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E3:
                    base.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E3ConfigurationRxID)
                            .To(OnE3FramingReceivedHandler)
                            .At(DeliveryRate.OneTickDelayed));
                    break;
                case DsnPdhMapping.E4:
                    base.ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.DsnPdhModelProvider.E4ConfigurationRxID)
                            .To(OnE4FramingReceivedHandler)
                            .At(DeliveryRate.OneTickDelayed));
                    break;
            }

            // Frequency and offset arrive together in one receive model and share this one
            // subscription.
            base.ModelDistributionOrder.Add(
				Distribution.Of(m_modelProvider.ConnectorModelProvider.FrequencyRxID)
				.To(OnRxFrequencyReceivedHandler)
				.At(DeliveryRate.OneTickDelayed));
        }
        #endregion

        #region Private events handlers

        /// <summary>
        /// Called when [rx frequency received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnRxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The error text names IDbFrequencyTx, but the check is against IDbFrequencyRx.
            IDbFrequencyRx rx = dataModel as IDbFrequencyRx;
            Guard.ThrowIfTrue(
                rx == null, 
                new System.ApplicationException("dataModel must be of type IDbFrequencyTx"));

            // The live frequency is cast to IDbDataState for the text presenter; the offset needs
            // no cast.
            m_frequencyTextPresenter.SetDbData((IDbDataState)rx.LiveFrequencyRx);
            m_offsetTextPresenter.SetDbData(rx.LiveFrequencyOffsetRx);
        }

        /// <summary>
        /// Called when [rx electrical configuration received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // A model of another type, or null, throws instead of leaving the lists stale.
            IDbElecConnConfigurationRx ecr = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(
                ecr == null, 
                new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(ecr.TerminationMode);
            m_lineCodingListPresenter.SetDbData(ecr.LineCoding);
        }

        /// <summary>
        /// Called when [E1 framing received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // This handler is subscribed only for E1-group mappings, the same cases in which the
            // E1 framing presenter is created.
            IDbE1ConfigurationRx e1R = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(e1R == null, new System.ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            m_e1FramingListPresenter.SetDbData(e1R.Framing);
        }

        /// <summary>
        /// Called when [E2 framing received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE2ConfigurationRx e2R = dataModel as IDbE2ConfigurationRx;
            Guard.ThrowIfTrue(e2R == null, new System.ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

            m_e2FramingListPresenter.SetDbData(e2R.Framing);
        }

        /// <summary>
        /// Called when [E3 framing received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE3ConfigurationRx e3R = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(e3R == null, new System.ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            m_e3FramingListPresenter.SetDbData(e3R.Framing);
        }

        /// <summary>
        /// Called when [E4 framing received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE4ConfigurationRx e4R = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(e4R == null, new System.ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            m_e4FramingListPresenter.SetDbData(e4R.Framing);
        }


        /// <summary>
        /// Performs the actions when the termination mode from the view is selected.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            // A selection in the view writes straight to the receive connector operation; the
            // displayed value changes only when the updated setup model comes back.
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }

        /// <summary>
        /// Performs the actions when the selection linecoding Changed.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        /// <summary>
        /// Performs the actions when the E4 Framing selection changed.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnE4FramingViewItemSelectionChanged(E4Framing args)
        {
            // Each framing writer is wired only to the presenter for its own mapping group, so
            // only the active group's configuration is ever written.
            m_modelProvider.DsnPdhModelProvider.E4ConfigurationRxOperation.Framing = args;
        }

        /// <summary>
        /// Performs the actions when the E3 Framing selection changed.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnE3FramingViewItemSelectionChanged(E3Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.E3ConfigurationRxOperation.Framing = args;
        }

        /// <summary>
        /// Performs the actions when the E2 Framing selection changed.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnE2FramingViewItemSelectionChanged(E2Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.E2ConfigurationRxOperation.Framing = args;
        }

        /// <summary>
        /// Performs the actions when the E1 Framing selection changed.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnE1FramingViewItemSelectionChanged(E1Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxOperation.Framing = args;
        }
#endregion

        protected override IModelID GetInterfaceId()
        {
            // The receive interface setup is the one reported here, matching the Rx models this
            // presenter subscribes to.
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
