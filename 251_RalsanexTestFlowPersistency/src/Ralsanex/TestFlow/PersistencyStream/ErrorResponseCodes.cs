namespace Ralsanex.TestFlow.PersistencyStream
{
    // ReSharper disable InconsistentNaming
    public enum ErrorResponseCodes : short
    {
        // Generic / TestFlow Api
        Unknown = -1,
        /// <summary>
        /// Zero means the server could not be reached, not success.
        /// </summary>
        UnreachableServer = 0,
        UploadFailed = 1,
        DownloadFailed = 2
    }
}
