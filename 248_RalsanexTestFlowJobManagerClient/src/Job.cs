/*
 * Holds a client-side test-flow job: its general properties, tests, test categories, test
 * identifiers, comments, attachments, configuration files and assignees, each carrying a sync
 * state. Callers read these collections through the IJob interface, and each such read stamps
 * LastAccessTime. Copy builds a new local job from them, then gives categories, identifiers and
 * predefined comments fresh Guids and rewires every link and test reference that used the old
 * ones. A summary is built on first request and then refreshed piece by piece by the
 * UpdateSummaryFor methods, which act only once it exists. Ordered entities form chains through
 * their Previous and Next identifiers, which the sorting and link-check helpers walk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ralsanex.TestFlow.Utility;
using Constraint = Ralsanex.TestFlow.JobManager.Definitions.Constraint;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class Job : SynchroObject, IJobInternal
    {
        /// <summary>
        /// Display name of the general property that stores the job's name; both named constructors
        /// merge a property with this title.
        /// </summary>
        public const string JobNameTitle = "Job";

        /// <summary>
        /// Cached summary; null until GetJobSummary or CalculateSummary builds it, and the
        /// UpdateSummaryFor methods do nothing while it is null.
        /// </summary>
        private JobSummary m_jobSummary;
        /// <summary>
        /// Stays null until RegisterTestHistoryDelayLoading supplies a loader; TestHistory checks
        /// for this.
        /// </summary>
        private Definitions.Lazy<List<ITest>> m_lazyTestHistory;

        #region Constructor

        /// <summary>
        /// Every collection and lock object is created here, so the other constructors and Copy
        /// start from non-null, empty collections. A new job is local, has an empty description and
        /// is stamped with the current UTC time.
        /// </summary>
        internal Job()
        {
            JobType = JobType.LocalJob;
            ConfigurationFiles = new List<IConfigurationFile>();
            Attachments = new List<IAttachmentFile>();
            PredefinedComments = new List<IPredefinedComment>();
            Comments = new List<IUserComment>();
            Assignees = new List<IAssignee>();
            GeneralProperties = new JobEntities<IGeneralProperty>();
            MasterTestIdentifiers = new TestIdentifiers();
            // The category collection receives CanDeleteTestCategory, which ties deletion of a
            // category to whether any test in this job still refers to it.
            TestCategories = new TestCategories(CanDeleteTestCategory);
            Tests = new Tests();
            Description = String.Empty;
            CreationDate = DateTime.UtcNow;
            UserCommentLock = new Object();
            PredefinedCommentLock = new Object();
            TestCategoryLock = new Object();
            ConfigurationFilesLock = new Object();
            AttachmentFilesLock = new Object();
            AssigneeLock = new Object();
            HasValidJob = true;
        }

        /// <summary>
        /// Stores the name as a visible default-category general property at order 0 rather than in
        /// a dedicated field.
        /// </summary>
        internal Job(string name)
            : this()
        {
            GeneralProperties.Merge(new GeneralProperty(JobNameTitle)
            {
              Value = name, 
              Category = GeneralPropertyCategory.Default,
              Visible = true,
              Order = 0
            });
        }

        /// <summary>
        /// Adopts an existing job id and clears CreatorApp; unlike the name-only constructor, it
        /// leaves the name property's Order unset.
        /// </summary>
        internal Job(Guid jobId, string name)
            : this()
        {
            ObjectUniqueIdentifier = jobId;
            CreatorApp = string.Empty;

            if (GeneralProperties != null)
            {
              GeneralProperties.Merge(new GeneralProperty(JobNameTitle)
                {
                  Value = name,
                  Category = GeneralPropertyCategory.Default,
                  Visible = true
                });
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only through OnConstraintFail.
        /// </summary>
        public event EventHandler<ConstraintFailEventArgs> ConstraintFail;

        #endregion

        #region Properties

        [JsonIgnore]
        public DateTime LastAccessTime { get; set; }

        [JsonIgnore]
        public JobSize JobSize
        {
          // Recomputed from the current test count on every read rather than stored.
          get { return GetJobSize(); }
        }

        public string CreatorApp { get; set; }

        public string Description { get; set; }

        public IUser Author { get; set; }

        public DateTime CreationDate { get; set; }
        
        public Guid SourceJobObjectUniqueIdentifier { get; set; }
        
        public string SourceJobName { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public JobStatus JobStatus { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public JobType JobType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public JobCategory JobCategory { get; set; }

        /// <summary>
        /// Each explicit IJob getter below records the access time first. This one returns the live
        /// Items collection, not a copy.
        /// </summary>
        [JsonIgnore]
        IEnumerable<IGeneralProperty> IJob.GeneralProperties
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                return GeneralProperties.Items;
            }
        }

        [JsonIgnore]
        IEnumerable<IConfigurationFile> IJob.ConfigurationFiles
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                // Entries marked deleted stay in the backing list but are filtered out here;
                // ToList returns a snapshot, so later changes to the job do not show up in it.
                return ConfigurationFiles.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();
            }
        }

        [JsonIgnore]
        IEnumerable<IAttachmentFile> IJob.Attachments
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                return Attachments.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();
            }
        }

        [JsonIgnore]
        IEnumerable<IPredefinedComment> IJob.PredefinedComments
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                return PredefinedComments.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();
            }
        }

        [JsonIgnore]
        IEnumerable<IUserComment> IJob.Comments
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                return Comments.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();
            }
        }

        [JsonIgnore]
        IEnumerable<ITestCategory> IJob.TestCategories
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                // Returns the collection's SortedItems view, not the raw Items list.
                return ((TestCategories)TestCategories).SortedItems;
            }
        }

        [JsonIgnore]
        IEnumerable<ITestIdentifier> IJob.TestIdentifiers
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                return ((TestIdentifiers)MasterTestIdentifiers).SortedItems;
            }
        }

        [JsonIgnore]
        IEnumerable<ITest> IJob.Tests
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                // Returns the live Items collection, unfiltered and uncopied, like the general
                // properties getter.
                return Tests.Items;
            }
        }

        [JsonIgnore]
        IEnumerable<IAssignee> IJob.Assignees
        {
            get
            {
                LastAccessTime = DateTime.UtcNow;
                return Assignees.Where(i => !((ISynchroObjectInternal)i).IsDeleted).ToList();
            }
        }

        /// <summary>
        /// True only when CheckIfDirty finds nothing in the Dirty state.
        /// </summary>
        public bool IsJobSynced
        {
            get { return CheckIfDirty(); }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public TestExecutionOrder TestExecutionOrder { get; set; }

        [JsonIgnore]
        public bool ThereMayBeLinkBreak { get; set; }

        [JsonIgnore]
        public bool HasValidJob { get; set; }

        [JsonIgnore]
        public JobEntities<IGeneralProperty> GeneralProperties { get; set; }

        [JsonIgnore]
        public List<IConfigurationFile> ConfigurationFiles { get; set; }

        [JsonIgnore]
        public List<IAttachmentFile> Attachments { get; set; }

        [JsonIgnore]
        public List<IPredefinedComment> PredefinedComments { get; set; }

        [JsonIgnore]
        public List<IUserComment> Comments { get; set; }

        [JsonIgnore]
        public JobEntities<ITestCategory> TestCategories { get; set; }

        [JsonIgnore]
        public JobEntities<ITestIdentifier> MasterTestIdentifiers { get; set; }

        [JsonIgnore]
        public JobEntities<ITest> Tests { get; set; }

        /// <summary>
        /// Before a loader is registered, each read returns a new empty list. After that, the value
        /// comes from the registered loader through the lazy wrapper.
        /// </summary>
        [JsonIgnore]
        public List<ITest> TestHistory
        {
            get
            {
                return m_lazyTestHistory != null
                  ? m_lazyTestHistory.Value
                  : new List<ITest>();
            }
        }

        [JsonIgnore]
        public List<IAssignee> Assignees { get; set; }

        #endregion

        #region Lock

        /// <summary>
        /// One lock object per collection, created once in the constructor; the private setter
        /// keeps each object's identity fixed for the job's lifetime.
        /// </summary>
        internal object TestCategoryLock { get; private set; }
        internal object UserCommentLock { get; private set; }
        internal object PredefinedCommentLock { get; private set; }
        internal object ConfigurationFilesLock { get; private set; }
        internal object AttachmentFilesLock { get; private set; }
        internal object AssigneeLock { get; private set; }

        #endregion

        #region Public Method

        /// <summary>
        /// Produces a new local job with a new id, marked Dirty and stamped with the current time.
        /// Comments and attachments are not carried over, so the copy keeps the empty lists from
        /// the parameterless constructor.
        /// </summary>
        public IJob Copy()
        {
            var job = new Job
              {
                Author = Author,
                CreationDate = DateTime.UtcNow,
                Description = Description,
                CreatorApp = String.Empty,
                ObjectUniqueIdentifier = Guid.NewGuid(),
                State = SyncObjectState.Dirty,
                JobCategory = JobCategory,
                JobStatus = JobStatus,
                JobType = JobType.LocalJob,
                TimeStamp = DateTime.UtcNow,
                Version = Version,
                VersionInCompatibleFields = VersionInCompatibleFields,
                TestExecutionOrder = TestExecutionOrder,
                GeneralProperties = GeneralProperties.Copy(),
                ConfigurationFiles = ConfigurationFiles.CopyAll(),
                PredefinedComments = PredefinedComments.CopyAll(),
                Assignees = Assignees.CopyAll()
              };

            var tests = new Tests();
            // Tests are merged as ReceivedObjectType.Add and stamped with the new job's
            // CreationDate. This must happen before UpdateAndLinkObjectIdentifiers, which rewrites
            // the tests' category and identifier references.
            tests.Merge(Tests.Copy().Items, ReceivedObjectType.Add, job.CreationDate);
            job.Tests = tests;

            // Identifiers are merged as ReceivedObjectType.Add like the tests, but without a date.
            var identifiers = new TestIdentifiers();
            identifiers.Merge(MasterTestIdentifiers.Copy().Items, ReceivedObjectType.Add);
            job.MasterTestIdentifiers = identifiers;

            // Passes null instead of CanDeleteTestCategory, so the copied job's category
            // collection does not get this job's check on category deletion.
            var categories = new TestCategories(null);
            categories.Merge(TestCategories.Copy().Items);
            job.TestCategories = categories;

            // An assignee that pointed at the original job's "Operator A" property is repointed to
            // the property with the same display name in the copy. If either property is missing,
            // the assignee is left as it was.
            var operatorAGeneralPropertyOriginal = GeneralProperties.Items.Find(x => x.DisplayName.Equals("Operator A"));
            var operatorAGeneralProperty = job.GeneralProperties.Items.Find(x => x.DisplayName.Equals("Operator A"));
            var operatorA = job.Assignees.FirstOrDefault(a => operatorAGeneralPropertyOriginal != null && a.Operator.Equals(operatorAGeneralPropertyOriginal.ObjectUniqueIdentifier));
            if(operatorA != null && operatorAGeneralProperty != null)
            {
              ((Assignee) operatorA).Operator = operatorAGeneralProperty.ObjectUniqueIdentifier;
            }

            // Same repointing for "Operator B".
            var operatorBGeneralPropertyOriginal = GeneralProperties.Items.Find(x => x.DisplayName.Equals("Operator B"));
            var operatorBGeneralProperty = job.GeneralProperties.Items.Find(x => x.DisplayName.Equals("Operator B"));
            var operatorB = job.Assignees.FirstOrDefault(a => operatorBGeneralPropertyOriginal != null && a.Operator.Equals(operatorBGeneralPropertyOriginal.ObjectUniqueIdentifier));
            if(operatorB != null && operatorBGeneralProperty != null)
            {
              ((Assignee) operatorB).Operator = operatorBGeneralProperty.ObjectUniqueIdentifier;
            }

            // Runs last, once tests, identifiers and categories are attached to the new job,
            // because it rewrites the links among them.
            job.UpdateAndLinkObjectIdentifiers();

            return job;
        }

        /// <summary>
        /// Order matters for the two test passes: each one rewrites test references only for the
        /// ids it replaces, so both must see the tests already attached.
        /// </summary>
        private void UpdateAndLinkObjectIdentifiers()
        {
            UpdateAndLinkCommentAndPredefinedComments();
            UpdateAndLinkTestCategoryAndTests();
            UpdateAndLinkTestIdentifiersAndTests();
        }

        private void UpdateAndLinkTestIdentifiersAndTests()
        {
            if (MasterTestIdentifiers == null)
                return;

            // Each identifier receives a new Guid. Any neighbour whose Previous or Next pointed at
            // the old id is updated to the new one, so the chain stays intact. Example: in A→B,
            // giving B a new id makes A's Next follow it, and tests that used B's old id are moved
            // over as well.
            MasterTestIdentifiers.Items.Cast<TestIdentifier>().ToList().ForEach(identifier =>
            {
                var oldId = identifier.ObjectUniqueIdentifier;

                identifier.ObjectUniqueIdentifier = Guid.NewGuid();
                // Skipping the identifier itself avoids matching its own links while its id is
                // being changed.
                var previousIdentifier = MasterTestIdentifiers.Items.FirstOrDefault(tc => !tc.ObjectUniqueIdentifier.Equals(identifier.ObjectUniqueIdentifier) && tc.PreviousObjectUniqueIdentifier.Equals(oldId));
                if (previousIdentifier != null)
                    ((TestIdentifier) previousIdentifier).PreviousObjectUniqueIdentifier = identifier.ObjectUniqueIdentifier;

                var nextIdentifier = MasterTestIdentifiers.Items.FirstOrDefault(tc => !tc.ObjectUniqueIdentifier.Equals(identifier.ObjectUniqueIdentifier) && tc.NextObjectUniqueIdentifier.Equals(oldId));
                if (nextIdentifier != null)
                    ((TestIdentifier) nextIdentifier).NextObjectUniqueIdentifier = identifier.ObjectUniqueIdentifier;
           
                var references = Tests.Items.FindAll(t => t.TestIdentifier.Equals(oldId));
                references.ForEach(r => ((Test)r).TestIdentifier = identifier.ObjectUniqueIdentifier);
            });
        }

        private void UpdateAndLinkTestCategoryAndTests()
        {

            if (TestCategories == null)
                return;

            // Same re-identification as for test identifiers. It repairs neighbouring categories'
            // Previous and Next links and each test's TestCategory reference.
            TestCategories.Items.ForEach(category =>
            {
                var oldId = category.ObjectUniqueIdentifier;

                ((ISynchroObjectInternal)category).ObjectUniqueIdentifier = Guid.NewGuid();
                var previousCategory = TestCategories.FirstOrDefault(tc => !tc.ObjectUniqueIdentifier.Equals(category.ObjectUniqueIdentifier) && tc.PreviousObjectUniqueIdentifier.Equals(oldId));
                if (previousCategory != null)
                    ((TestCategory) previousCategory).PreviousObjectUniqueIdentifier = category.ObjectUniqueIdentifier;

                var nextCategory = TestCategories.FirstOrDefault(tc => !tc.ObjectUniqueIdentifier.Equals(category.ObjectUniqueIdentifier) && tc.NextObjectUniqueIdentifier.Equals(oldId));
                if (nextCategory != null)
                    ((TestCategory)nextCategory).NextObjectUniqueIdentifier = category.ObjectUniqueIdentifier;

                var references = Tests.Items.FindAll(t => t.TestCategory.Equals(oldId));
                references.ForEach(r => ((Test) r).TestCategory = category.ObjectUniqueIdentifier);
            });
        }

        /// <summary>
        /// Gives each predefined comment a new Guid. User comments are matched by predefined
        /// comment text, not by id.
        /// </summary>
        private void UpdateAndLinkCommentAndPredefinedComments()
        {
            if (PredefinedComments == null)
                return;

            PredefinedComments.Cast<PredefinedComment>().ToList().ForEach(predefinedComment =>
            {
                var oldText = predefinedComment.Comment;
                var guid = Guid.NewGuid();
                predefinedComment.ObjectUniqueIdentifier = guid;
                Comments.Cast<UserComment>().ToList().ForEach(comment =>
                {
                    if (comment.PredefinedComment.Equals(oldText))
                        comment.PredefinedComment = predefinedComment.Comment;
                });
            });
        }

        /// <summary>
        /// Works on any chained entity list.
        /// </summary>
        public bool IsLinkBreak<T>(List<T> items) where T : IOrderedEntity, ISynchroObject
        {
            // Counts items with an empty Previous and items with an empty Next. The result is true
            // when either count is above one. For example, two separate heads return true, while a
            // single intact chain of three has one head and one tail.
            var breaks = items.FindAll(i => i.PreviousObjectUniqueIdentifier.Equals(System.Guid.Empty));
            return breaks.Count > 1 || items.Count(i => i.NextObjectUniqueIdentifier.Equals(System.Guid.Empty)) > 1;
        }

        /// <summary>
        /// An empty list returns false. Otherwise it checks only that the first item has no
        /// Previous and the last has no Next, and does not walk the links in between.
        /// </summary>
        public bool IsInOrder<T>(List<T> items) where T : IOrderedEntity, ISynchroObject
        {
            if(items.Any())
                return items.First().PreviousObjectUniqueIdentifier == Guid.Empty && items.Last().NextObjectUniqueIdentifier == Guid.Empty;
            return false;
        }

        /// <summary>
        /// Builds the summary once, on first request; later calls return the cached object, which
        /// only the UpdateSummaryFor methods or an explicit CalculateSummary change.
        /// </summary>
        public IJobSummary GetJobSummary()
        {
            if (m_jobSummary == null)
                CalculateSummary();

            return m_jobSummary;
        }

        /// <summary>
        /// IsSynced starts as true, and the three updates below can each lower it through
        /// UpdateSyncState. Calling this method again is the only way to reset the flag to true.
        /// </summary>
        public void CalculateSummary()
        {
            m_jobSummary = new JobSummary
            {
                CreatorApp = CreatorApp,
                JobId = ObjectUniqueIdentifier,
                JobCategory = JobCategory,
                IsCommentsAvailable = Comments.Any(comment => (!string.IsNullOrEmpty(comment.Comment) || !string.IsNullOrEmpty(comment.PredefinedComment))),
                IsAttachmentAvailable = Attachments.Any(attachment => !string.IsNullOrEmpty(attachment.FileName)),
                IsSynced = true,
                JobType = JobType
            };

            UpdateSummaryForModifiedGeneralProperty();
            UpdateSummaryForModifiedTests();
            UpdateSummaryForComments();
        }

        public void UpdateSummaryForModifiedTests()
        {
            if (m_jobSummary != null)
            {
                // Each counter counts the tests with one specific verdict, so tests with any other
                // verdict appear in none of them.
                m_jobSummary.UnknownTests = Tests.Items.Count(test => test.Verdict.Equals(TestVerdict.Done));
                m_jobSummary.FailTests = Tests.Items.Count(test => test.Verdict.Equals(TestVerdict.Fail));
                m_jobSummary.PassTests = Tests.Items.Count(test => test.Verdict.Equals(TestVerdict.Pass));
                m_jobSummary.UndoneTests = Tests.Items.Count(test => test.Verdict.Equals(TestVerdict.NotDone));
                // The sync check uses MasterItems, while the counts above use Items.
                UpdateSyncState(Tests.MasterItems);
            }
        }

        public void UpdateSummaryForModifiedGeneralProperty()
        {
            if (m_jobSummary != null)
            {
                // The summary gets copies, not the live properties; blank operator values are
                // filled with the assigned user's id.
                m_jobSummary.GeneralProperties = GetCopyOfGeneralProperties();
                UpdateSyncState(GeneralProperties.Items);
            }
        }

        public void UpdateSummaryForComments()
        {
            if (m_jobSummary != null)
            {
                m_jobSummary.IsCommentsAvailable = Comments.Any(comment => (!string.IsNullOrEmpty(comment.Comment) || !string.IsNullOrEmpty(comment.PredefinedComment)));
                UpdateSyncState(Comments);
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        public void OnConstraintFail(ConstraintFailEventArgs constraintFailEventArgs)
        {
            if (ConstraintFail != null)
            {
                ConstraintFail(this, constraintFailEventArgs);
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Two Job instances are equal when their ObjectUniqueIdentifier matches, which keeps this
        /// consistent with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is Job && Equals((Job) obj);
        }

        public override int GetHashCode()
        {
          return ObjectUniqueIdentifier.GetHashCode();
        }

        protected override void OnSetVersion()
        {
          // Sets the version string that Copy also carries over to the new job.
          Version = "1.1";
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Starts at the first item with an empty Previous and repeatedly appends the item whose
        /// Previous equals the current item's id. Example: A(prev empty), B(prev A), C(prev B)
        /// gives [A, B, C]. Items not reachable from that head are dropped, and a list with no head
        /// gives an empty result.
        /// </summary>
        public List<T> SortLinkedItems<T>(List<T> items) where T : IOrderedEntity, ISynchroObject
        {
            var list = new List<T>();
            var head = items.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(System.Guid.Empty));
            if (head != null)
            {
                list.Add(head);
                var child = items.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(head.ObjectUniqueIdentifier));
                while (child != null)
                {
                    list.Add(child);
                    child = items.FirstOrDefault(i => i.PreviousObjectUniqueIdentifier.Equals(child.ObjectUniqueIdentifier));
                }
            }
            return list;
        }

        /// <summary>
        /// Maps the test count onto size bands. Examples: 0 gives Empty, 800 gives VerySmall, 3000
        /// gives Small, 20000 gives Average and 50000 gives Large. A count above 60000 matches no
        /// branch and keeps the initial VerySmall.
        /// </summary>
        private JobSize GetJobSize()
        {
          var size = JobSize.VerySmall;
          int testCount = 0;

          testCount = Tests.Items.Count;

          if (testCount > 40000 && testCount <= 60000)
          {
            size = JobSize.Large;
          }
          else if (testCount > 5000 && testCount <= 40000)
          {
            size = JobSize.Average;
          }
          else if (testCount > 1000 && testCount <= 5000)
          {
            size = JobSize.Small;
          }
          else if (testCount > 0 && testCount <= 1000)
          {
            size = JobSize.VerySmall;
          }
          else if (testCount == 0)
          {
            size = JobSize.Empty;
          }

          return size;
        }

        private IPredefinedValue GetPredefinedValueWithNoConstraint(IGeneralProperty generalProperty)
        {
            // Returns null, the default, when no predefined value has Constraint.None.
            return generalProperty.PredefinedValues.FirstOrDefault(v => v.Constraint == Constraint.None);
        }

        private bool Equals(Job other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        /// <summary>
        /// Can only clear the flag: once IsSynced is false it is left alone. While it is true, any
        /// Dirty item in the given sequence sets it to false.
        /// </summary>
        private void UpdateSyncState<T>(IEnumerable<T> synchroObject) where T : ISynchroObject
        {
            if (m_jobSummary != null && m_jobSummary.IsSynced)
                m_jobSummary.IsSynced = !synchroObject.Any(x => x.State.Equals(SyncObjectState.Dirty));
        }

        /// <summary>
        /// Replaces any earlier loader.
        /// </summary>
        public void RegisterTestHistoryDelayLoading(Func<List<ITest>> delayMethod)
        {
            m_lazyTestHistory = new Definitions.Lazy<List<ITest>>(delayMethod);
        }

        private bool CanDeleteTestCategory(ITestCategory testCategory)
        {
            // A category can be deleted only when no test in Items references its id.
            return Tests.Items.Any(test => test.TestCategory == testCategory.ObjectUniqueIdentifier) == false;
        }

        private List<IGeneralProperty> GetCopyOfGeneralProperties()
        {
            var output = new List<IGeneralProperty>();
            foreach (var generalProperty in GeneralProperties.Items.ToList())
            {
                var copyOfGeneralProperty = GetCopyOfGeneralProperty(generalProperty);
                // When a property's copied value is blank and an assignee's Operator is that
                // property's id, the copy shows the assignee's UserId instead. This works because
                // the copy keeps the original property's id.
                var assignee = Assignees.FirstOrDefault(x => x.Operator == copyOfGeneralProperty.ObjectUniqueIdentifier && copyOfGeneralProperty.Value.Trim().Equals(String.Empty));
                if (assignee != null)
                {
                  ((IGeneralPropertyInternal)copyOfGeneralProperty).Value = assignee.UserId;
                }

                output.Add(copyOfGeneralProperty);
            }
            return output;
        }

        private IGeneralProperty GetCopyOfGeneralProperty(IGeneralProperty generalProperty)
        {
            // A property that does not implement ICopy is returned as the same instance, so the
            // summary would share it with the job.
            var copyable = generalProperty as ICopy<IGeneralProperty>;
            if (copyable != null)
            {
                var copyResult = copyable.Copy();
                ((ISynchroObjectInternal)copyResult).ObjectUniqueIdentifier = generalProperty.ObjectUniqueIdentifier;
                return copyResult;
            }

            return generalProperty;
        }

        /// <summary>
        /// Returns false as soon as anything is found in the Dirty state: a test from
        /// GetDirtyItems, a test result, a test comment, a job comment, a general property, or the
        /// job itself. True means fully synced.
        /// </summary>
        private bool CheckIfDirty()
        {
            var testHasResultFileInAdd = Tests.GetDirtyItems();
            if (testHasResultFileInAdd.Any())
                return false;

            var tets = Tests.MasterItems.Except(testHasResultFileInAdd);
            if (tets.Any(t => t.Results.Any(result => result.State == SyncObjectState.Dirty)))
                return false;

            var commentAndPropertyTests = Tests.MasterItems.Except(testHasResultFileInAdd);
            if (commentAndPropertyTests.Any(c => c.Comment != null && c.Comment.State == SyncObjectState.Dirty) ||
                Comments.Any(cm => cm.State.Equals(SyncObjectState.Dirty)))
                return false;

            if (GeneralProperties.Items.Any(gp => gp.State.Equals(SyncObjectState.Dirty)))
                return false;

            if (State.Equals(SyncObjectState.Dirty))
                return false;

            return true;
        }


        /// <summary>
        /// Returns this job itself rather than a separate copy.
        /// </summary>
        protected override ISynchroObject OnCopyForSync()
        {
            return this;
        }
        #endregion
    }
}
