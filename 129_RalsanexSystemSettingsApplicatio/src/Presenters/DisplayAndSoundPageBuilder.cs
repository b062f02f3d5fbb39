using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    /// <summary>
    /// Builds a display and sound page, then creates a presenter and links it to the view in both
    /// directions through Initialize and the Presenter property.
    /// </summary>
    public class DisplayAndSoundPageBuilder<TPresenter, TPage> : NavigableZonePageBuilder<TPage>
        where TPresenter : IDisplayAndSoundPresenter, IInitializableDisplayAndSoundPresenter, new()
        where TPage : NavigableZonePage, new()
    {
        #region Fields

        private IWorkContext _workContext = null;
        private ViewID _viewID = null;
        private IZoneActivationManager _zoneActivationManager = null;
        private int _priority = 0;

        #endregion

        #region Constructor

        public DisplayAndSoundPageBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IZoneActivationManager zoneActivationManager,
            int priority)
            :
            base(workContext, viewID, zoneActivationManager, priority)
        {
            this._workContext = workContext;
            this._viewID = viewID;
            this._zoneActivationManager = zoneActivationManager;
            this._priority = priority;
        }

        #endregion

        #region Public methods

        public override T CreateView<T>()
        {
            var view = base.CreateView<T>();
            // Every view this builder creates must implement IDisplayAndSoundView, or this cast
            // throws.
            var iView = (IDisplayAndSoundView)view;

            var presenter = default(TPresenter);

            // default(TPresenter) is null for reference types, so a new presenter is always
            // constructed for them; for a value type TPresenter the default value is used instead.
            var e = default(TPresenter);

            if (e != null)
            {
                presenter = e;
            }
            else
            {
                presenter = new TPresenter();
            }

            // Initialize is called before the view gets the presenter, so the presenter is ready
            // by the time the view can reach it.
            presenter.Initialize(this.WorkContext, iView);
            iView.Presenter = presenter;

            return view;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Deliberately empty, so nothing extra is set up on the page after it is built.
        /// </summary>
        protected override void OnInitializeView(TPage page)
        {
        }

        #endregion
    }
}
