namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Event ids of the entries the toolbox writes to the application event log.
    /// </summary>
    public enum EventLogEntryId
    {
        UnhandledException = 1,
        NullReferenceException = 2,
        PlatformEpromException = 3,
        Exception = 4
    }
}
