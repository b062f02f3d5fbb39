/*
 * Downloads the job list for one category from the job manager and keeps only the jobs the filter
 * allows. DownloadJobSummaryList fetches the list and passes each job to IsSummaryValid. It
 * converts the kept jobs with GetJobSummary and GetOffset, then copies the status block and throws
 * if its code is not 200. The WebRequestHandler of the latest call is stored so that Dispose can
 * reach it.
 */
using System;
using System.Linq;
using System.Net;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class ServerJobSummaryDownloadOperation : IJobSummaryOperation, IDisposable
    {
        private readonly ITFSCommunicationOptions m_tfsCommunicationOptions;

        /// <summary>
        /// Replaced on each DownloadJobSummaryList call, so only the most recent handler is held.
        /// </summary>
        private WebRequestHandler m_request;

        public ServerJobSummaryDownloadOperation(ITFSCommunicationOptions tfsCommunicationOptions)
        {
            m_tfsCommunicationOptions = tfsCommunicationOptions;
        }

        public JobSummaryListData DownloadJobSummaryList(string jobCategoryToDownload, JobListFilterOptions jobListFilterOptions, string serverSessionToken)
        {
            // Asks for page 1 with limit 1000, sorted by creationDate descending, with the
            // category as the last query value.
            string url = string.Format("{0}{1}", "jobmanager/v2/jobs?page=1&start=0&limit=1000&sort=creationDate&dir=DESC&category=", jobCategoryToDownload);

            string completeUrl = string.Format("{0}/{1}", m_tfsCommunicationOptions.ServerList[ServerNames.JobManager], url);

            m_request = new WebRequestHandler(completeUrl, "GET", serverSessionToken);

            string response = m_request.GetResponse();

            // A non-OK handler status skips parsing and throws the generic failure at the end.
            if (m_request.Status == HttpStatusCode.OK)
            {
                JObject jsonJobList = JObject.Parse(response);

                JToken list = jsonJobList["data"]["result"]["list"];

                JobSummaryListData jobSummaryList = new JobSummaryListData();

                foreach (var eachJob in list.Children())
                {
                    if (IsSummaryValid(jobListFilterOptions, eachJob))
                    {
                        JobSummary jobSummary = GetJobSummary(eachJob);

                        jobSummaryList.Data.Result.List.Add(jobSummary);
                    }
                }

                JToken jobStatus = jsonJobList["data"]["status"];

                string flag = jobStatus["flag"].Value<string>();

                int code = jobStatus["code"].Value<int>();

                string info = jobStatus["info"].Value<string>();

                jobSummaryList.Data.Status = new Status { Code = code, Flag = flag, Info = info };

                // The list is built before this check, but a non-200 body code discards it and
                // throws with the server's info text.
                if (jobSummaryList.Data.Status.Code != 200)
                {
                    throw new Exception(jobSummaryList.Data.Status.Info);
                }

                return jobSummaryList;
            }

            throw new Exception("Failed to download job summary from server");
        }

        private static bool IsSummaryValid(JobListFilterOptions jobListFilterOptions, JToken token)
        {
            bool retVal = false;

            string operatorAEmail = token["operatorAEmail"].Value<string>();
            
            string operatorBEmail = token["operatorBEmail"].Value<string>();

            // string.Equals is ordinal and case-sensitive, so a CurrentUserId of "abc" does not
            // match "ABC", and a null CurrentUserId throws NullReferenceException. Unassigned jobs
            // pass only when their flag is set and the email is null or empty.
            if (jobListFilterOptions.CurrentUserId.Equals(operatorAEmail)
                || jobListFilterOptions.CurrentUserId.Equals(operatorBEmail)
                || (jobListFilterOptions.ShowUnassignedOperatorA && string.IsNullOrEmpty(operatorAEmail))
                || (jobListFilterOptions.ShowUnassignedOperatorB && string.IsNullOrEmpty(operatorBEmail)))
            {
                retVal = true;
            }

            return retVal;
        }

        private static JobSummary GetJobSummary(JToken token)
        {
            // Keys are looked up with exact case, for example jobOffSet and testOffSet with a
            // capital S.
            JobSummary jobSummary = new JobSummary()
            {
                jobId = token["jobId"].Value<string>(),
                category = token["category"].Value<string>(),
                jobOffset = GetOffset(token, "jobOffSet"),
                testOffset = GetOffset(token, "testOffSet"),
            };

            return jobSummary;
        }

        private static int GetOffset(JToken token, string offSetType)
        {
            JToken jobOffset = token[offSetType];

            // Only the first array element is read. For example, [{"partitionId":0,"offsetId":42}]
            // gives 42, while a missing key or an empty array gives -1.
            if (jobOffset != null && jobOffset.HasValues)
            {
                JToken jT = jobOffset[0];

                int partitionId = jT["partitionId"].Value<int>();

                int offsetId = jT["offsetId"].Value<int>();

                return offsetId;
            }

            return -1;
        }

        public void Dispose()
        {
            // Does nothing before the first download call, since m_request is still null.
            if (m_request != null)
            {
                m_request.Abort();
            }
        }
    }
}
