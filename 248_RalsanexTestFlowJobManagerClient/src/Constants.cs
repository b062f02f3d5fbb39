/*
 * Holds the shared string names used by the job manager client: the file names under which login
 * and client registration data are stored, a folder name, a log name, a status code as text, and
 * the keys naming entity fields in synchronisation messages. The two storage file names are
 * get-only properties set once in the static constructor. The rest are compile-time constants, so
 * their values are copied into any assembly that uses them.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    public static class Constants
    {
        /// <summary>
        /// Combined with the login storage folder to locate the persisted authentication info,
        /// which is read back on construction and deleted on logout.
        /// </summary>
        public static string UserInfoStorateFileName { get; }

        /// <summary>
        /// Combined with the same folder to locate the cached client registrations, which are keyed
        /// by account name and reused across logins.
        /// </summary>
        public static string DcrInfoStorageFileName { get; }

        public const string LocalFolder = "Local";

        public const string LoginLogFileName = "LoginLog";

        public const string StatusCode401 = "401";

        // Keys of the entity fields in the synchronisation messages: the fields' property names.
        public const string AcquisitionTimeKey = "AcquisitionTime";
        public const string AddedByKey = "AddedBy";
        public const string AggregatedIdentifierKey = "AggregatedIdentifier";
        public const string AttachmentFilesKey = "AttachmentFiles";
        public const string CategoryKey = "Category";
        public const string CommentKey = "Comment";
        public const string ConfigurationFilesKey = "ConfigurationFiles";
        public const string CustomIdentifiersKey = "CustomIdentifiers";
        public const string DisplayNameKey = "DisplayName";
        public const string ExecutedByKey = "ExecutedBy";
        public const string FileLogicalNameKey = "FileLogicalName";
        public const string FileNameKey = "FileName";
        public const string FileSizeKey = "FileSize";
        public const string FirstNameKey = "FirstName";
        public const string GroupIdKey = "GroupId";
        public const string IsPartialKey = "IsPartial";
        public const string IsPostProcessingKey = "IsPostProcessing";
        public const string LastNameKey = "LastName";
        public const string NextObjectUniqueIdentifierKey = "NextObjectUniqueIdentifier";
        public const string ObjectUniqueIdentifierKey = "ObjectUniqueIdentifier";
        public const string PredefinedCommentKey = "PredefinedComment";
        public const string PreviousObjectUniqueIdentifierKey = "PreviousObjectUniqueIdentifier";
        public const string ResultsKey = "Results";
        public const string StateKey = "State";
        public const string TestCategoryKey = "TestCategory";
        public const string TestIdentifierKey = "TestIdentifier";
        public const string TimeStampKey = "TimeStamp";
        public const string UserIdKey = "UserId";
        public const string ValueKey = "Value";
        public const string VerdictKey = "Verdict";
        public const string VersionKey = "Version";

        /// <summary>
        /// Runs once before the type is first used, so both file names are fixed for the life of
        /// the process; renaming them means files written under the old names are no longer found.
        /// </summary>
        static Constants()
        {
            UserInfoStorateFileName = "LoggedInUser.usr";
            DcrInfoStorageFileName = "DcrDetails.dcr";
        }


    }
}
