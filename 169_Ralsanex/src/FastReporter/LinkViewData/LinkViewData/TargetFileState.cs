namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// File state; Aborted is zero, the default value.
    /// </summary>
    public enum TargetFileState
    {
        Aborted,
        Completed,
        NotDone,
        None,
        // A file that holds a result set.
        HaveResultset = 4
    }
}
