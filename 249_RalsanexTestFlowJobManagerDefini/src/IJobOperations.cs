/*
 * Edits to the job these operations belong to: cloning, changes of category, description, status,
 * type and test execution order, and adding, updating or deleting configurations, test
 * identifiers, general properties, tests, attachments, predefined and user comments, test
 * categories and operators. Nearly every edit returns a bool; file transfers take a callback that
 * receives event arguments, and bulk result upload and download return void and report only
 * through those callbacks.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobOperations
    {
        /// <summary>
        /// Returns the new IJob; the second overload passes the category as a string, unlike
        /// UpdateJobCategory, which takes a JobCategory.
        /// </summary>
        IJob CloneJob(string jobName);
        IJob CloneJob(string jobName, string jobCategory);
        bool UpdateJobCategory(JobCategory jobCategory);
        bool AddConfiguration(IConfigurationFile configurationFile);
        bool AddConfigurationList(IEnumerable<IConfigurationFile> configurationFiles);
        /// <summary>
        /// Download completion reaches the callback as ConfigurationFileDownloadEventArgs, apart
        /// from the bool return.
        /// </summary>
        bool DownloadConfiguration(IConfigurationFile configurationFile,
            Action<ConfigurationFileDownloadEventArgs> configurationFileDownloadCompleteAction);
        bool DeleteConfiguration(IConfigurationFile configurationFile);
        bool DeleteConfigurationList(IEnumerable<IConfigurationFile> configurationFiles);
        /// <summary>
        /// Deletes by Guid as an alternative to passing the file entity.
        /// </summary>
        bool DeleteConfiguration(Guid guid);
        bool AddTestIdentifier(ITestIdentifier jobIdentifier);
        bool AddTestIdentifier(IEnumerable<ITestIdentifier> jobIdentifiers);
        bool DeleteTestIdentifier(Guid identifierId);
        /// <summary>
        /// This overload takes a sequence of identifier Guids.
        /// </summary>
        bool DeleteTestIdentifier(IEnumerable<Guid> identifierId);
        bool AddGeneralProperty(IGeneralProperty generalProperty);
        bool AddGeneralProperty(IEnumerable<IGeneralProperty> generalProperties);
        /// <summary>
        /// Values can be set as a string, as an IPredefinedValue, in bulk from a Guid-to-string
        /// map, or from GeneralPropertyEntity records with an account name.
        /// </summary>
        bool UpdateGeneralPropertyValue(Guid generalPropertyId, string value);
        bool UpdateGeneralProperty(List<GeneralPropertyEntity> input, string accountName);
        bool UpdateGeneralPropertyValue(Guid generalPropertyId, IPredefinedValue value);
        bool UpdateGeneralProperties(Dictionary<Guid, string> generalProperties);
        /// <summary>
        /// Takes a predefined value, which can carry a Constraint as in
        /// IJobEntityFactory.CreatePredefinedValue, and returns a bool.
        /// </summary>
        bool ValidatePredefineValueConstraint(IPredefinedValue value);
        bool DeleteGeneralProperty(Guid identifierId);
        bool AddTest(ITest test);
        bool AddTest(IEnumerable<ITest> tests);
        /// <summary>
        /// Reads tests by a from and to position pair rather than by Guid.
        /// </summary>
        IEnumerable<ITest> GetTests(int from, int to);
        bool DeleteTest(Guid testId);
        bool ChangeDescription(string jobDescription);
        bool ChangeJobStatus(JobStatus jobStatus);
        bool ChangeJobType(JobType jobType);
        bool AddAttachments(IAttachmentFile attachment);
        bool DownloadAttachments(IAttachmentFile attachment, Action<FileDownloadEventArgs> fileDownloadEventArgs);
        /// <summary>
        /// Updates an existing attachment, found by Guid, with a new size, logical name and file
        /// name, the same fields IAttachmentFileInternal can set.
        /// </summary>
        bool UpdateAttachments(Guid objectUniqueIdentifier, long fileSize, string logicalName, string fileName);
        bool DeleteAttachments(Guid identifierId);
        bool AddPredefinedComments(IPredefinedComment predefinedComment);
        bool AddPredefinedCommentList(IEnumerable<IPredefinedComment> predefinedCommentList);
        /// <summary>
        /// Predefined comments have single and list forms for add and delete, and a Guid-to-text
        /// map for bulk update.
        /// </summary>
        bool DeletePredefinedCommentsList(IEnumerable<Guid> identifierlist);
        bool UpdatePredefinedCommentList(Dictionary<Guid, string> predefinedCommentList);
        bool UpdatePredefinedComments(Guid predefinedCommentId, string comment);
        bool DeletePredefinedComments(Guid identifierId);
        bool AddUserComments(IUserComment userComment);
        bool UpdateUserComments(Guid userCommentId, string comment);
        bool UpdateUserComments(Guid userCommentId, string comment, string predefinedComment);
        bool DeleteUserComments(Guid identifierId);
        bool AddTestCategory(ITestCategory testCategory);
        /// <summary>
        /// Test categories can be appended or placed before or after an existing category given by
        /// Guid.
        /// </summary>
        bool InsertTestCategoryBefore(ITestCategory testCategory, Guid testCategoryId);
        bool InsertTestCategoryAfter(ITestCategory testCategory, Guid testCategoryId);
        /// <summary>
        /// Operators are keyed by the Operator value: assign and update take a user for it, delete
        /// takes only the Operator.
        /// </summary>
        bool AssignOperator(IUser user, Operator @operator);
        bool UpdateOperator(IUser user, Operator @operator);
        bool DeleteOperator(Operator @operator);
        bool DeleteJob();
        bool ChangeTestExecutionOrder(TestExecutionOrder testExecutionOrder);
        bool IsJobSynced();
        /// <summary>
        /// Results for the given tests are reported through the callback as
        /// BulkResultFileUploadEventArgs, with no return value.
        /// </summary>
        void UploadTests(IEnumerable<ITestInfo> testInfoList, Action<BulkResultFileUploadEventArgs> resultFileUploadCompletedAction);

        /// <summary>
        /// isTokenRefreshRequired is a params bool array, so callers may leave it out.
        /// </summary>
        void DownloadTests(IEnumerable<ITest> tests, Action<BulkResultFileDownloadEventArgs> resultFileDownloadCompleteAction, params bool[] isTokenRefreshRequired);
        void CancelDownloadResultFiles(bool isDownloadCancelled);
    }
}
