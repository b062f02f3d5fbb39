/*
 * Base for per-entity handlers. It turns JSON tokens into sync objects through the subclass hook
 * OnDeserialize, stamps each one with its parsed TimeStamp and the Synced state, and, when the
 * sender's minor version is newer, keeps the unknown fields as text. Merging and deleting go
 * through the overridable OnMerge, OnDelete and Find hooks. Their defaults return false or null
 * and NotifyMerge does nothing, so a subclass has to override them for anything to be merged,
 * deleted or reported.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal abstract class JobEntityDeserializer : IJobEntityDeserializer
    {
        protected JobEntityDeserializer(Job job)
        {
            Job = job;
        }

        protected Job Job { get; private set; }

        #region IJobEntityDeserializer

        /// <summary>
        /// For an array, every element is deserialized before any is merged, so a version error on
        /// one element aborts the whole batch. The array path always returns false; only a single
        /// object can return true.
        /// </summary>
        public bool DeserializeAndMerge(JToken jobEntity, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            bool stateChanged = false;

            if (jobEntity.Type == JTokenType.Array)
            {
                List<ISynchroObject> syncObjects = new List<ISynchroObject>();

                foreach (var jsonSyncEntity in jobEntity.Children())
                {
                    var syncEntity = Deserialize(jsonSyncEntity);
                    syncObjects.Add(syncEntity);
                }

                OnMerge(syncObjects, receivedObjectType, actionOnMerge);
            }
            else
            {
                var syncEntity = Deserialize(jobEntity);
                stateChanged = OnMerge(syncEntity, receivedObjectType);

                if (stateChanged)
                {
                    NotifyMerge(new List<ISynchroObject> { syncEntity }, actionOnMerge);
                }
            }

            return stateChanged;
        }

        /// <summary>
        /// Deletion arrays hold bare identifier strings, while a single deletion is an object with
        /// ObjectUniqueIdentifier.
        /// </summary>
        public void DeserializeAndDelete(JToken jobEntity, Action<EventArgs<List<ISynchroObject>>> actionOnDelete)
        {
            if (jobEntity.Type == JTokenType.Array)
            {
                List<ISynchroObject> syncObjects = new List<ISynchroObject>();

                foreach (var entityId in jobEntity.Children())
                {
                    Guid objectUniqueIdentifier = new Guid(entityId.Value<string>());
                    // Guid.Empty identifiers and identifiers that Find cannot resolve are skipped,
                    // so an array with none left triggers no OnDelete call and no callback.
                    if (!objectUniqueIdentifier.Equals(Guid.Empty))
                    {
                        // If entity is not found we ignore it and continue. 
                        // This step is to handle edge cases scenarios where can be missing Entites from syncmessage e.g. Inconsistent file names.
                        var entityToRemove = Find(objectUniqueIdentifier);
                        if (entityToRemove != null)
                        {
                            syncObjects.Add(entityToRemove);
                        }
                    }
                }

                if (syncObjects.Count > 0)
                {
                    OnDelete(syncObjects, actionOnDelete);
                }
            }
            else
            {
                string entityId = jobEntity["ObjectUniqueIdentifier"].Value<string>();

                var syncObject = OnDelete(new Guid(entityId));
                if (syncObject != null && actionOnDelete != null)
                {
                    actionOnDelete(new EventArgs<List<ISynchroObject>>(new List<ISynchroObject> { syncObject }));
                }
            }
        }

        #endregion

        /// <summary>
        /// Find generated entity object using unique identifier.
        /// </summary>
        /// <param name="entityId">Entity identifier</param>
        /// <returns><see cref="ISynchroObject"/></returns>
        protected abstract ISynchroObject Find(Guid entityId);

        /// <summary>
        /// Subclasses must return an object that implements ISynchroObjectInternal. Deserialize
        /// casts the result and sets its TimeStamp, so the default null throws there.
        /// </summary>
        protected virtual ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            return null;
        }

        protected virtual ISynchroObject OnDelete(Guid entityId)
        {
            return null;
        }

        protected virtual bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            return false;
        }

        /// <summary>
        /// Calls the single-entity OnMerge for each entity and raises one notification listing only
        /// those it reported as changed.
        /// </summary>
        protected virtual void OnMerge(List<ISynchroObject> entities, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            var syncObjects = new List<ISynchroObject>();
            foreach (var syncEntity in entities)
            {
                if (OnMerge(syncEntity, receivedObjectType))
                {
                    syncObjects.Add(syncEntity);
                }
            }

            if (syncObjects.Count > 0)
            {
                NotifyMerge(syncObjects, actionOnMerge);
            }
        }

        protected virtual void OnDelete(List<ISynchroObject> entities, Action<EventArgs<List<ISynchroObject>>> actionOnDelete)
        {
            var syncObjects = new List<ISynchroObject>();

            foreach (var entity in entities)
            {
                // The entity found earlier by Find is reported, not the object OnDelete returns;
                // the return value only has to be non-null.
                var syncObject = OnDelete(entity.ObjectUniqueIdentifier);
                if (syncObject != null)
                {
                    syncObjects.Add(entity);
                }
            }

            if (syncObjects.Count > 0)
            {
                actionOnDelete(new EventArgs<List<ISynchroObject>>(syncObjects));
            }
        }

        /// <summary>
        /// Empty by default, so merges produce no JobUpdated event unless a subclass overrides
        /// this.
        /// </summary>
        protected virtual void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {

        }

        private ISynchroObject Deserialize(JToken jobEntity)
        {
            string receivedVersion = (string)jobEntity["Version"];

            //Compare only Major Version, if Major Version is not equal then compare Minor version
            int receivedMajorVersion = int.Parse(receivedVersion.Split('.')[0]);
            int currentMajorVersion = int.Parse(Job.Version.Split('.')[0]);

            // Major Version is higher then current jobManager
            if (receivedMajorVersion > currentMajorVersion)
            {
                // Unlike JobDeserializer, which raises OnException and returns false, this throws;
                // JobDeserializer's InternalDeserializeAndMerge catches it and raises OnException.
                throw new InCompatibleVersionException("Current JobManager can’t handle this job. Please upgrade to latest version.");
            }

            // Only reached when the received major is equal or lower; extra fields are kept only
            // when the majors match and the received minor is higher, so received "1.9" against
            // local "2.0" keeps none.
            int receivedMinorVersion = int.Parse(receivedVersion.Split('.')[1]);
            int currentMinorVersion = int.Parse(Job.Version.Split('.')[1]);

            // Minor Version is higher then current JobManager.
            bool requireVersionCompatibility = receivedMajorVersion == currentMajorVersion && receivedMinorVersion > currentMinorVersion;

            var syncObject = OnDeserialize(jobEntity, requireVersionCompatibility);

            var internalSyncObject = (ISynchroObjectInternal)syncObject;
            // The timestamp is set after OnDeserialize and overwrites any value the subclass
            // assigned.
            var timeStamp = GetTimeStamp(jobEntity["TimeStamp"]);

            internalSyncObject.TimeStamp = timeStamp;
            internalSyncObject.State = (byte)SyncObjectState.Synced;

            // Add Extend Field representation for Higher Version.
            if (requireVersionCompatibility)
            {
                SetVersionInCompatibleFields(jobEntity, (ISynchroObjectInternal)syncObject);
            }

            return syncObject;
        }

        /// <summary>
        /// A value that already has Kind Utc is returned unchanged. Otherwise the token's compact
        /// JSON text is deserialized again through IsoDateTimeConverter, and an empty text gives
        /// default DateTime (year 1, Kind Unspecified).
        /// </summary>
        protected DateTime GetTimeStamp(JToken jsonTime)
        {
            // Replaces The Datetime kind to Utc.
            DateTime dateTime = jsonTime.Value<DateTime>();

            if (dateTime.Kind != DateTimeKind.Utc)
            {
                IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings();
                string actualDateTime = jsonTime.ToString();
                settings.Converters.Add(timeConverter);

                dateTime = string.IsNullOrEmpty(actualDateTime) ? new DateTime() : Newtonsoft.Json.JsonConvert.DeserializeObject<DateTime>(jsonTime.ToString(Newtonsoft.Json.Formatting.None), settings);
            }

            return dateTime;
        }

        private void SetVersionInCompatibleFields(JToken jobEntity, ISynchroObjectInternal synchroObject)
        {
            // Only the four bookkeeping fields are passed to RemoveFields here. Anything left,
            // including fields that an OnDeserialize override has already read, is stored when the
            // token still has children.
            jobEntity.RemoveFields(new string[] { "ObjectUniqueIdentifier", "State", "TimeStamp", "Version" });

            if (jobEntity.Children().Any())
            {
                synchroObject.VersionInCompatibleFields = jobEntity.ToString();
            }
        }
    }
}
