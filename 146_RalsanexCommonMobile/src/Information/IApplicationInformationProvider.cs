namespace Ralsanex.Common.Mobile.Information
{
    /// <summary>
    ///     Represents the interface for an information provider.
    /// </summary>
    public interface IApplicationInformationProvider
    {
        #region Interface

        /// <summary>
        ///     Gets the version number.
        /// </summary>
        /// <returns>A string containing the formatted version number.</returns>
        string GetVersionNumber();

        /// <summary>
        ///     Gets the build number.
        /// </summary>
        /// <returns>A string containing the formatted build number.</returns>
        string GetBuildNumber();

        #endregion
    }
}
