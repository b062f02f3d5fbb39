/*
 * Forms the abstract base for interface configuration report presenters, and seals the framework
 * overrides so subclasses plug in through two virtual hooks. On model connect it subscribes to the
 * connector and interface IDs that the subclass supplies. It then builds a rate-name lookup from
 * the globalization processor and calls the subclass hook. Each interface setup delivery converts
 * the selected interface value into a display string for the view. Disconnecting the models drops
 * the lookup.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public abstract class InterfaceConfigurationReportPresenter : DbModelApplicationViewPresenter
	{
		#region Members

		/// <summary>
		/// Lives from model connect to model disconnect; OnInterfaceReceivedHandler uses it.
		/// </summary>
		private ValidListReferenceRates m_validListReferenceRates;
		#endregion

		private IInterfaceConfigurationReportView View { get; set; }
        private IConnectorSetupModelProvider ModelProvider { get; set; }
		/// <summary>
		/// Subclasses choose which connector and interface setup models the report follows.
		/// </summary>
		protected abstract IModelID GetConnectorId();
		protected abstract IModelID GetInterfaceId();

		public InterfaceConfigurationReportPresenter(
			IInterfaceConfigurationReportView view,
            IConnectorSetupModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManagerFactory,
			IViewItemPresenterFactory viewItemPresenterFactory) 
			: base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			View = view;
            ModelProvider = modelProvider;
        }

		#region Implement DbModelApplicationView<T>

		/// <summary>
		/// Sealed, so subclasses create and register their presenters only through
		/// OnBaseRegisterViewItemPresenter.
		/// </summary>
		protected sealed override void OnRegisterViewItemPresenter()
		{
			OnBaseRegisterViewItemPresenter();
		}


		protected override void OnApplicationConnectView()
		{
			LoadStrings();
		}


		protected sealed override void OnApplicationDisconnectView()
		{
			
		}
		protected sealed override void OnApplicationConnectModels()
		{
			// Base subscriptions are added before the subclass hook runs, so they come first in
			// the distribution order.
			ModelDistributionOrder.Add(Distribution.Of(GetConnectorId()).To(OnConnectorReceivedHandler).At(DeliveryRate.Instant));
			ModelDistributionOrder.Add(Distribution.Of(GetInterfaceId()).To(OnInterfaceReceivedHandler).At(DeliveryRate.Instant));
			m_validListReferenceRates = new ValidListReferenceRates(ModelProvider.InterfaceNameGlobalizationProcessor);
			OnBaseApplicationConnectModels();
		}

		protected sealed override void OnApplicationDisconnectModels()
		{
			// Clears the lookup; OnInterfaceReceivedHandler needs it, so interface deliveries must
			// stop once the models are disconnected.
			m_validListReferenceRates = null;
		}
		#endregion

		#region View Event Handlers
		private void OnInterfaceReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
			var el = dataModel as IDbInterfaceSetup;
			// Turns the selected interface value into its localized rate name for the report.
			View.InterfaceRate = m_validListReferenceRates.GetString(el.InterfaceSelection.Value);
		}
		private void OnConnectorReceivedHandler(IModelID modelId, IDbObject dataModel)
		{
		}

		#endregion

		#region Helper Methods

		private void LoadStrings()
		{
		}
		#endregion

		/// <summary>
		/// Empty by default; subclasses add their own model subscriptions here.
		/// </summary>
		protected virtual void OnBaseApplicationConnectModels()
		{
			
		}

		protected virtual void OnBaseRegisterViewItemPresenter()
		{
			
		}
	}
}
