/*
 * Builds the automatic logon page and, for each view it creates, pairs that view with a fresh
 * presenter of type TPresenter. The base builder creates the view; CreateView then initializes the
 * presenter with the work context and the view before attaching it to the view's Presenter
 * property.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public class AutomaticLogonPageBuilder<TPresenter, TPage> : NavigableZonePageBuilder<TPage> where TPresenter : IAutomaticLogonPresenter, IInitializableAutomaticLogonPresenter, new()
        where TPage : NavigableZonePage, new()
    {

        #region Private
        /// <summary>
        /// Hold the constructor arguments; the same values are also passed on to the base builder.
        /// </summary>
        IWorkContext _workContext;
        ViewID _viewID;
        IZoneActivationManager _zoneActivationManager;
        int _priority;
        #endregion


        #region Public
        /// <summary>
        /// Initiate the Automatic Logon Page Builder
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="viewID"></param>
        /// <param name="zoneActivationManager"></param>
        /// <param name="priority"></param>
        public AutomaticLogonPageBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int priority)
            : base(workContext, viewID, zoneActivationManager, priority)
        {
            _workContext = workContext;
            _viewID = viewID;
            _zoneActivationManager = zoneActivationManager;
            _priority = priority;
        }

        /// <summary>
        /// Creates an instance of the detail view
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T CreateView<T>()
        {
            T returnValue = base.CreateView<T>();
            // Throws InvalidCastException if the view created by the base builder does not
            // implement IAutomaticLogonView.
            Views.IAutomaticLogonView automaticLogonView = (Views.IAutomaticLogonView)(object)returnValue;
            TPresenter presenter = new TPresenter();
            // Initialize runs before the assignment below, so the view only ever receives a
            // presenter that has already been given its context and view.
            presenter.Initialize(base.WorkContext, automaticLogonView);
            automaticLogonView.Presenter = presenter;
            return returnValue;
        }
        #endregion

        protected override void OnInitializeView(TPage page)
        {
        }
    }
}
