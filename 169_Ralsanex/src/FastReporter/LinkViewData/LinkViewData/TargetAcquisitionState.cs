/*
 * State of a target acquisition: in progress, stopped, completed, none or resuming.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public enum TargetAcquisitionState
    {
        InProgress,
        Stopped,
        Completed,
        None,
        // An acquisition that resumes.
        Resuming
    }
}
