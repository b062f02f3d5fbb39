namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Interface for an presenter element view.
    /// </summary>
    public interface IMvpPresenterSettingsLinkDefinition : IMvpPresenter
    {
        /// <summary>
        /// Set the splitter ratio to their default values.
        /// </summary>
        void RestoreDefaults();

        /// <summary>
        /// Provides a second level of validation for the splitter ratios.
        /// </summary>
        /// <param name="message">out message</param>
        /// <param name="correctInvalidData">correct any invalid data</param>
        /// <returns>a boolean if true, the ratios have passed the second level of validation.
        /// if false, the ratios have failed the second level of validation but have been corrected.
        /// The caller of this function should then call the first level of validation so make sure
        /// that the stored values pass the first level of validation</returns>
        bool SecondLevelOfValidation(out string message, bool validationOnSaveButton);
    }
}
