/*
 * Models one test run as a sync object, tied to a test category and a test identifier by their
 * Guids, with lists of configuration, attachment and result files, a verdict, a comment and timing
 * data. Newtonsoft.Json attributes choose concrete types for interface-typed members, and the
 * ITest members expose the same list objects as enumerables. Copy starts a fresh run for the same
 * category and identifier, while OnCopyForSync copies every field and each file through its own
 * CopyForSync. Equality uses ObjectUniqueIdentifier only.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Definitions;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    #endregion // Namespace Imports

    internal sealed class Test : SynchroObject, ITestInternal
    {
        /// <summary>
        /// Creates the three lists empty so callers and OnCopyForSync can use them without null
        /// checks.
        /// </summary>
        public Test(Guid testCategoryId, Guid testIdentifierId)
        {
            TestCategory = testCategoryId;
            TestIdentifier = testIdentifierId;
            ConfigurationFiles = new List<ITestConfigurationFile>();
            Results = new List<IResultFile>();
            AttachmentFiles = new List<ITestAttachmentFile>();
            AcquisitionTime = DateTime.MinValue.ToUniversalTime();
        }

        // For Json Deserialization
        private Test()
        {
        }

        #region Implementation of ITestInternal

        public Guid TestCategory { get; set; }

        public Guid TestIdentifier { get; set; }

        /// <summary>
        /// Returns the same list instance as the public property, so items added through the public
        /// list show up here.
        /// </summary>
        [JsonConverter(typeof(ConcreteListTypeConverter<ITestConfigurationFile, TestConfigurationFile>))]
        IEnumerable<ITestConfigurationFile> ITest.ConfigurationFiles
        {
            get
            {
                return this.ConfigurationFiles;
            }
        }

        [JsonConverter(typeof(ConcreteListTypeConverter<ITestAttachmentFile, TestAttachmentFile>))]
        IEnumerable<ITestAttachmentFile> ITest.AttachmentFiles
        {
            get
            {
                return this.AttachmentFiles;
            }
        }

        [JsonConverter(typeof(ConcreteListTypeConverter<IResultFile, ResultFile>))]
        IEnumerable<IResultFile> ITest.Results
        {
            get
            {
                return this.Results;
            }
        }

        /// <summary>
        /// JsonIgnore keeps configuration files out of JSON reading and writing.
        /// </summary>
        [JsonConverter(typeof(ConcreteListTypeConverter<ITestConfigurationFile, TestConfigurationFile>))]
        [JsonIgnore]
        public List<ITestConfigurationFile> ConfigurationFiles { get; set; }

        [JsonConverter(typeof(ConcreteListTypeConverter<ITestAttachmentFile, TestAttachmentFile>))]
        public List<ITestAttachmentFile> AttachmentFiles { get; set; }

        [JsonConverter(typeof(ConcreteListTypeConverter<IResultFile, ResultFile>))]
        public List<IResultFile> Results { get; set; }

        /// <summary>
        /// The converter creates a TestUserComment when reading, since the property type is an
        /// interface.
        /// </summary>
        [JsonConverter(typeof(ConcreteConverter<TestUserComment>))]
        public ITestUserComment Comment { get; set; }

        /// <summary>
        /// Written and read as the enum member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TestVerdict Verdict { get; set; }

        public DateTime AcquisitionTime { get; set; }

        public string ExecutedBy { get; set; }

        /// <summary>
        /// IsHistory and HistoryId are not part of the JSON form.
        /// </summary>
        [JsonIgnore]
        public bool IsHistory { get; set; }

        [JsonIgnore]
        public Guid HistoryId { get; set; }

        public bool IsPartial { get; set; }

        public bool IsPostProcessing { get; set; }

        #endregion

        #region Implementation of ICopy<out ITest>

        /// <summary>
        /// Produces a new run that has not been executed: Dirty, current UTC timestamp, verdict
        /// NotDone, empty results and the minimum acquisition time. Identifier, comment, ExecutedBy
        /// and the attachment and configuration files are not carried over; the constructor gives
        /// the copy fresh empty file lists.
        /// </summary>
        public ITest Copy()
        {
            var test = new Test(this.TestCategory, this.TestIdentifier)
            {
                State = SyncObjectState.Dirty,
                Results = new List<IResultFile>(),
                TestCategory = this.TestCategory,
                TestIdentifier = this.TestIdentifier,
                TimeStamp = DateTime.UtcNow,
                Verdict = TestVerdict.NotDone,
                AcquisitionTime = DateTime.MinValue.ToUniversalTime(),
                VersionInCompatibleFields = VersionInCompatibleFields,
            };

            return test;
        }

        #endregion

        private bool Equals(Test other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var test = obj as Test;
            return test != null && this.Equals(test);
        }

        public override int GetHashCode()
        {
            return this.ObjectUniqueIdentifier.GetHashCode();
        }

        #region Overrides of SynchroObject

        /// <summary>
        /// Keeps identity and every field. Each result, attachment and configuration file is copied
        /// through its own CopyForSync, so the three lists are new lists of copies, while Comment
        /// is shared by reference. All three lists must be non-null or Select throws.
        /// </summary>
        protected override Definitions.ISynchroObject OnCopyForSync()
        {
            return new Test(this.TestCategory, this.TestIdentifier)
                {
                    ObjectUniqueIdentifier = this.ObjectUniqueIdentifier,
                    State = this.State,
                    Results = Results.Select(r => r.CopyForSync<IResultFile>()).ToList(),
                    AttachmentFiles = AttachmentFiles.Select(r => r.CopyForSync<ITestAttachmentFile>()).ToList(),
                    ConfigurationFiles = ConfigurationFiles.Select(r => r.CopyForSync<ITestConfigurationFile>()).ToList(),
                    TestCategory = this.TestCategory,
                    TestIdentifier = this.TestIdentifier,
                    TimeStamp = this.TimeStamp,
                    Verdict = this.Verdict,
                    AcquisitionTime = this.AcquisitionTime,
                    VersionInCompatibleFields = this.VersionInCompatibleFields,
                    ExecutedBy = this.ExecutedBy,
                    Comment = this.Comment,
                    IsHistory = this.IsHistory,
                    HistoryId = this.HistoryId,
                    IsPartial = this.IsPartial,
                    IsPostProcessing = this.IsPostProcessing,
                };
        }

        #endregion
    }
}
