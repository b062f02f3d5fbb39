using System;
using System.IO;
using System.Linq;
using System.Management;
using Ralsanex.TestFlow.JobManager.Client;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.FastReporter.HostApplication.TestFlowJobControl
{
    /// <summary>
    /// Where TestFlow jobs are downloaded, the job manager of a job, the state of the download in progress, and
    /// the operating system details the telemetry reports.
    /// </summary>
    internal static class TestFlowUtility
    {
        internal static bool JobManagerInProgress { get; set; }

        internal static string JobMangerDownloadingFile { get; set; }

        internal static bool ServerDownFlag { get; set; }

        /// <summary>The TestFlow folder of the user files in the shared documents.</summary>
        internal static string GetJobDownloadPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "FastReporter3", "User Files", "TestFlow");
            Directory.CreateDirectory(path);
            return path;
        }

        internal static IJobManager GetJobManager(Guid jobId)
        {
            return global::Ralsanex.TestFlow.JobManager.Client.JobManager.For(jobId);
        }

        /// <summary>Deletes the jobs downloaded for a user (the folder named after them under the download path).</summary>
        internal static void CleanJobFiles(string user)
        {
            if (string.IsNullOrEmpty(user))
            {
                return;
            }
            string userFolder = Path.Combine(GetJobDownloadPath(), user);
            try
            {
                if (Directory.Exists(userFolder))
                {
                    Directory.Delete(userFolder, true);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        internal static string GetOsFriendlyName()
        {
            string caption = Query("SELECT Caption FROM Win32_OperatingSystem", "Caption");
            return string.IsNullOrEmpty(caption) ? Environment.OSVersion.VersionString : caption;
        }

        internal static string GetOsDetails(OsDetailEnum detail)
        {
            switch (detail)
            {
                case OsDetailEnum.Version:
                    return Environment.OSVersion.Version.ToString();
                case OsDetailEnum.OsType:
                    return Environment.Is64BitOperatingSystem ? "64 bit" : "32 bit";
                default:
                    string bytes = Query("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem", "TotalPhysicalMemory");
                    return ulong.TryParse(bytes, out ulong total) ? Math.Round(total / 1073741824.0).ToString() : string.Empty;
            }
        }

        /// <summary>One value of a WMI query; empty where WMI is not there (Mono).</summary>
        private static string Query(string query, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher(query))
                {
                    return searcher.Get().Cast<ManagementBaseObject>().Select(o => o[property]?.ToString()).FirstOrDefault() ?? string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
