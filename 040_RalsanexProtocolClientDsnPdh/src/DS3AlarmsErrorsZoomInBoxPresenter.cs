/*
 * Drives the DS3 zoom-in box view. The constructor rejects a null view, model provider, layout
 * parameter or presenter factory, and stores them. It then uses the factory to create the
 * condensed alarms and errors presenters for the view's two sub-views and registers them as
 * children. When models connect, the zoom box gets its Action from the layout parameter and its
 * caption from the model provider. On disconnect only the Action is cleared.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// Presenter that manages the presentation for a DS3 alarm status box, invoked on zoomin.
	/// </summary>
	public class DS3AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
	{
		public DS3AlarmsErrorsZoomInBoxPresenter(IDS3AlarmsErrorsZoomInBoxView view, IDS3AlarmsErrorsZoomInBoxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IDS3AlarmsErrorsZoomInBoxPresenterFactory ds3AlarmsErrorsZoomInBoxPresenterFactory, IDS3AlarmsErrorsZoomInBoxLayoutParam layoutParam) : base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");
			Guard.ThrowIfParamNull(ds3AlarmsErrorsZoomInBoxPresenterFactory, "ds3AlarmsErrorsZoomInBoxPresenterFactory");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;

			m_ds3AlarmsErrorsZoomInBoxPresenterFactory = ds3AlarmsErrorsZoomInBoxPresenterFactory;

			RegisterChildPresenters();
		}

		#region Application logic

		protected sealed override void OnApplicationConnectModels()
		{
			View.DS3ZoomBox.Action	= LayoutParam.DS3ZoomInBoxLayoutParam.ShowViewAction;
			// The explicit cast throws InvalidCastException if the provider passed to the
			// constructor does not also implement IDS3AlarmsErrorsModelProvider.
			View.DS3ZoomBox.Text	= ((IDS3AlarmsErrorsModelProvider)ModelProvider).LayerAndMappingGlobalizationProcessor.Ds3Caption;
		}

		protected sealed override void OnApplicationDisconnectModels()
		{
			// The caption set on connect is left in place.
			View.DS3ZoomBox.Action = null;
		}

		#endregion

		#region Private

		private IDS3AlarmsErrorsZoomInBoxView			View								{ get; set; }
		private IDS3AlarmsErrorsZoomInBoxModelProvider	ModelProvider						{ get; set; }
		private IDS3AlarmsErrorsZoomInBoxLayoutParam	LayoutParam							{ get; set; }
		private readonly IDS3AlarmsErrorsZoomInBoxPresenterFactory	m_ds3AlarmsErrorsZoomInBoxPresenterFactory;

		private void RegisterChildPresenters()
		{
			// Reads the view's sub-view properties at construction time. On the app control these
			// are non-null only after its wrap override has run, and a null is passed to the
			// factory as is.
			RegisterChildPresenter(m_ds3AlarmsErrorsZoomInBoxPresenterFactory.CreateDS3AlarmsCondensedPresenter(View.DS3AlarmsView));
			RegisterChildPresenter(m_ds3AlarmsErrorsZoomInBoxPresenterFactory.CreateDS3ErrorsCondensedPresenter(View.DS3ErrorsView));
		}

		#endregion
	}
}
