namespace Ralsanex.Catalog.Olm.Services.CustomSolution
{
    using System;
    using System.IO;

    public class CustomSolutionValidator : ICustomSolutionValidator
    {
        #region ICustomSolutionValidator Members

        /// <summary>
        /// A solution counts as activated when any file directly in the search folder starts with
        /// the ID, ignoring case. Subfolders are not searched. Any I/O error is swallowed and
        /// reported as false.
        /// </summary>
        public bool IsActivated(string uniqueId)
        {
            bool isActivated = false;

            if (!string.IsNullOrEmpty(uniqueId))
            {
                try
                {
                    // Retrieve the full path of the custom solution main folder.
                    string searchFolder = this.GetSearchFolder();

                    if (Directory.Exists(searchFolder))
                    {
                        //
                        // Check if the license file exists in the custom solution folder:
                        // the license file start with the 'uniqueId' string.
                        // (ex. MyCompanyName_MyProduct_license.xml)

                        var filePathes = Directory.GetFiles(searchFolder);

                        foreach(var filePath in filePathes)
                        {
                            if (Path.GetFileName(filePath).StartsWith(uniqueId, StringComparison.OrdinalIgnoreCase))
                            {
                                isActivated = true;

                                break;
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return isActivated;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Retrieves the main directory of the custom solution.
        /// </summary>
        private string GetSearchFolder()
        {
            // The path is under the machine-wide application data folder, so it is shared by all
            // users.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Ralsanex\\CS");
        }
        #endregion
    }
}
