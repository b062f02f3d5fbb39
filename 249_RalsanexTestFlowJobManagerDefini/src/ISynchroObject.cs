using System;
using Newtonsoft.Json;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Base of every entity that is persisted and synchronized with the server.
    /// </summary>
    public interface ISynchroObject : IVersionSynchroObject
    {
        /// <summary>
        /// Time stamp at the time of SynchroObject creation
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Defines the state of the synchro object
        /// </summary>
        byte State { get; }

        /// <summary>
        /// An unique Identifier for this Object                 
        /// </summary>
        Guid ObjectUniqueIdentifier { get; }

        /// <summary>
        /// This field holds the entire synchro object  in a string format 
        /// if it cannot be deserialized to its schema version object
        /// sometimes this reuqires customization so to able serialize the object back to its original schema
        /// this field can be used to retain backup of the Synchro object
        /// </summary>
        string VersionInCompatibleFields { get; set; }

        /// <summary>
        /// Indicates if the Synchro object is copied for Sync otherwise original object itself.
        /// </summary>
        [JsonIgnore]
        bool IsCopyForSync { get; }

        /// <summary>
        /// Copy and export for synchro!
        /// </summary>
        T CopyForSync<T>() where T : ISynchroObject;
    }
}
