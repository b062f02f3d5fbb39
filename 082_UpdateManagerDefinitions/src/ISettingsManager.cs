namespace UpdateManager.Definitions
{
    /// <summary>
    /// Saves and retrieves the used specified settings.
    /// </summary>
    public interface ISettingsManager
    {
        /// <summary>
        /// Writes the setting entry.
        /// </summary>
        /// <returns>Status wether setting entry was saved</returns>
        bool WriteSettingEntry();
        /// <summary>
        /// Reads the setting entry.
        /// </summary>
        /// <returns>The settings info.</returns>
        ISettingsInfo ReadSettingEntry();
        /// <summary>
        /// Checks wether toolbox service is currently running
        /// </summary>
        /// <returns>Status wether toolbox service is running</returns>
        bool IsToolBoxRunning();
        /// <summary>
        /// Stops the services.
        /// </summary>
        ServiceExecutionResult StopDorlerexServices();
        /// <summary>
        /// Starts the services.
        /// </summary>
        ServiceExecutionResult StartDorlerexServices();
        /// <summary>
        /// Refreshes the package location.
        /// </summary>
        void RefreshPackageLocation(bool checkCompliance);

        /// <summary>
        /// Adds these services to the service list used by the stop and start calls.
        /// </summary>
        void AddServiceListToGSL(IWindowsServiceComponent[] serviceComponents);
        
        /// <summary>
        /// Settings in use; WriteSettingEntry saves them.
        /// </summary>
        ISettingsInfo SettingInfo { get; set; }

        bool HideEulaWindow { get; set; }
        /// <summary>
        /// Account details kept apart from SettingInfo.
        /// </summary>
        string Username { get; set; }

        string Password { get; set; }

        string Domain { get; set; }
    }
}
