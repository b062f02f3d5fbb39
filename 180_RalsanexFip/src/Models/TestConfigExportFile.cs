/*
 * Loads and saves a list of analysis setups through the ConfigurationStorage base, using
 * TestConfigExportInfo as the stored form. Loading replaces AnalysisSetupList only when the base
 * returns an object. Saving wraps the current list in a new TestConfigExportInfo each time.
 */
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Fip.Models
{
    public class TestConfigExportFile : Serialization.ConfigurationStorage<TestConfigExportInfo>
    {
        public List<AnalysisSetup> AnalysisSetupList { get; private set; }

        public TestConfigExportFile() { }

        public TestConfigExportFile(List<AnalysisSetup> setupList)
        {
            AnalysisSetupList = setupList;
        }

        /// <summary>
        /// Returns false and keeps the current list when LoadConfiguration yields null.
        /// </summary>
        public bool LoadTestConfig(string filePath)
        {
            TestConfigExportInfo testConfigExportInfo = LoadConfiguration(filePath);
            if (testConfigExportInfo == null) return false;

            AnalysisSetupList = testConfigExportInfo.AnalysisSetupList;
            return true;
        }

        public bool LoadTestConfig(Stream stream)
        {
            TestConfigExportInfo testConfigExportInfo = LoadConfiguration(stream);
            if (testConfigExportInfo == null) return false;

            AnalysisSetupList = testConfigExportInfo.AnalysisSetupList;
            return true;
        }

        public void Save(string filePath)
        {
            // Resolves to ".cmax2cfg", the extension every file saved by path ends up with.
            string extension = Path.GetExtension(Path.Combine(@"c:\test", ".cmax2cfg"));
            var currentExtension = Path.GetExtension(filePath);
            // The comparison ignores case, so "setup.CMAX2CFG" is kept as is, "setup.txt" becomes
            // "setup.cmax2cfg", and "setup" with no extension becomes "setup.cmax2cfg".
            if (currentExtension == null || !currentExtension.Equals(extension, System.StringComparison.CurrentCultureIgnoreCase))
            {
                // Trimming a trailing separator first turns "exports\" into "exports.cmax2cfg"
                // rather than a path that ends in a bare extension.
                filePath = filePath.TrimEnd(Path.DirectorySeparatorChar);
                filePath = Path.ChangeExtension(filePath, ".cmax2cfg");
            }

            var testConfigExportInfo = new TestConfigExportInfo(AnalysisSetupList);
            SaveConfiguration(testConfigExportInfo, filePath);
        }

        /// <summary>
        /// Writes to the stream with no extension handling, since there is no file name to adjust.
        /// </summary>
        public void Save(Stream stream)
        {
            var testConfigExportInfo = new TestConfigExportInfo(AnalysisSetupList);
            SaveConfiguration(testConfigExportInfo, stream);
        }
    }
}
