namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterPreferencesFileName interface
    /// </summary>
    internal interface IMvpPresenterPreferencesFileName : IMvpPresenter
    {
        /// <summary>
        /// Restores default settings
        /// </summary>
        void RestoreDefaults();
        
        /// <summary>
        ///  Method which initializes preference grid
        /// </summary>
        void Refresh();
    }
}
