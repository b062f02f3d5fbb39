namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Outcome of loading, saving or copying a file (see FileErrorHandler).
    /// </summary>
    public enum FileErrorCode
    {
        NoError = 0,
        PathNotFound,
        PathTooLong,
        InsufficientRights,
        DiskIsFull,
        NetworkConnectionProblem,
        InvalidData,
        NoData,
        LoadIoException,
        SaveIoException,
        SaveUnknownError,
        CopyIoException,
        CopyUnknownError,
        // A file the loader cannot open (the OLTS plug-in, 153, gives it its own message).
        OlioOpenFileError,
    }
}
