using System;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface wraps all needed information of the sync entity.
    /// </summary>
    public interface ISynchroEntityWrapper
    {
        /// <summary>
        /// Identifier of the wrapped entity; JobId names the job it belongs to.
        /// </summary>
        Guid ObjectUniqueIdentifier { get; }

        /// <summary>
        /// Every wrapped message belongs to exactly one job.
        /// </summary>
        Guid JobId { get; }

        /// <summary>
        /// Module name.
        /// </summary>
        string EntityType { get; }

        /// <summary>
        /// UserId who initiated the operation.
        /// </summary>
        IUserSynchroInformation User { get; }

        /// <summary>
        /// Time stamp 
        /// </summary>
        DateTime TimeStamp { get; }
    }

    /// <summary>
    /// This interface wraps all needed information of the sync entity.
    /// </summary>
    /// <typeparam name="T">T should be ISynchroObject type</typeparam>
    public interface ISynchroEntityWrapper<T> : ISynchroEntityWrapper where T : ISynchroObject
    {
        /// <summary>
        /// It can be anything such as Job, Test Identifier, Test Category, Test, Test File
        /// Test Result File etc
        /// </summary>
        T Entity { get; }
    }
}
