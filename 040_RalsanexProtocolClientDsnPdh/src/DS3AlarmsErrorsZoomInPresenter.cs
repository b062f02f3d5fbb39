/*
 * Presenter for the DS3 zoom-in page. The base AlarmErrorPresenter receives the view, model
 * provider, layout and error-injection parameters, and this class adds one child presenter for the
 * page's detailed alarms-and-errors display. The constructor rejects a null page presenter
 * factory, keeps the view, and registers the child presenter immediately.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// Presenter that manages the presentation for the DS3 alarms zoomin view.
	/// </summary>
	public class DS3AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
	{
		public DS3AlarmsErrorsZoomInPresenter(IDS3AlarmsErrorsZoomInView view, IAlarmErrorModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IDS3AlarmsErrorsZoomInPagePresenterFactory ds3AlarmsErrorsZoomInPagePresenterFactory, IAlarmErrorLayoutParam layoutParam, IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, IErrorInjectionPresenterFactory errorInjectionPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
		{
			Guard.ThrowIfParamNull(ds3AlarmsErrorsZoomInPagePresenterFactory, "ds3AlarmsErrorsZoomInPagePresenterFactory");

			m_view = view;
			m_ds3AlarmsErrorsZoomInPagePresenterFactory = ds3AlarmsErrorsZoomInPagePresenterFactory;

			RegisterChildPresenters();
		}

		#region Private

		private readonly IDS3AlarmsErrorsZoomInView	m_view;
		private readonly IDS3AlarmsErrorsZoomInPagePresenterFactory	m_ds3AlarmsErrorsZoomInPagePresenterFactory;

		private void RegisterChildPresenters()
		{
			// Uses the view's DS3AlarmsErrorsView as it stands when the constructor runs. The page
			// sets that property only in its wrap override, so a null here reaches the factory
			// unchanged.
			RegisterChildPresenter(m_ds3AlarmsErrorsZoomInPagePresenterFactory.CreateDS3AlarmsErrorsDetailedPresenter(m_view.DS3AlarmsErrorsView));
		}

		#endregion
	}
}
