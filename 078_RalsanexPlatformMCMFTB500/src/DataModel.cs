namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// The renewal chosen in ContractManagerView, read by ContractManagerWorkSpace.
    /// </summary>
    public static class DataModel
    {
        public static SettingsType SelectedSetting { get; set; }

        /// <summary>
        /// The contract file to load.
        /// </summary>
        public static string LocationPath { get; set; }
    }
}
