/*
 * Lists the outcomes of loading a job file: one success, the rest failures or cancellation.
 * JobOpenedSuccessfully is 0, and so it is the default value.
 */
namespace FastReporter.BL.Enums
{
    public enum LoadJobFileResult
    {
        JobOpenedSuccessfully,
        TestFlowUnderMaintenance,
        TestFlowNotLoggedIn,
        TestFlowServerDown,
        InternetNotAvailable,
        DownloadAlreadyInProgress,
        JobAlreadyOpen,
        JobCorrupted,
        TestFlowAccountAccessDenied,
        JobNotFoundOnServer,
        JobContainsNoExecutedTests,
        FailedToDownloadSomeTests,
        ErrorOpeningJob,
        CancelDownloadingAllJobs
    }
}
