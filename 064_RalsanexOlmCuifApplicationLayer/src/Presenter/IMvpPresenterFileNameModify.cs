namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;
   
    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterFileNameModify interface
    /// /// </summary>
    public interface IMvpPresenterFileNameModify : IMvpPresenter
    {
        /// <summary>
        /// Save duplicated file
        /// </summary>
        /// <param name="message">message that you want to display to the waiting area.</param>
        /// <returns>Return True if acceptable, FALSE if unacceptable data</returns>
        bool SaveDuplicateFile(out string message);
    }
}
