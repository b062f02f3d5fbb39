using System.IO;
using System.Text;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    public class HelperMethods
    {
        /// <summary>
        /// These characters are not allowed in Windows file names; ValidateFileName turns each of
        /// them into '-'.
        /// </summary>
        public static readonly char[] SpecialChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Creat a unique file name in the specified folder by appending a number at the file name
        /// </summary>
        /// <param name="exportPath"> </param>
        /// <param name="fileName"> </param>
        /// <param name="extension"> </param>
        public static string GetUniqueFullFileName(string exportPath, string fileName, string extension)
        {
            // Returns an empty string instead of a path when the name or folder is missing.
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(exportPath))
            {
                return string.Empty;
            }
            string newFullFileName = Path.Combine(exportPath, fileName + extension);

            return VerifyIfFileExists(newFullFileName, fileName, extension, 0);
        }

        /// <summary>
        /// Gets the unique combined file name.
        /// </summary>
        /// <param name="exportPath">The export path.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="extension">The extension.</param>
        public static string GetUniqueFileName(string exportPath, string fileName, string extension)
        {
            string file = string.Empty;
            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(exportPath))
            {
                file = Path.Combine(exportPath, fileName + extension);
                file = VerifyIfFileExists(file, fileName, extension, 0);
            }
            // With empty input this returns an empty string; otherwise it returns only the name,
            // for example "Job_2" for "C:\out\Job_2.pdf".
            return Path.GetFileNameWithoutExtension(file);
        }

        /// <summary>
        /// Get the Valid FileName If it Contains Any Special Characters
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>Returns the file name Without Any Special Characters</returns>
        public static string ValidateFileName(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                foreach (char specialChar in SpecialChars)
                {
                    fileName = fileName.Replace(specialChar, '-');
                }
            }
            return fileName;
        }

        /// <summary>
        /// Tests if the specified file exists,
        /// then recursively tries a new file name until one does not yet exists
        /// </summary>
        /// <param name="fullFileName">Complete path and file name</param>
        /// <param name="identifiers"> </param>
        /// <param name="extension"> </param>
        /// <param name="counter"></param>
        /// <returns>Unused complete path and file name</returns>
        private static string VerifyIfFileExists(string fullFileName, string identifiers, string extension, int counter)
        {
            // Tries "name_1", "name_2" and so on until the name is free. The check and the later
            // file creation are separate steps, so another writer can take the name in between.
            while (File.Exists(fullFileName))
            {
                counter++;
                fullFileName = GetNewFileName(Path.GetDirectoryName(fullFileName), identifiers, extension, counter);
                if (!File.Exists(fullFileName))
                {
                    break;
                }
            }
            return fullFileName;
        }

        /// <summary>
        /// Builds "identifiers_counter" plus the extension, for example ("Job", ".pdf", 3) gives
        /// "Job_3.pdf" in the same folder.
        /// </summary>
        private static string GetNewFileName(string path, string identifiers, string extension, int counter)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(identifiers);
            sb.Append("_");
            sb.Append(counter);
            sb.Append(extension);

            return Path.Combine(path, sb.ToString());
        }
    }
}
