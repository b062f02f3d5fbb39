namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json;

    /// <summary>
    ///     Represents the Assignee class
    /// </summary>
    internal sealed class Assignee : User, IAssigneeInternal
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Assignee"/> class.
        /// </summary>
        public Assignee()
        {
        }

        /// <summary>
        /// Gets or sets unique identifier for an assignee operator.
        /// </summary>
        public Guid Operator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deleted.
        /// </summary>
        [JsonIgnore]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Create a new copy of the object.
        /// </summary>
        /// <returns>
        /// Copy of the object.
        /// </returns>
        public IAssignee Copy()
        {
            // The copy is new local state stamped with the current UTC time, so it does not carry
            // the source's TimeStamp or State; ObjectUniqueIdentifier is not copied.
            return new Assignee
                       {
                           TimeStamp = DateTime.UtcNow,
                           State = SyncObjectState.Dirty,
                           FirstName = this.FirstName,
                           LastName = this.LastName,
                           Tenant = this.Tenant,
                           UserId = this.UserId,
                           Version = this.Version,
                           VersionInCompatibleFields = this.VersionInCompatibleFields,
                           Operator = this.Operator
                       };
        }

        /// <summary>
        /// Create a new copy of the object, with limited properties set for synchronization with bigdata store.
        /// </summary>
        /// <typeparam name="T">Object to create copy from.</typeparam>
        /// <returns>
        /// Copy of the object.
        /// </returns>
        public override T CopyForSync<T>()
        {
            // Unlike Copy, this keeps the source TimeStamp and State and marks the result
            // IsCopyForSync. The cast through object means T must be Assignee or a type it
            // implements, or an InvalidCastException follows.
            return (T)(object)new Assignee
            {
                TimeStamp = this.TimeStamp,
                State = this.State,
                FirstName = this.FirstName,
                LastName = this.LastName,
                Tenant = this.Tenant,
                UserId = this.UserId,
                Version = this.Version,
                VersionInCompatibleFields = this.VersionInCompatibleFields,
                IsCopyForSync = true,
                Operator = this.Operator
            };
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string fullName = string.Format("{0} {1}", this.FirstName, this.LastName).Trim();
            // Falls back to UserId when both names are empty or whitespace, e.g. " " after
            // trimming gives "".
            return !string.IsNullOrEmpty(fullName) ? fullName : this.UserId;
        }
    }
}
