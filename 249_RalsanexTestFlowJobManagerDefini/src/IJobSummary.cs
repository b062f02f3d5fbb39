/*
 * Compact view of a job for listings: its Guid, creator app, category and type, sync, summary and
 * deletion state, general properties, counts of passed, failed, unknown and undone tests, a
 * last-updated long, and flags for comments and attachments.
 */
using System.Collections.Generic;
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobSummary
    {
        Guid JobId { get; }
        string CreatorApp { get; }
        JobCategory JobCategory { get; }
        bool IsSynced { get; }
        List<IGeneralProperty> GeneralProperties { get; }
        int PassTests { get; }
        int FailTests { get; }
        int UnknownTests { get; }
        int UndoneTests { get; }
        bool IsCommentsAvailable { get; }
        long LastUpdated { get; }
        JobType JobType { get; }
        JobSummaryState JobSummaryState { get; }
        bool IsDeleted { get; }
        bool IsAttachmentAvailable { get; }
        
        /// <summary>
        /// Builds a summary from a server summary; AreEquals takes both the local and the server
        /// summary as arguments.
        /// </summary>
        IJobSummary ConvertServerJobSummary(IServerJobSummary serverSummary);
        bool AreEquals(IJobSummary localSummary, IJobSummary serverSummary);
    }
}
