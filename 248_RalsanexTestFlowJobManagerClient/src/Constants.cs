namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// File names for the saved login and DCR data, both kept in the login storage folder.
    /// </summary>
    public static class Constants
    {
        public static string UserInfoStorateFileName { get; }

        public static string DcrInfoStorageFileName { get; }

        public const string LocalFolder = "Local";

        public const string LoginLogFileName = "LoginLog";

        public const string StatusCode401 = "401";

        static Constants()
        {
            UserInfoStorateFileName = "LoggedInUser.usr";
            DcrInfoStorageFileName = "DcrDetails.dcr";
        }


    }
}
