namespace UpdateManager.Definitions
{
    /// <summary>
    /// Enumerates the setting type were SoftwareUpdates are allocated
    /// </summary>
    public enum SettingType
    {
        /// <summary>
        /// Settings type SoftwareUpdate
        /// </summary>
        SoftwareUpdate,
        /// <summary>
        /// Settings type User Given Location
        /// </summary>
        UserGivenLocation
    }
}
