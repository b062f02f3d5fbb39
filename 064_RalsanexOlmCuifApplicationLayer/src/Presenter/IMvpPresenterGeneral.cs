namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;
   
    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterGeneral interface
    /// /// <summary>holds the public interface for the interface Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterGeneral</summary>
    /// </summary>
    internal interface IMvpPresenterGeneral : IMvpPresenter
    {
        /// <summary>
        ///  restore the default database
        /// </summary>
        void RestoreDefaults();

        /// <summary>
        ///  Validate the directory path
        /// </summary>
        /// <param name="message">out message parameter</param>
        /// <param name="directoryPath">directory Path</param>
        /// <returns>True if directory path is valid, else returns false</returns>
        bool ValidateDirectoryPath(out string message, string directoryPath);

        /// <summary>
        /// It sets dirty flag to true if any of the user preferences is changed.
        /// </summary>
        /// <param name="isDirty">whether any change is made by the user.</param>
        void IsDirty(bool isDirty);

        /// <summary>
        ///  Validate the directory path
        /// </summary>
        /// <param name="message">out message parameter</param>
        /// <returns>True if directory path is valid, else returns false</returns>
        bool ValidateDirectoryPath(out string message);
    }
}
