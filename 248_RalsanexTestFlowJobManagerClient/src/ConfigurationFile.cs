/*
 * Describes a configuration file by logical name, stored file name and size, as a synchronizable
 * object built on SynchroObject. There are two ways to copy it. The public Copy creates a new
 * dirty entry stamped with the current UTC time and does not carry over identity. The IFile copy
 * and the sync copy share CopyConfigFile, which reproduces identity, timestamp and state exactly.
 * Equality and hashing use only ObjectUniqueIdentifier.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class ConfigurationFile : SynchroObject, IConfigurationFileInternal
    {
        #region Ctor

        /// <summary>
        /// Starts FileLogicalName as an empty string rather than null, while FileName stays null
        /// until it is assigned.
        /// </summary>
        public ConfigurationFile()
        {
            FileLogicalName = string.Empty;
            FileSize = FileSize;
        }

        #endregion Ctor

        #region IAttachmentFile connection implements

        public string FileLogicalName { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        #endregion IAttachmentFile connection implements

        #region IAttachementFile implementation

        /// <summary>
        /// The copy takes a new timestamp and Dirty state and does not receive this instance's
        /// ObjectUniqueIdentifier, so it is treated as a separate item.
        /// </summary>
        public IConfigurationFile Copy()
        {
            return new ConfigurationFile
            {
                TimeStamp = DateTime.UtcNow,
                FileLogicalName = FileLogicalName,
                FileName = FileName,
                FileSize = FileSize,
                State = SyncObjectState.Dirty,
                VersionInCompatibleFields = VersionInCompatibleFields
            };
        }

        IFile ICopy<IFile>.Copy()
        {
            return CopyConfigFile();
        }

        #endregion IAttachementFile implementation

        #region Equals

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is ConfigurationFile && Equals((ConfigurationFile)obj);
        }

        public override int GetHashCode()
        {
            return ObjectUniqueIdentifier.GetHashCode();
        }

        #endregion Equals

        #region private

        private ConfigurationFile CopyConfigFile()
        {
            return new ConfigurationFile
            {
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                TimeStamp = TimeStamp,
                FileLogicalName = FileLogicalName,
                FileName = FileName,
                FileSize = FileSize,
                State = State,
                VersionInCompatibleFields = VersionInCompatibleFields
            };
        }

        /// <summary>
        /// Only the identifier is compared, so two configuration files with different names or
        /// sizes but the same ObjectUniqueIdentifier are equal, which matches GetHashCode.
        /// </summary>
        private bool Equals(ConfigurationFile other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        #endregion private

        #region protected

        protected override ISynchroObject OnCopyForSync()
        {
            return CopyConfigFile();
        }

        #endregion protected
    }
}
