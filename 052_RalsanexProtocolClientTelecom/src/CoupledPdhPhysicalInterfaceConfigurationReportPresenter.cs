/*
 * Shows a read-only report of a coupled PDH physical interface: the received termination mode,
 * line coding and one framing value, plus a child E0 fractional section. The constructor registers
 * the E0 fractional child presenter. OnBaseRegisterViewItemPresenter creates the termination,
 * line-coding and framing list presenters, and OnBaseApplicationConnectModels subscribes Rx
 * handlers that push received database values into them. Both overrides switch on the same
 * DsnPdhMappingTx value, so each framing handler writes only into the presenter created for its
 * level. Because the handlers use fields set during registration, registration must run before any
 * model is delivered.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
	using Kernos.Framework.Core;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.ModelViewPresenter;
	using Ralsanex.Protocol.Client.DsnPdh;
	using Ralsanex.Protocol.Client.Connectors;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.TFConnectorTypes;
	using Ralsanex.Protocol.Instrument.TFDsnTypes;

	public class CoupledPdhPhysicalInterfaceConfigurationReportPresenter : PhysicalInterfaceConfigurationPresenter
	{
		// private data
        private readonly ICoupledPdhPhysicalInterfaceConfigurationReportView m_view;
        /// <summary>
        /// Supplies the connector models (also passed to the base class), the DSN/PDH framing model
        /// IDs and the E0 fractional report model provider.
        /// </summary>
        private readonly IDsnPdhBertCoupledScenarioParameterSettingsModelProvider m_modelProvider;
        
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        /// <summary>
        /// Only one of the four framing presenters is assigned, chosen by the Tx mapping. The other
        /// three stay null, and their handlers are never subscribed.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;
        
        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        /// <summary>
        /// constructor
        /// </summary>
        public CoupledPdhPhysicalInterfaceConfigurationReportPresenter(
			ICoupledPdhPhysicalInterfaceConfigurationReportView view,
			IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
			ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
			IModelDistributionManagerFactory modelDistributionManager,
			Client.DsnPdh.IFractionalReportPresenterFactory fractionalPresenterFactory,
			IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,
			IViewItemPresenterFactory viewItemPresenterFactory)
        : base(
			view,
			modelProvider.ConnectorModelProvider,
			modelDistributionManager,
			viewItemPresenterFactory)
		{

			Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");
			Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
			Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");
			
			m_view = view;
            m_modelProvider = modelProvider;
			m_layoutParam = layoutParam;

			// The E0 fractional section has its own model provider and layout parameter. Whether
			// it is shown is set later through AddE0Section in the E1 handler.
			base.RegisterChildPresenter(fractionalPresenterFactory.CreateE0FractionalConfigAppControlPresenter(
				m_view.E0FractionalConfigurationReportView, 
				m_modelProvider.E0FractionalConfigReportModelProvider, 
				fractionalConfigLayoutParam));        
		}

		/// <summary>
		/// overrides
		/// </summary>
		
        protected override void OnBaseRegisterViewItemPresenter()
        {
			// The view gets the same mapping value that picks the framing list below, so the view
			// and the presenters agree on the level.
			m_view.Mapping = m_layoutParam.DsnPdhMappingTx;
			
            // Termination and line coding lists are built for every mapping. Each list's valid
            // values come from a freshly created reference list.
            m_terminationListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                    m_view.Termination,
                    new ValidListReferenceTerminationMode().ReferenceList
                    );
            this.RegisterViewItemPresenter(m_terminationListPresenter);
            m_lineCodingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                    m_view.LineCoding,
                    new ValidListReferenceLineCoding().ReferenceList
                    );
            this.RegisterViewItemPresenter(m_lineCodingListPresenter);

			// The framing list follows the last level named in the mapping. For example, E4E3E2
			// gets the E2 framing list and E3E2E1 gets the E1 list. A mapping outside these cases
			// creates no framing presenter, so m_view.Framing is left without one.
			switch(m_layoutParam.DsnPdhMappingTx)
			{
				case DsnPdhMapping.E4:
					m_e4FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
						m_view.Framing,
						new ValidListReferenceDsnPdhE4Framing().ReferenceList
						);
					this.RegisterViewItemPresenter(m_e4FramingListPresenter);
					break;
				case DsnPdhMapping.E3:
				case DsnPdhMapping.E4E3:
					m_e3FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
						m_view.Framing,
						new ValidListReferenceDsnPdhE3Framing().ReferenceList
						);
					this.RegisterViewItemPresenter(m_e3FramingListPresenter);
					break;
				case DsnPdhMapping.E2:
				case DsnPdhMapping.E3E2:
				case DsnPdhMapping.E4E3E2:
					m_e2FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
						m_view.Framing,
						new ValidListReferenceDsnPdhE2Framing().ReferenceList
						);
					this.RegisterViewItemPresenter(m_e2FramingListPresenter);
					break;
				case DsnPdhMapping.E2E1:
				case DsnPdhMapping.E3E2E1:
				case DsnPdhMapping.E4E3E2E1:
				case DsnPdhMapping.E1:
					m_e1FramingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
						m_view.Framing,
						new ValidListReferenceDsnPdhE1Framing().ReferenceList
						);
					this.RegisterViewItemPresenter(m_e1FramingListPresenter);
					break;
				default:
					break;
			}		
        }

        /// <summary>
        /// Sealed, so derived presenters cannot change which received models feed these list
        /// presenters.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Electrical connector setup is subscribed for every mapping, since termination and
            // line coding presenters always exist. Instant delivery pushes each update straight to
            // the handler.
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID)
				.To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
			
			// Only the framing model for the mapping's top multiplex level is subscribed. For
			// example, E4E3 listens to E3ConfigurationRxID alone.
			switch (m_layoutParam.DsnPdhMappingTx)
			{
				case DsnPdhMapping.E4:
					ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E4ConfigurationRxID)
						.To(OnE4FramingReceivedHandler).At(DeliveryRate.Instant));
					break;
				case DsnPdhMapping.E3:
				case DsnPdhMapping.E4E3:
					ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E3ConfigurationRxID)
						.To(OnE3FramingReceivedHandler).At(DeliveryRate.Instant));
					break;
				case DsnPdhMapping.E2:
				case DsnPdhMapping.E3E2:
				case DsnPdhMapping.E4E3E2:
					ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E2ConfigurationRxID)
						.To(OnE2FramingReceivedHandler).At(DeliveryRate.Instant));
					break;
				case DsnPdhMapping.E2E1:
				case DsnPdhMapping.E3E2E1:
				case DsnPdhMapping.E4E3E2E1:
				case DsnPdhMapping.E1:
					ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxID)
						.To(OnE1FramingReceivedHandler).At(DeliveryRate.Instant));
					break;
				// An unlisted mapping subscribes no framing model, which matches the missing
				// framing presenter in the registration step.
				default:
					break;
			}		
        }
        #region Rx Handlers

        /// <summary>
        /// Fills the two mapping-independent lists. Any model that is not an
        /// IDbElecConnConfigurationRx raises an ApplicationException instead of being ignored.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(data == null, new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Depends on both list presenters having been created in
            // OnBaseRegisterViewItemPresenter.
            m_terminationListPresenter.SetDbData(data.TerminationMode);
            m_lineCodingListPresenter.SetDbData(data.LineCoding);
        }

        /// <summary>
        /// Subscribed only for E1, E2E1, E3E2E1 and E4E3E2E1 mappings, which are the only ones that
        /// create m_e1FramingListPresenter.
        /// </summary>
        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new System.ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

			// The E0 section flag is taken from the received fractional status only for a plain E1
			// mapping. For E2E1 and the other E1-ending mappings, this handler leaves AddE0Section
			// untouched.
			if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1)
			{
				m_view.AddE0Section = data.FractionalStatus.Value;
			}

			m_e1FramingListPresenter.SetDbData(data.Framing);
        }
		/// <summary>
		/// Subscribed only for E2, E3E2 and E4E3E2, matching the creation of
		/// m_e2FramingListPresenter.
		/// </summary>
		private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE2ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new System.ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

            m_e2FramingListPresenter.SetDbData(data.Framing);
        }  
        /// <summary>
        /// Subscribed only for E3 and E4E3, matching the creation of m_e3FramingListPresenter.
        /// </summary>
        private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new System.ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            m_e3FramingListPresenter.SetDbData(data.Framing);
        } 
        /// <summary>
        /// Subscribed only for the E4 mapping, the one case that creates m_e4FramingListPresenter.
        /// </summary>
        private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new System.ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            m_e4FramingListPresenter.SetDbData(data.Framing);
        }
		#endregion

        /// <summary>
        /// Gives the base class the interface setup model ID from the connector model provider, the
        /// same provider handed to the base constructor.
        /// </summary>
        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
	}
}
