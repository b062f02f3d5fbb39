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
        UserGivenLocation,
        /// <summary>
        /// The UI's names (132): the fixed software update folder, and the user's folder.
        /// </summary>
        DefaultLocation = SoftwareUpdate,
        RemotableLocation = SoftwareUpdate,
        LocalDir = SoftwareUpdate,
        UserLocation = UserGivenLocation
    }
}
