namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using Definitions;

    /// <summary>
    /// Class for getting job summaries from S3 server
    /// </summary>
    internal sealed class ServerJobListing : IJobListing
    {
        /// <summary>
        /// Gets job summary
        /// </summary>
        /// <returns>
        /// The list of job summaries on the server
        /// </returns>
        /// <exception cref="System.NotImplementedException">Not implemented because server is not impelmeneted </exception>
        public IEnumerable<IJobSummary> GetJobSummaryList()
        {
            // Every call throws. No server listing is provided by this class.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the job summary list if the job summary is not on the skip list and the job summary has been lastly updated
        /// </summary>
        /// <param name="skipThisJobList">The list id job ids has to be skipped</param>
        /// <param name="lastUpdated">The time from the last job summary was fetched</param>
        /// <returns>
        /// The list of job summaries on the server
        /// </returns>
        /// <exception cref="System.NotImplementedException">Not implemented because server is not impelmeneted </exception>
        public IEnumerable<IJobSummary> GetJobSummaryList(IList<Guid> skipThisJobList, long lastUpdated)
        {
            // Every call throws, whatever arguments are passed.
            throw new NotImplementedException();
        }
    }
}
