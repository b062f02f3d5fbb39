namespace UpdateManager.Definitions
{
    /// <summary>
    /// Identify Setup execution results
    /// </summary>
    public enum SetupResult
    {
        /// <summary>
        /// Setup Result Success
        /// </summary>
        Success,
        /// <summary>
        /// Setup Result Failed
        /// </summary>
        Failed,
        /// <summary>
        /// Setup Result - GUID not found in the file
        /// </summary>
        GUIDNOTFOUND
    }
}
