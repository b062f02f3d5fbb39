namespace UpdateManager.Definitions
{
    /// <summary>
    /// Identifier for show the Result of the operation 
    /// </summary>
    public enum ExportResult
    {
        /// <summary>
        /// Export finished without error.
        /// </summary>
        Success,
        /// <summary>
        /// Export did not complete.
        /// </summary>
        Failed
    }
}
