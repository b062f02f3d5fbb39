/*
 * Unlike IJobEntityFactory, every method here takes no arguments, so each entity is returned with
 * nothing supplied by the caller; the factory is copyable through ICopy of its own type.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IPersistencyJobEntityFactory : ICopy<IPersistencyJobEntityFactory>

    {
        IJob CreateJob();

        IAttachmentFile CreateAttachment();

        ITestIdentifier CreateTestIdentifier();

        ITest CreateTest();

        IGeneralProperty CreateGeneralProperty();

        IPredefinedValue CreatePredefinedValue();

        IUserComment CreateUserComment();
        IPredefinedComment CreatePredefinedComment();

        IJobSummary CreateJobSummary();

        ITestCategory CreateTestCategory();

        IConfigurationFile CreateConfigurationFile();

        IResultFile CreateResultFile();

        ICustomIdentifier CreateCustomIdentifier();

        IAssignee CreateAssignee();

        ITestUserComment CreateTestUserComment();

        ITestConfigurationFile CreateTestConfigurationFile();

        ITestAttachmentFile CreateTestAttachmentFile();
    }
}
