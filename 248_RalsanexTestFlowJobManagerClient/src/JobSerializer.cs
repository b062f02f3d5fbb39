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
    /// Class to serialize the job and its related entities to json string
    /// </summary>
    internal class JobSerializer : JobEntitySerializer, IJobSerializer
    {
        #region Fields

        /// <summary>
        /// The dictionary of serializers associated with its id.
        /// </summary>
        private readonly Dictionary<Type, IJobEntitySerializer> m_jobEntitySerializers;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="JobSerializer"/> class.
        /// </summary>
        /// <param name="job">The job to be associated with serializer.</param>
        /// <param name="userSynchroInformation">The user synchro information.</param>
        /// <param name="jobManagerClientAppName">Name of the job manager client application.</param>
        /// <param name="jobManagerClientInformation">The job manager client information.</param>
        public JobSerializer(Job job, UserSynchroInformation userSynchroInformation, string jobManagerClientAppName, ClientInformation jobManagerClientInformation)
            : base(job, userSynchroInformation, jobManagerClientAppName, jobManagerClientInformation)
        {
            // Maps each entity interface to the serializer that handles it; the job itself uses
            // this instance so its override of AddVersionIncompatibleFields applies.
            m_jobEntitySerializers = new Dictionary<Type, IJobEntitySerializer>();
            m_jobEntitySerializers.Add(typeof(IJob), this);
            m_jobEntitySerializers.Add(typeof(ITest), new TestSerializer(job, userSynchroInformation, jobManagerClientAppName, jobManagerClientInformation));
            // Only the job and test serializers get the client information; the others use the
            // three-argument constructor, so their update wrappers carry none.
            m_jobEntitySerializers.Add(typeof(ITestCategory), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(ITestIdentifier), new TestIdentifierSerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(IGeneralProperty), new GeneralPropertySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(IUserComment), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(IPredefinedComment), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(IAttachmentFile), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(IConfigurationFile), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(IAssignee), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(ITestUserComment), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(ITestAttachmentFile), new TestAttachmentSerializer(job, userSynchroInformation, jobManagerClientAppName));
            m_jobEntitySerializers.Add(typeof(ITestConfigurationFile), new JobEntitySerializer(job, userSynchroInformation, jobManagerClientAppName));
        }

        #endregion // Constructor

        #region Methods

        /// <summary>
        /// Adds the version incompatible fields that are to be re-entered into jarray.For job entity, 
        /// version incompatible fields for author are also added.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="synchroObjects">The synchro objects.</param>
        /// <returns></returns>
        protected override JArray AddVersionIncompatibleFields<T>(IEnumerable<T> synchroObjects) 
        {
            JArray incompatibleFields = new JArray();
            foreach (T synchroObj in synchroObjects)
            {
                // This override assumes every object is an IJob; any other type causes an invalid
                // cast exception.
                IJob job = (IJob)synchroObj;
                // Only objects with non-empty VersionInCompatibleFields reach here, so the job's
                // stored fields are parsed without a null check.
                JObject jobIncompatibleFieldObject = JObject.Parse(job.VersionInCompatibleFields);
                JObject newJobObject = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(job, Formatting.None,
                    new IsoDateTimeConverter()));

                newJobObject.Add(jobIncompatibleFieldObject.Children());
                // The author is rebuilt separately because its own stored fields must be merged
                // into the nested "Author" object, not into the job.
                string authorIncompatibleFields = job.Author.VersionInCompatibleFields;
                JObject jobAuthorObject = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(job.Author, Formatting.None,
                    new IsoDateTimeConverter()));               

                // An author without stored fields is still replaced by its freshly serialized
                // form.
                if (!String.IsNullOrEmpty(authorIncompatibleFields))
                {
                    JObject authorIncompatibleFieldObject = JObject.Parse(authorIncompatibleFields);
                    jobAuthorObject.Add(authorIncompatibleFieldObject.Children());
                }

                // Replaces the "Author" value produced by the job's serialization with the merged
                // author object.
                newJobObject["Author"] = jobAuthorObject;
                incompatibleFields.Add(newJobObject);
            }

            return incompatibleFields;
        }

        /// <summary>
        /// Serializes the synchro entities to a json string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="syncEntities">The list of synchro entities.</param>
        /// <param name="type">The type of the list of synchro entities.</param>
        /// <returns></returns>
        public string SerializeSyncEntityForUpdate<T>(IEnumerable<T> syncEntities, Type type) where T : ISynchroObject
        {
            // Materialized once so the sequence is not enumerated twice and the base method gets
            // the List it requires.
            List<T> syncEntitiesList = syncEntities.ToList();
            if (syncEntitiesList.Any())
            {
                // For a concrete type, the key is an interface the type adds itself beyond those
                // of its base class; interfaces inherited from the base class do not match.
                Type jobEntityType = type.IsInterface 
                    ? type 
                    : m_jobEntitySerializers.Keys.FirstOrDefault(t => type.BaseType != null 
                        && type.GetInterfaces().Except(type.BaseType.GetInterfaces()).Any(i => i == t));

                // Types with no matching registered interface produce an empty string, the same as
                // an empty input.
                if (jobEntityType != null && m_jobEntitySerializers.ContainsKey(jobEntityType))
                {
                    return m_jobEntitySerializers[jobEntityType].SerializeSyncEntityForUpdate(syncEntitiesList);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Serializes the synchro entities for deletion.
        /// </summary>
        /// <param name="syncEntities">The list of synchro entities to be deleted.</param>
        /// <param name="type">The type of the list of synchro entities.</param>
        /// <returns></returns>
        public string SerializeSyncEntityForDelete(IEnumerable<Guid> syncEntities, Type type)
        {
            List<Guid> syncEntitiesList = syncEntities.ToList();
            if (syncEntitiesList.Any())
            {
                // Resolves the entity interface with the same rule as the update path.
                Type jobEntityType = type.IsInterface ? type : m_jobEntitySerializers.Keys.FirstOrDefault(t => type.BaseType != null
                    && type.GetInterfaces().Except(type.BaseType.GetInterfaces()).Any(i => i == t));

                if (jobEntityType != null && m_jobEntitySerializers.ContainsKey(jobEntityType))
                {
                    // The original type is passed, not the resolved interface, so the wrapper
                    // records the concrete type's name.
                    return m_jobEntitySerializers[jobEntityType].SerializeSyncEntityForDelete(syncEntitiesList, type);
                }
            }

            return string.Empty;
        }
        #endregion // Methods
    }
}
