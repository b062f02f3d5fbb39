/*
 * Drives the combined section/line alarms-and-errors view on top of
 * DbModelApplicationViewPresenter. The constructor hands the view and shared services to the base
 * class. It rejects a null view, model provider or child-presenter factory and stores them. It
 * then asks the factory for one presenter per subview and registers both as children.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class RsMsAlarmsErrorsDetailedPresenter : DbModelApplicationViewPresenter
	{
		private readonly IRsMsAlarmsErrorsView	m_view;
		private readonly IRsMsAlarmsErrorsModelProvider m_modelProvider;
		private readonly IRsMsAlarmsErrorsDetailedPresenterFactory m_alarmsErrorsDetailedPresenterFactory;

		public RsMsAlarmsErrorsDetailedPresenter(
			IRsMsAlarmsErrorsView					view,
			IRsMsAlarmsErrorsModelProvider			modelProvider,
			IModelDistributionManagerFactory		modelDistributionManager,
			IViewItemPresenterFactory				viewItemPresenterFactory,
			IRsMsAlarmsErrorsDetailedPresenterFactory	alarmsErrorsDetailedPresenterFactory)
			: base( view, modelDistributionManager, viewItemPresenterFactory )
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(alarmsErrorsDetailedPresenterFactory, "alarmsErrorsDetailedPresenterFactory");

			m_view = view;
			m_modelProvider = modelProvider;
			m_alarmsErrorsDetailedPresenterFactory = alarmsErrorsDetailedPresenterFactory;

			// Must run after the fields are assigned, because it reads both the factory and
			// m_view.
			RegisterChildPresenters();
		}

		/// <summary>
		/// The subview properties are filled by the view's wrap hook; if that has not run yet, the
		/// factory receives null for them.
		/// </summary>
		private void RegisterChildPresenters()
		{
			// alarms subview
			RegisterChildPresenter(
				m_alarmsErrorsDetailedPresenterFactory.CreateRsMsAlarmsDetailedAppControlPresenter(m_view.RsMsAlarmsView));

			// errors subview
			RegisterChildPresenter(
				m_alarmsErrorsDetailedPresenterFactory.CreateRsMsErrorsDetailedAppControlPresenter(m_view.RsMsErrorsView));
		}
	}
}
