namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterPreferenceIdentification interface
    /// <summary>holds the public interface for the interface Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterPreferenceIdentification</summary>
    /// </summary>
    internal interface IMvpPresenterPreferenceIdentification : IMvpPresenter
    {
        /// <summary>
        /// Restores default settings
        /// </summary>
        void RestoreDefaults();

        /// <summary>
        /// Validate any preferences identifiers
        /// </summary>
        /// <param name="data">validation data</param>
        /// <param name="preferenceIdentifier">prefernce identifier</param>
        /// <param name="validationParameter">validation parameter</param>
        /// <param name="message">validation message</param>
        /// <param name="validValue">valid value</param>
        /// <returns>Returns true if the value is validated, else returns false</returns>
        bool ValidateIdentifier(object data, PreferenceIdentifiers preferenceIdentifier, string validationParameter, out string message, out int validValue);

        /// <summary>
        /// indicates the content is dirty
        /// </summary>
        /// <param name="isDirty">whether any change is made by the user.</param>
        void IsDirty(bool isDirty);
    }
}
