/*
 * Keeps the view's termination list in step with the termination mode of an Rx electrical
 * connector setup model. The constructor checks its arguments. The framework then calls two
 * overrides: one builds a list presenter that only accepts the reference list of termination
 * modes, and the other subscribes to the provider's model ID with instant delivery. Each received
 * model is cast and its TerminationMode is pushed into that list presenter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Client.Telecom
{
	public class RxAuxInterfaceConfigurationReportPresenter : DbModelApplicationViewPresenter
	{
		#region Attribute Declarations

		private readonly IRxInterfaceConfigurationControlReportView							m_view;
		private readonly IRxAuxInterfaceConfigurationReportModelProvider					m_modelProvider;

		/// <summary>
		/// Remains null until OnRegisterViewItemPresenter runs, so the model handler needs
		/// registration to happen first.
		/// </summary>
		private IDbDataValidListViewItemPresenter<ElectricalTerminationMode>				 m_terminationListPresenter = null;

		#endregion


		#region Constructor

		public RxAuxInterfaceConfigurationReportPresenter(IRxInterfaceConfigurationControlReportView				view,
														  IRxAuxInterfaceConfigurationReportModelProvider			modelProvider,
														  IModelDistributionManagerFactory							modelDistributionManager,
														  IViewItemPresenterFactory									viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_view = view;
			m_modelProvider = modelProvider;
		}

		#endregion

		#region ApplicationViewContentPresenter overrides

		protected override void OnRegisterViewItemPresenter()
		{
			m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList);
			RegisterViewItemPresenter(m_terminationListPresenter);
		}

		/// <summary>
		/// Sealed, so derived presenters cannot change which model feeds this view.
		/// </summary>
		protected override sealed void OnApplicationConnectModels()
		{
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID).To(OnElectricalConnectorSetupRx2ReceivedHandler).At(DeliveryRate.Instant));
		}

		#endregion

		#region Data Model Received Handling

		private void OnElectricalConnectorSetupRx2ReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			IDbElecConnConfigurationRx elecConnConfigurationRx = dataModel as IDbElecConnConfigurationRx;
			// A null model or one of another type throws ApplicationException instead of failing
			// later with a null dereference.
			Guard.ThrowIfTrue(elecConnConfigurationRx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

			m_terminationListPresenter.SetDbData(elecConnConfigurationRx.TerminationMode);
		}

		#endregion
	}
}
