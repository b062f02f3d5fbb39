using System;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface is used to perform test ooperations such as configuration, attachment etc.
    /// </summary>
    public interface ITestOperations
    {
        /// <summary>
        /// This property is used to get the test.
        /// </summary>
        ITest Test { get; }

        /// <summary>
        /// This method is used to add configuration to an already existing test.
        /// </summary>
        /// <param name="testAttachment">This parameter get the test attachment data </param>
        /// <returns>Returns true if the addition of configuration is successful</returns>
        bool AddConfiguration(ITestConfigurationFile testAttachment);

        /// <summary>
        /// This method is used to delete the configuration to an already existing test.
        /// </summary>
        /// <param name="testAttachmentId">This parameter get the test attachment id</param>
        /// <returns>Returns true if the deletion of configuration is successful</returns>
        bool DeleteConfiguration(Guid testAttachmentId);

        /// <summary>
        /// This method is used to add result file to an already existing test.
        /// </summary>
        /// <param name="testResult">This parameter get the test result file</param>
        /// <param name="resultFileUploadCompletedAction">This parameter get the resultFileUploadCompletedAction event </param>
        /// <returns>Returns true if the addition of result file is successful</returns>
        bool AddResult(IResultFile testResult, Action<ResultFileUploadEventArgs> resultFileUploadCompletedAction);

        /// <summary>
        /// This method is used to add result to an already existing test.
        /// </summary>
        /// <param name="testResult">This parameter get the test result file</param>
        /// <returns>Returns true if the addition of result file is successful</returns>
        bool AddResult(IResultFile testResult);

        /// <summary>
        /// This method is used to download result file.
        /// </summary>
        /// <param name="testResult">This parameter get the test result file</param>
        /// <param name="resultFileDownloadCompletedAction">This parameter get the resultFileDownloadCompletedAction</param>
        bool DownloadResult(IResultFile testResult, Action<ResultFileDownloadEventArgs> resultFileDownloadCompletedAction);

        /// <summary>
        /// This method is used to download result file.
        /// </summary>
        /// <param name="testResult">This parameter get the test result file.</param>
        bool DownloadResult(IResultFile testResult);

        /// <summary>
        /// This method is used to delete the result file.
        /// </summary>
        /// <param name="testResultId">This parameter get the test result id</param>
        /// <returns>Returns true if the deletion of result file is successful</returns>
        bool DeleteResult(Guid testResultId);

        /// <summary>
        /// This method is used to update a result in the test.
        /// </summary>
        /// <param name="testVerdict">This parameter get the test verdict.</param>
        /// <returns>Returns true if the updation of result file is successful</returns>
        bool UpdateTestVerdict(TestVerdict testVerdict);

        /// <summary>
        /// This method is used to add userComments or notes to an already existing test.
        /// </summary>
        /// <param name="userComment">This parameter get the user comments</param>
        /// <returns>Returns true if the addition of comments is successful</returns>
        bool AddUserComments(ITestUserComment userComment);

        /// <summary>
        /// This method is used to update user comments or notes to an already existing test.
        /// </summary>
        /// <param name="userCommentId">This parameter get the user commentId</param>
        /// <param name="comment">This parameter get the user comments</param>
        /// <returns>Returns true if the updation of comments is successful</returns>
        bool UpdateUserComments(Guid userCommentId, string comment);

        /// <summary>
        /// This method is used to update user comments or notes to an already existing test.
        /// </summary>
        /// <param name="userCommentId">This parameter get the user commentId</param>
        /// <param name="userComment">This parameter get the user comments</param>
        /// <param name="predefinedComment">This parameter get the predefined user comment</param>
        /// <returns></returns>
        bool UpdateUserComments(Guid userCommentId, string userComment, string predefinedComment);
        /// <summary>
        /// This method is used to delete user comments or notes to an already existing test.
        /// </summary>
        /// <param name="identifierId">This parameter get the user commentId</param>
        /// <returns>Returns true if the deletion of compments is successful</returns>
        bool DeleteUserComments(Guid identifierId);

        /// <summary>
        /// This method is used to update the test result to an already existing test.
        /// </summary>
        /// <param name="testResult">This parameter get the test result</param>
        /// <returns>Returns true if the updation of test result is successful</returns>
        bool UpdateTestResult(IResultFile testResult);

        /// <summary>
        ///  This method is used to download an attachment.
        /// </summary>
        /// <param name="testAttachment">This parameter get the test attachment </param>
        /// <param name="fileDownloadAction">This parameter get the fileDownloadAction event</param>
        /// <returns></returns>
        bool DownloadTestAttachment(ITestAttachmentFile testAttachment, Action<FileDownloadEventArgs> fileDownloadAction);

        /// <summary>
        /// This method is used to add an attachment.
        /// </summary>
        /// <param name="file">This parameter get the attachment file</param>
        /// <param name="attachmentFileUploadCompletedAction">This parameter get the file upload complete action.</param>
        /// <returns></returns>
        bool AddTestAttachment(ITestAttachmentFile file, Action<TestAttachmentFileUploadEventArgs> attachmentFileUploadCompletedAction);

        /// <summary>
        /// This method is used to add an attachment.
        /// </summary>
        /// <param name="attachment">This parameter get the attachment file</param>
        /// <returns>Returns true is the attachment is added successful for an already existing test </returns>
        bool AddTestAttachment(ITestAttachmentFile attachment);

        /// <summary>
        /// This method is used to update an attachment.
        /// </summary>
        /// <param name="testAttachmentId">This parameter get the test attachment id</param>
        /// <param name="fileSize">This parameter get the file size</param>
        /// <param name="logicalName">This parameter get the attachment logical name</param>
        /// <param name="fileName">This parameter get the attachment file name</param>
        /// <returns>Returns true is the attachment is updated with the new attachment for an already existing test </returns>
        bool UpdateTestAttachment(Guid testAttachmentId, long fileSize, string logicalName, string fileName);

        /// <summary>
        /// This method is used to delete an attachment.
        /// </summary>
        /// <param name="testAttachmentId">This parameter get the test attachment id</param>
        /// <returns>Returns true is the attachment is deleted for an already existing test </returns>
        bool DeleteTestAttachment(Guid testAttachmentId);

        /// <summary>
        /// This method is used to update test verdict.
        /// </summary>
        /// <param name="testVerdict">This parameter get the test verdict</param>
        /// <param name="isPartial">This parameter get the isPartial</param>
        /// <param name="isPostProcessing">This parameter get the isPostProcessing</param>
        bool UpdateTestVerdict(TestVerdict testVerdict, bool isPartial, bool isPostProcessing);
    }
}
