namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// holds the public interface for the interface Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterReport
    /// </summary>
    internal interface IMvpPresenterReport : IMvpPresenter
    {
        /// <summary>
        /// Restores to default setting
        /// </summary>
        void RestoreDefaults();
        
        /// <summary>
        /// It sets dirty flag to true if any of the user preferences is changed.
        /// </summary>
        /// <param name="isDirty">whether any change is made by the user.</param>
        void IsDirty(bool isDirty);
    }
}
