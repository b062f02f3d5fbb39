using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.SystemSettingsApplication.Views;


namespace  Ralsanex.SystemSettingsApplication.Presenters
{
	/// <summary>
	/// Builds navigable pages and gives each view its own new TPresenter.
	/// </summary>
	public class StartupApplicationsPageBuilder<TPresenter, TPage> : NavigableZonePageBuilder<TPage>
		where TPresenter : IStartupApplicationsPresenter, IInitializableStartupApplicationsPresenter, new()
		where TPage : NavigableZonePage, new()
	{
		private IWorkContext _workContext;
		private ViewID _viewID;
		private IZoneActivationManager _zoneActivationManager;
		private int _priority;

		public StartupApplicationsPageBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int priority)
			: base(workContext, viewID, zoneActivationManager, priority)
		{
			_workContext = workContext;
			_viewID = viewID;
			_zoneActivationManager = zoneActivationManager;
			_priority = priority;


		}

		public override T CreateView<T>()
		{
			T view = base.CreateView<T>();

			// Throws InvalidCastException if the created view does not implement
			// IStartupApplicationsView.
			IStartupApplicationsView pageView = (IStartupApplicationsView)view;

			TPresenter p = new TPresenter();
			// The presenter is initialized before it is attached, so the view never holds an
			// uninitialized presenter.
			p.Initialize(base.WorkContext, pageView);
			pageView.Presenter = p;

			return view;
		}

		protected override void OnInitializeView(TPage page)
		{
		}



	}//End of class
}// End of namespace
