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
        // Names the link view (209) reads: a file whose measurement is complete or not.
        Complete = Completed, Incomplete = NotDone,
        // A file that holds a result set.
        HaveResultset = 4
    }
}
