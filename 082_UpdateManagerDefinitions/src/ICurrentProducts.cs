namespace UpdateManager.Definitions
{
    /// <summary>
    /// Reports what is installed on this system.
    /// </summary>
    public interface ICurrentProducts
    {
        /// <summary>
        /// Baseline of the software currently installed.
        /// </summary>
        IBaseLineInformation GetCurrentBaseLineInformation();

        /// <summary>
        /// Gets the currentSoftwares details
        /// </summary>
        /// <returns>Current Software Details and NS identifier and StartingDate</returns>
        IProductInformation[] GetCurrentSoftwaresProduct(bool checkCompliance);

        /// <summary>
        /// Tells whether the given product is already installed.
        /// </summary>
        bool IsProductInstalled(IProductInformation productInformation);
    }
}
