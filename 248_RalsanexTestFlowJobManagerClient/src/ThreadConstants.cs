/*
 * Holds thread settings: three download threads, a pool switch that always returns true, and a
 * writable upload count of ten.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    public static class ThreadConstants
    {
        public const int DOWNLOAD_THREAD_COUNT = 3;

        public static bool UseThreadPoolToUploadDownloadResultFiles()
        {
            return true;
        }

        public static int UploadThreadCount = 10;
    }
   
}
