using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Olm.Cuif.MvpBase
{
	/// <summary>
	/// Presenter and Page Builder for Mvp Presenter
	/// </summary>
	/// <typeparam name="TPresenter">Type of Presenter</typeparam>
	/// <typeparam name="TPage">Type of Page</typeparam>
	public class PresenterAndPageBuilder<TPresenter, TPage> : PageBuilder<TPage>
		where TPresenter : IMvpPresenter, new()
		where TPage : Ralsanex.Kernos.UI.Framework.IPage, IMvpView, new()
	{
		/// <summary>
		/// Mvp Presenter
		/// </summary>
		private IMvpPresenter mvpPresenter;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workContext">Work Context of the View</param>
		/// <param name="ID">Identifier of the View</param>
		public PresenterAndPageBuilder(IWorkContext workContext, ViewID ID)
			: base(workContext, ID)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workContext">Work Context of the View</param>
		/// <param name="ID">Identifier of the View</param>
		/// <param name="keepAlive">Whether the View is kept alive</param>
		public PresenterAndPageBuilder(IWorkContext workContext, ViewID ID, bool keepAlive)
			: base(workContext, ID, keepAlive)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workContext">Work Context of the View</param>
		/// <param name="ID">Identifier of the View</param>
		/// <param name="keepAlive">Whether the View is kept alive</param>
		/// <param name="viewTag">Associated Tag For the view</param>
		public PresenterAndPageBuilder(IWorkContext workContext, ViewID ID, bool keepAlive,
			object viewTag)
			: base(workContext, ID, keepAlive, viewTag)
		{ }

		/// <summary>
		/// Create View method which creates a View and Presenter using PageBuilder
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public override T CreateView<T>()
		{
			// The base builder creates the page; the cast relies on TPage implementing IMvpView,
			// so T must be the built page type or a type the page can be cast to.
			T view = base.CreateView<T>();
			IMvpView mvpView = (IMvpView)view;
			TPresenter presenter = new TPresenter();
			// The work context is set before the view is attached, so the presenter has it when
			// later steps use it.
			presenter.SetWorkContext(WorkContext);
			presenter.MvpView = mvpView;

			// The link is set in both directions before ViewLoaded, so the presenter can reach the
			// view and the view can reach the presenter during loading.
			mvpView.MvpPresenter = presenter;
			presenter.ViewLoaded();
			// Each call creates a new presenter and replaces the stored one, so Presenter returns
			// only the presenter of the most recently created view.
			mvpPresenter = presenter;
			return view;
		}

		/// <summary>
		/// Gives the Mvp Presenter
		/// </summary>
		public IMvpPresenter Presenter
		{
			// Null until CreateView has run at least once.
			get { return mvpPresenter; }
		}
	}


}
