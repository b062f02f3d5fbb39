/*
 * Builds empty persistence entities for the job manager, with one method per entity interface, and
 * each call returns a newly constructed concrete object. Types whose constructors require a name
 * or key receive an empty string or Guid.Empty, so their identity values start out blank. The
 * factory keeps no state, which is why copying it simply constructs another.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using Definitions;

    public class PersistencyJobEntityFactory : IPersistencyJobEntityFactory, ICopy<IPersistencyJobEntityFactory>
    {
        public IJob CreateJob()
        {
            // Each call creates a new Job, so two calls never return the same instance.
            return new Job();
        }

        public IAttachmentFile CreateAttachment()
        {
            return new AttachmentFile();
        }

        public IConfigurationFile CreateConfigurationFile()
        {
            return new ConfigurationFile();
        }

        public IResultFile CreateResultFile()
        {
            return new ResultFile();
        }

        public ITestIdentifier CreateTestIdentifier()
        {
            // The identifier text starts as an empty string, as do the names passed for general
            // properties, predefined values and custom identifiers below.
            return new TestIdentifier(string.Empty);
        }

        public ITest CreateTest()
        {
            return new Test(System.Guid.Empty, System.Guid.Empty);
        }

        public IGeneralProperty CreateGeneralProperty()
        {
            return new GeneralProperty(string.Empty);
        }

        public IPredefinedValue CreatePredefinedValue()
        {
            return new PredefinedValue(string.Empty);
        }

        public IUserComment CreateUserComment()
        {
            return new UserComment();
        }

        public IPredefinedComment CreatePredefinedComment()
        {
            return new PredefinedComment();
        }

        public IJobSummary CreateJobSummary()
        {
            return new JobSummary();
        }

        public ITestCategory CreateTestCategory()
        {
            return new TestCategory();
        }

        public ICustomIdentifier CreateCustomIdentifier()
        {
            return new CustomIdentifier(string.Empty);
        }

        public IAssignee CreateAssignee()
        {
            return new Assignee();
        }

        public ITestUserComment CreateTestUserComment()
        {
            return new TestUserComment();
        }

        public ITestConfigurationFile CreateTestConfigurationFile()
        {
            return new TestConfigurationFile();
        }

        public ITestAttachmentFile CreateTestAttachmentFile()
        {
            return new TestAttachmentFile();
        }

        /// <summary>
        /// With no fields to duplicate, a fresh default factory behaves the same as this one.
        /// </summary>
        public IPersistencyJobEntityFactory Copy()
        {
            return new PersistencyJobEntityFactory();
        }
    }
}
