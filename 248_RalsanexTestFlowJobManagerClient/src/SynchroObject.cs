namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using Ralsanex.TestFlow.JobManager.Definitions;
    using Newtonsoft.Json;

    /// <summary>
    /// The synchro object.
    /// </summary>
    internal abstract class SynchroObject : ISynchroObjectInternal
    {
        #region Properties


        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public byte State { get; set; }

        /// <summary>
        /// Gets or sets the object unique identifier.
        /// </summary>
        public Guid ObjectUniqueIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the version incompatible fields.
        /// </summary>
        [JsonIgnore]
        public string VersionInCompatibleFields { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is deleted.
        /// </summary>
        [JsonIgnore]
        public bool IsDeleted { get; set; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchroObject" /> class.
        /// </summary>
        protected SynchroObject()
        {
            // Every new object gets a fresh identifier and the Created state. Copies for sync
            // overwrite these with the source values.
            TimeStamp = DateTime.UtcNow;
            State = (byte)SyncObjectState.Dirty;
            ObjectUniqueIdentifier = Guid.NewGuid();
            IsDeleted = false;
            VersionInCompatibleFields = string.Empty;
            SetVersion();
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The copy for sync.
        /// </summary>
        /// <typeparam name="T">
        /// Type of the copy for syncs.
        /// </typeparam>
        /// <returns>
        /// Returns new instance of the sync object.
        /// </returns>
        public T CopyForSync<T>() where T : ISynchroObject
        {
            ISynchroObject copy = OnCopyForSync();
            ((SynchroObject)copy).IsCopyForSync = true;
            return (T)copy;
        }
        #endregion

        #region Protected Methods And Operators

        /// <summary>
        /// The on copy for sync.
        /// </summary>
        /// <returns>
        /// The <see cref="ISynchroObject"/>.
        /// </returns>
        protected abstract ISynchroObject OnCopyForSync();
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether is copy for sync.
        /// </summary>
        [JsonIgnore]
        public bool IsCopyForSync { get; private set; }

        #region Private Methods

        /// <summary>
        /// The on set version.
        /// </summary>
        protected virtual void OnSetVersion()
        {
        }

        /// <summary>
        /// The set version.
        /// </summary>
        private void SetVersion()
        {
            this.Version = "1.0";
            // Subclasses may override the version. This runs from the base constructor, before
            // subclass field initialisers and constructor bodies.
            this.OnSetVersion();
        }
        #endregion
    }
}
