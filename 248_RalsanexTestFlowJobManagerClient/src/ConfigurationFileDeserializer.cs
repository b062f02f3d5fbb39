/*
 * Builds configuration file objects from JSON job entities and applies deletions, lookups and
 * merges of them to the Job's ConfigurationFiles list. Removals and additions on that list take
 * Job.ConfigurationFilesLock. A merged file replaces a stored one with the same identifier only
 * when its TimeStamp is larger, and a stored one is looked for only for job sync objects;
 * otherwise the file is simply added. NotifyMerge reports a batch tagged with the
 * ConfigurationFile type.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Represent an Configuration File Deserializer
    /// </summary>
    class ConfigurationFileDeserializer : JobEntityDeserializer
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="ConfigurationFileDeserializer"/>
        /// </summary>
        /// <param name="job">Job that's used to find information</param>
        public ConfigurationFileDeserializer(Job job) :
            base(job)
        {

        }

        #endregion

        #region Protected Methods

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            IConfigurationFileInternal configurationFile = new ConfigurationFile();
            // The Guid constructor needs a well-formed identifier, and FileSize is cast to a
            // non-nullable long, so it must be numeric.
            configurationFile.ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);                      
            configurationFile.FileLogicalName = (string)jobEntity["FileLogicalName"];
            configurationFile.FileName = (string)jobEntity["FileName"];
            configurationFile.FileSize = (long)jobEntity["FileSize"];
            // With version compatibility required, the three mapped file fields are removed from
            // the token; ObjectUniqueIdentifier stays on it.
            if (requireVersionCompatibility == true)
            {
                jobEntity.RemoveFields(new[] { "FileLogicalName", 
                                               "FileName", 
                                               "FileSize"});
            }

            return configurationFile;
        }


        protected override ISynchroObject OnDelete(Guid entityId)
        {
            IConfigurationFile file = Job.ConfigurationFiles.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);

            if (file != null)
            {
                lock (Job.ConfigurationFilesLock)
                {
                    Job.ConfigurationFiles.Remove(file);
                }
            }
            // Null when no configuration file carries the identifier, otherwise the instance that
            // was removed.
            return file;
        }


        protected override ISynchroObject Find(Guid entityId)
        {
            return Job.ConfigurationFiles.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);

        }

        protected override Boolean OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            Boolean hasChanged = false;

            // A null Job or an entity of another type skips the merge and yields false.
            ConfigurationFile configuration = entity as ConfigurationFile;
            if ((Job) != null && configuration != null)
            {
                IConfigurationFile current = null;

                // We must look for the same configuration file only for a configuration file received from another client
                if (receivedObjectType == ReceivedObjectType.JobSync)
                {
                    // Other received types leave current null, so the configuration file is
                    // appended without checking for one with the same identifier.
                    current = Job.ConfigurationFiles.FirstOrDefault(t => t.ObjectUniqueIdentifier == configuration.ObjectUniqueIdentifier);
                }

                if (current != null)
                {
                    // Example: an incoming stamp larger than the stored one replaces it and
                    // returns true, while an equal or smaller stamp leaves the list as it is and
                    // returns false.
                    if (configuration.TimeStamp > current.TimeStamp)
                    {
                        lock (Job.ConfigurationFilesLock)
                        {
                            Job.ConfigurationFiles.Remove(current);
                            Job.ConfigurationFiles.Add(configuration);
                        }
                        hasChanged = true;
                    }
                }
                else
                {
                    hasChanged = true;
                    lock (Job.ConfigurationFilesLock)
                    {
                        Job.ConfigurationFiles.Add(configuration);
                    }
                }
            }

            return hasChanged;
        }

        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // The callback receives the full batch tagged with the ConfigurationFile type;
                // without a callback nothing is reported.
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(ConfigurationFile)));
            }
        }

        #endregion

    }

}
