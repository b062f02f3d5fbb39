/*
 * Presents the receive-side physical interface settings of a dual-receiver DSn report. The layout
 * parameter's transmit mapping settles everything that depends on the mapping: whether a DS0
 * fractional child presenter is registered, which framing list presenter is created, and which
 * framing model is subscribed. OnBaseRegisterViewItemPresenter creates the list presenters.
 * OnBaseApplicationConnectModels routes the Rx electrical model and the Ds1 or Ds3 configuration
 * model to handlers that push values into those presenters. Line coding is shown for every
 * mapping, framing only for Ds1 and the three Ds3 mappings.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class DualRxDsnPhysicalInterfaceConfigurationReportPresenter
		: PhysicalInterfaceConfigurationPresenter
	{
		private readonly IDualRxDsnPhysicalInterfaceConfigurationReportView m_view;
		private readonly IDsnPdhBertDualRxScenarioParameterSettingsModelProvider m_modelProvider;

		/// <summary>
		/// These are created in OnBaseRegisterViewItemPresenter. The line coding presenter is
		/// always set; at most one of the two framing presenters is set, matching the mapping.
		/// </summary>
		private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
		private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
		private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;

		private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

		public DualRxDsnPhysicalInterfaceConfigurationReportPresenter(IDualRxDsnPhysicalInterfaceConfigurationReportView view, IDsnPdhBertDualRxScenarioParameterSettingsModelProvider modelProvider,
			ITxPhysicalInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager,IFractionalReportPresenterFactory fractionalPresenterFactory, IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,IViewItemPresenterFactory viewItemPresenterFactory)
			:base(view, modelProvider.ConnectorMainModelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");
			Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
			Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");

			m_view = view;
			m_modelProvider = modelProvider;
			m_layoutParam = layoutParam;

			// Ds3 never gets a DS0 fractional child presenter; every other mapping does, even
			// one with no framing branch below.
			if (m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.Ds3)
			{
				RegisterChildPresenter(
					fractionalPresenterFactory.CreateDs0FractionalConfigAppControlPresenter(
					m_view.Ds0FractionalConfigurationReportView, m_modelProvider.Ds0FractionalConfigReportModelProvider, fractionalConfigLayoutParam));
			}
		}

		protected override void OnBaseRegisterViewItemPresenter()
		{
			m_view.Mapping = m_layoutParam.DsnPdhMappingTx;
	
			// The line coding list does not depend on the mapping, so it is registered before the
			// switch.
			m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList);
			RegisterViewItemPresenter(m_lineCodingListPresenter);

			// Ds1 uses the DS1 framing values, while Ds3, Ds3Ds1 and Ds3E1 share the DS3 list. Any
			// other mapping gets no framing presenter. These cases must stay in step with the
			// switch in OnBaseApplicationConnectModels, whose handlers use the presenter created
			// here.
			switch (m_layoutParam.DsnPdhMappingTx)
			{
				case DsnPdhMapping.Ds1:
					m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
					RegisterViewItemPresenter(m_ds1FramingListPresenter);
					break;

				case DsnPdhMapping.Ds3:
				case DsnPdhMapping.Ds3Ds1:
				case DsnPdhMapping.Ds3E1:
					m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList);
					RegisterViewItemPresenter(m_ds3FramingListPresenter);
					break;
			}
		}

		protected override sealed void OnBaseApplicationConnectModels()
		{
            // For every mapping, line coding comes from the main connector's Rx electrical setup.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorMainModelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));

			// This is the same split as for the view items, so only the framing model whose
			// presenter exists is subscribed. For example, Ds3E1 routes Ds3ConfigurationRxID to
			// OnDs3FramingReceivedHandler and never subscribes to the Ds1 model.
			switch (m_layoutParam.DsnPdhMappingTx)
			{
				case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.OneTickDelayed));
					break;

				case DsnPdhMapping.Ds3:
				case DsnPdhMapping.Ds3Ds1:
				case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.OneTickDelayed));
					break;
			}
		}

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			// A model of any other type throws the given exception before the cast is reached.
			Guard.ThrowIfTrue(!(dataModel is IDbElecConnConfigurationRx), new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));
			m_lineCodingListPresenter.SetDbData(((IDbElecConnConfigurationRx)dataModel).LineCoding);
		}

		private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			Guard.ThrowIfTrue(!(dataModel is IDbDs1ConfigurationRx), new System.ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));
			// The DS0 section is added to the report while fractional status is true; a later
			// false removes it.
			m_view.AddDs0Section = ((IDbDs1ConfigurationRx)dataModel).FractionalStatus.Value;
			
			// The framing value is read from the same DS1 model, after the DS0 section flag has
			// been set.
			m_ds1FramingListPresenter.SetDbData(((IDbDs1ConfigurationRx)dataModel).Framing);
		}

		private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			Guard.ThrowIfTrue(!(dataModel is IDbDs3ConfigurationRx), new System.ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));
			// This handler is subscribed only for the Ds3 family, where m_ds3FramingListPresenter
			// was created.
			m_ds3FramingListPresenter.SetDbData(((IDbDs3ConfigurationRx)dataModel).Framing);
		}

		/// <summary>
		/// Returns, as this presenter's interface model, the Rx interface setup ID from the main
		/// connector model provider.
		/// </summary>
		protected override IModelID GetInterfaceId()
		{
			return m_modelProvider.ConnectorMainModelProvider.InterfaceSetupRxID;
		}
	}
}
