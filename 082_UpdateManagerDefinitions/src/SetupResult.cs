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
        GUIDNOTFOUND,
        /// <summary>
        /// Outcomes the UI (132) shows; the setups run here do not report them.
        /// </summary>
        PartialError,
        RestartRequired,
        TimeOut
    }
}
