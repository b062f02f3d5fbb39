namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// What the user typed in ContractManagerView, read by ContractManagerWorkSpace.
    /// </summary>
    public static class GetSetControls
    {
        /// <summary>
        /// The My DORLEREX login e-mail and password for the web site.
        /// </summary>
        public static string UserName { get; set; }

        public static string Password { get; set; }

        public static string SelectedFilePath { get; set; }

        /// <summary>
        /// The contract (licensing document) entered by hand.
        /// </summary>
        public static string ManualEntry { get; set; }
    }
}
