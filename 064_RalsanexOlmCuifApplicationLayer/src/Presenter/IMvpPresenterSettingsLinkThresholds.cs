namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Kernos;
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Interface for an presenter for link threshold view
    /// </summary>
    internal interface IMvpPresenterSettingsLinkThresholds : IMvpPresenter
    {
        /// <summary>
        /// Gets a boolean telling if the grid is editable.
        /// </summary>
        bool IsDataEditable { get; }

        /// <summary>
        /// Set the thresholds back to the default
        /// </summary>
        void RestoreDefaults();

        /// <summary>
        /// Gets or sets a value indicating whether the key is pressed or not.
        /// </summary>
        /// <value>key press flag</value>
        bool IsKeyPressed { get; set; }

        /// <summary>
        /// Gets the current unit used to display the grid.
        /// </summary>
        /// <returns>current unit as a Unit</returns>
        Unit GetCurrentUnit();

        /// <summary>
        /// Provides a second level of validation for the thresholds for the first and third elements.
        /// </summary>
        /// <param name="message">the error message</param>
        /// <param name="correctInvalidData">correct the invalid application data</param>
        /// <returns>a boolean if true, the first and third thresholds have passed the second level of validation.
        /// if false, the thresholds have failed the second level of validation but have been corrected.
        /// The caller of this function should then call the first level of validation so make sure
        /// that the stored values pass the first level of validation</returns> 
        bool SecondLevelOfValidationForLength(out string message, bool correctInvalidData);

        /// <summary>
        /// Provides a second level of validation for the thresholds for the other wavelengths.
        /// </summary>
        /// <param name="outWavelength">out of range wavelength</param>
        /// <param name="message">the error message</param>
        /// <param name="correctInvalidData">correct the invalid application data</param>
        /// <returns>a boolean if true, the thresholds have passed the second level of validation.
        /// if false, the thresholds have failed the second level of validation but have been corrected.
        /// The caller of this function should then call the first level of validation so make sure
        /// that the stored values pass the first level of validation</returns>
        bool SecondLevelOfValidationForOther(out string outWavelength, out string message, bool correctInvalidData);
    }
}
