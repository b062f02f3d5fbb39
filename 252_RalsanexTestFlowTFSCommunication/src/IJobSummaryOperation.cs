/*
 * Declares fetching job summary list data for one category, filter options and session token.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IJobSummaryOperation
    {
        JobSummaryListData DownloadJobSummaryList(string jobCategoryToDownload, JobListFilterOptions jobListFilterOptions, string serverSessionToken);
    }
}
