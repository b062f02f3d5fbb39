/*
 * Fills the Type text item of a test application type report view with the name of a scenario
 * manager selection unit info record. The constructor stores the view and model provider.
 * Registration wraps View.Type in a DB string text item presenter, so View.Type must already be
 * wrapped by then. Connecting models places an instant-delivery order for the provider's model ID.
 * The receive handler then casts the delivered object and writes its Name into View.Type.Text.
 * Disconnecting the view drops the item presenter.
 */
using System;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
	public class TestApplicationTypeReportPresenter : DbModelApplicationViewPresenter
	{
		#region Member Variables

		private IDbDataStringTextViewItemPresenter m_applicationNameViewItemPresenter;

		#endregion

		#region Properties

		private ITestApplicationTypeReportView View
		{
			get;
			set;
		}

		private ITestApplicationTypeReportModelProvider ModelProvider
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public TestApplicationTypeReportPresenter
		(
			ITestApplicationTypeReportView view,
			ITestApplicationTypeReportModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManagerFactory,
			IViewItemPresenterFactory viewItemPresenterFactory
		)
		: base (view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;
		}

		#endregion

		protected sealed override void OnRegisterViewItemPresenter()
		{
			// View.Type is dereferenced here, so this needs the view's controls to be wrapped into
			// view items first.
			m_applicationNameViewItemPresenter =
				ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(View.Type);

			RegisterViewItemPresenter(m_applicationNameViewItemPresenter);
		}

		protected override void OnApplicationConnectView()
		{
		}

		protected sealed override void OnApplicationDisconnectView()
		{
			// The reference is released here, and a new item presenter is created on the next
			// registration.
			m_applicationNameViewItemPresenter = null;
		}

		protected sealed override void OnApplicationConnectModels()
		{
			// Request the Scenario Manager Unit Info for the application type
			ModelDistributionOrder.Add(
				Distribution
				.Of(ModelProvider.ScenarioManagerSelectionUnitInfoID)
				.At(DeliveryRate.Instant)
				.To(OnDbScenarioManagerSelectionUnitInfoReceiveHandler)
			);
		}

		protected sealed override void OnApplicationDisconnectModels()
		{
		}

		private void OnDbScenarioManagerSelectionUnitInfoReceiveHandler(IModelID modelID, IDbObject dbObject)
		{
			IDbScenarioManagerSelectionUnitInfo dbUnitInfo = dbObject as IDbScenarioManagerSelectionUnitInfo;
			// A null or differently typed object makes the as-cast yield null, which goes to the
			// guard instead of being dereferenced on the next line.
			Guard.ThrowIfParamNull(dbUnitInfo, "IDbScenarioManagerSelectionUnitInfo is null");

			// Writes to the view item directly, not through the registered item presenter.
			View.Type.Text = dbUnitInfo.Name.Value;
		}
	}
}
