namespace Ralsanex.Protocol.Design.Sui
{
    /// <summary>
    /// File types used in the Test folder for save and open processing
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The values are compared as int in GetFileToSaveDefaultName, so they must stay 0 for
        /// report and 1 for config.
        /// </summary>
        REPORT_FILE_TYPE = 0,
        CONFIG_FILE_TYPE = 1,
        OTHER_FILE_TYPE  = 2
    }

}
