/*
 * Pushes an offline job to a mounted PXM drive by copying its JSON file to
 * "<drive>/Jobs/<JobName>/job.json" and marking the copy hidden. It also counts the job folders
 * already on the drive. A job is pushed only if ValidateType and ValidateSubType accept "OPM" with
 * an empty subtype. An existing folder with the same job name blocks the push rather than being
 * overwritten.
 */
using System;
using System.IO;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob
{
    static class PushJobOperations
    {
        private const string JOBS_FOLDER = "Jobs";

        /// <summary>
        /// Returns the number of directories (jobs) found on the PXM drive
        /// </summary>
        public static int GetExistingJobsCountOnPxmUnit(DriveInfo pxmDrive)
        {
            var jobsFolder = Path.Combine(pxmDrive.Name, JOBS_FOLDER);

            if (!Directory.Exists(jobsFolder))
            {
                return 0;
            }

            var directories = Directory.GetDirectories(jobsFolder);
            return directories.Length;
        }

        /// <summary>
        /// Copies the job json file into a unique folder on the selected PXM drive, if possible
        /// </summary>
        public static bool PushJobToPxm(DriveInfo pxmDrive, Model.OfflineJobDefinition jobDefinition, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;

                // The type check runs before anything is created on the drive, so a rejected job
                // leaves the drive untouched.
                if (!IsValidPxmJobDefinition(jobDefinition, out errorMessage))
                {
                    return false;
                }

                // Creates the "Jobs" folder as a side effect, so it can exist even when the push
                // is then refused.
                string destinationPath = GetDestinationPath(pxmDrive.Name, jobDefinition.JobName);

                // The job name is the folder name, so an existing folder means the same job is
                // already on the unit; the caller receives the replace message and nothing is
                // copied.
                if (Directory.Exists(destinationPath))
                {
                    errorMessage = Properties.Resources.Message_ReplacePushJob;
                    return false;
                }

                Directory.CreateDirectory(destinationPath);

                string destination = Path.Combine(destinationPath, "job.json");
                File.Copy(jobDefinition.JobFilePath, destination);
                File.SetAttributes(destination, FileAttributes.Hidden);
                return true;
            }
            catch (DirectoryNotFoundException)
            {
                errorMessage = Properties.Resources.Message_Disconnected;
            }
            catch (Exception e)
            {
                // Any other IO or access failure is passed through using the exception's own
                // message.
                errorMessage = e.Message;
            }

            return false;
        }

        private static bool IsValidPxmJobDefinition(Model.OfflineJobDefinition jobDefinition, out string errorMessage)
        {
            // The subtype check runs only after the type check passes, so at most one of the two
            // messages is produced.
            if (!jobDefinition.ValidateType("OPM"))
            {
                errorMessage = string.Format(Properties.Resources.Message_InvalidTestType, "PXM");
            }
            else if (!jobDefinition.ValidateSubType("OPM", ""))
            {
                errorMessage = string.Format(Properties.Resources.Message_InvalidSubTestType, "PXM", "\"\" (Empty string)");
            }
            else
            {
                errorMessage = string.Empty;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the combined path between the PXM unit root folder, a folder to store jobs ("Jobs") and the job name as a folder name
        /// </summary>
        private static string GetDestinationPath(string pxmDriveName, string jobName)
        {
            var jobsFolderPath = Path.Combine(pxmDriveName, JOBS_FOLDER);

            if (!Directory.Exists(jobsFolderPath))
            {
                Directory.CreateDirectory(jobsFolderPath);
            }

            return Path.Combine(jobsFolderPath, jobName);
        }
    }
}
