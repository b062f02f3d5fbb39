using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Class to serialize Job and its related entities to json strings
    /// </summary>
    internal class JobEntitySerializer : IJobEntitySerializer
    {
        #region Fields

        /// <summary>
        /// The job associated with this serializer.
        /// </summary>
        private readonly Job m_job;
        /// <summary>
        /// The user synchro information to be used for serialization.
        /// </summary>
        private readonly UserSynchroInformation m_userSynchroInformation;

        #endregion // Fields

        #region Properties

        /// <summary>
        /// Gets or sets the job manager client application name.
        /// </summary>
        /// <value>
        /// The job manager client application name.
        /// </value>
        protected string JobManagerClientAppName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the job manager client information.
        /// </summary>
        /// <value>
        /// The job manager client information.
        /// </value>
        protected ClientInformation JobManagerClientInformation
        {
            get;
            private set;
        }

        #endregion // Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="JobEntitySerializer"/> class.
        /// </summary>
        /// <param name="job">The job to be associated with serializer.</param>
        /// <param name="userSynchroInformation">The user synchro information.</param>
        /// <param name="jobManagerClientAppName">Name of the job manager client application.</param>
        public JobEntitySerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName)
        {
            m_job = job;
            m_userSynchroInformation = userSynchroInformation;
            JobManagerClientAppName = jobManagerClientAppName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobEntitySerializer"/> class.
        /// </summary>
        /// <param name="job">The job to be associated with serializer.</param>
        /// <param name="userSynchroInformation">The user synchro information.</param>
        /// <param name="jobManagerClientAppName">Name of the job manager client application.</param>
        /// <param name="jobManagerClientInformation">The job manager client information.</param>
        public JobEntitySerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName, ClientInformation jobManagerClientInformation)
        {
            m_job = job;
            m_userSynchroInformation = userSynchroInformation;
            JobManagerClientAppName = jobManagerClientAppName;
            JobManagerClientInformation = jobManagerClientInformation;
        }

        #endregion

        /// <summary>
        /// Serializes the synchro entities to a json string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="syncEntities">The list of synchro entities.</param>
        /// <returns></returns>
        public string SerializeSyncEntityForUpdate<T>(List<T> syncEntities) where T : ISynchroObject
        {
            // An empty list yields an empty string rather than a wrapper with no entities, so
            // callers must treat empty output as nothing to send.
            if (!syncEntities.Any())
            {
                return String.Empty;
            }

            // The wrapper's entity type is taken from the first element's runtime type, so a mixed
            // list is labelled with the first item's type only.
            Type syncEntityType = syncEntities.First().GetType();
            // Entities carrying a non-empty VersionInCompatibleFields string are serialized
            // separately so those stored fields can be merged back into their JSON.
            List<T> versionIncompatibleSyncEntities = syncEntities.Where(i => !String.IsNullOrEmpty(i.VersionInCompatibleFields)).ToList();
            JArray jsonArray = null;
            if (versionIncompatibleSyncEntities.Any())
            {
                // This mutates the caller's list: entities with incompatible fields are removed
                // from it and are only present in the output through jsonArray.
                syncEntities.RemoveAll(i => !String.IsNullOrEmpty(i.VersionInCompatibleFields));
                jsonArray = AddVersionIncompatibleFields(versionIncompatibleSyncEntities);
            }

            // The wrapper holds only the compatible entities; a copy of the list is passed, so
            // later changes to syncEntities do not reach it.
            SynchroBulkEntityWrapper<T> synchroEntity = 
                new SynchroBulkEntityWrapper<T>(m_job.ObjectUniqueIdentifier, 
                                                syncEntities.ToList(), 
                                                m_userSynchroInformation, 
                                                syncEntityType, 
                                                this.JobManagerClientAppName,
                                                this.JobManagerClientInformation);

            string json = SerializeJobEntity(synchroEntity);
            // The serialized wrapper is reparsed so the pre-built incompatible entities can be
            // appended to its "Entities" array, placing them after the compatible ones.
            if (jsonArray != null && jsonArray.Count > 0)
            {
                JObject jsonToModify = JObject.Parse(json);
                JToken jsonTokenToModify = jsonToModify["Entities"];

                // If the wrapper's JSON has no "Entities" array, the incompatible entities are
                // silently dropped and the unmodified JSON is returned.
                if (jsonTokenToModify is JArray)
                {                    
                    var tokenToAppend = jsonArray.Children();
                    var jsonTokenToModifyArray = (JArray)jsonTokenToModify;
                    foreach (var jToken in tokenToAppend)
                    {
                        jsonTokenToModifyArray.Add(jToken);
                    }

                    // The reserialized JSON keeps the compatible entities and the appended
                    // incompatible ones in one array.
                    json = jsonToModify.ToString();
                }
            }

            return json;
        }

        /// <summary>
        /// Serializes the synchro entities for deletion.
        /// </summary>
        /// <param name="syncEntities">The list of synchro entities to be deleted.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <returns></returns>
        public virtual string SerializeSyncEntityForDelete(List<Guid> syncEntities, Type entityType)
        {
            // The deletion wrapper carries only the entity type name and identifiers, and unlike
            // the update path it receives no client information.
            SynchroBulkDeletedEntityWrapper synchroDeletedEntity = new SynchroBulkDeletedEntityWrapper(m_job.ObjectUniqueIdentifier, 
                                                                                                       syncEntities, 
                                                                                                       entityType.Name, 
                                                                                                       m_userSynchroInformation, 
                                                                                                       JobManagerClientAppName);
            string json = this.SerializeJobEntity(synchroDeletedEntity);

            return json;
        }

        /// <summary>
        /// Adds the version incompatible fields that are to be re-entered into jarray.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="synchroObjects">The synchro objects.</param>
        /// <returns></returns>
        protected virtual JArray AddVersionIncompatibleFields<T>(IEnumerable<T> synchroObjects) where T : ISynchroObject
        {
            JArray incompatibleFields = new JArray();
            foreach (T synchroObj in synchroObjects)
            {
                // VersionInCompatibleFields must hold a JSON object; any other content makes
                // JObject.Parse throw.
                JObject incompatibleFieldObject = JObject.Parse(synchroObj.VersionInCompatibleFields);
                // The object is serialized with the same ISO date converter as the wrapper so
                // dates match the format of the compatible entities.
                JObject newObject = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(synchroObj, Formatting.None,
                    new IsoDateTimeConverter()));

                // The stored properties are added to the entity's own properties; a name that
                // already exists there makes JObject.Add throw.
                newObject.Add(incompatibleFieldObject.Children());
                incompatibleFields.Add(newObject);
            }

            return incompatibleFields;
        }

        /// <summary>
        /// Common serialization point for both update and delete wrappers, using compact output and
        /// ISO dates.
        /// </summary>
        protected string SerializeJobEntity(ISynchroEntityWrapper synchroEntityWrapper)
        {
            return JsonConvert.SerializeObject(synchroEntityWrapper, Formatting.None, new IsoDateTimeConverter());
        }
    }
}
