namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using Definitions;

    /// <summary>
    /// Defines the class SynchroEntityWrapperBase
    /// </summary>
    /// <seealso cref="Ralsanex.TestFlow.JobManager.Definitions.ISynchroEntityWrapper"/>
    internal class SynchroEntityWrapperBase : ISynchroEntityWrapper
    {
        /// <summary>
        /// Gets or sets the object unique identifier.
        /// </summary>
        /// <value>
        /// The object unique identifier.
        /// </value>
        public Guid ObjectUniqueIdentifier { get; protected set; }

        /// <summary>
        /// Gets or sets the job unique identifier.
        /// </summary>
        /// <value>
        /// The job unique identifier.
        /// </value>
        public Guid JobId { get; protected set; }

        /// <summary>
        /// Gets or sets the schema.
        /// </summary>
        /// <value>
        /// The schema.
        /// </value>
        public string EntityType { get; protected set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        public IUserSynchroInformation User { get; protected set; }

        /// <summary>
        /// Gets or sets the time stamp of when the object was created or updated
        /// </summary>
        /// <value>
        /// The time stamp.
        /// </value>
        public DateTime TimeStamp { get; protected set; }

        /// <summary>
        /// Gets or sets the name of the application in which the object was created.
        /// </summary>
        /// <value>
        /// The the name of the application in which the object was created.
        /// </value>
        public string ApplicationName { get; protected set; }

        /// <summary>
        /// Gets or sets the Client Information.
        /// </summary>
        /// <value>
        /// The Client Information.
        /// </value>
        public ClientInformation Source { get; protected set; }
    }
}
