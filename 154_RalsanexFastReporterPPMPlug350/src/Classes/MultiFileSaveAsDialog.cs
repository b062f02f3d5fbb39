namespace Ralsanex.FastReporter.PPMPlug350.Classes
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.ContractLayer;

    /// <summary>
    /// Save As of several files at once (the iOLM files the plug-in opens, from FileServices): the user picks a folder
    /// and each file is saved there under its own name (ITestFile.SaveAsFile), the "yes/no to all" answers shared
    /// between them. Written from its callers; the host (010) has its own MultipleFilesSaveAsDialog and the OLM plug-in
    /// (157) names one too.
    /// </summary>
    internal sealed class MultiFileSaveAsDialog
    {
        private readonly List<ITestFile> testFiles;

        private MultiFileSaveAsDialog(List<ITestFile> testFiles)
        {
            this.testFiles = testFiles ?? new List<ITestFile>();
        }

        public static MultiFileSaveAsDialog CreateInstance(List<ITestFile> testFiles)
        {
            return new MultiFileSaveAsDialog(testFiles);
        }

        /// <summary>The files saved by the last ShowDialog (their new paths).</summary>
        public List<string> SavedFiles { get; } = new List<string>();

        /// <summary>Asks for the folder and saves every file there; Cancel saves none.</summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var folderDialog = new FolderBrowserDialog())
            {
                var result = folderDialog.ShowDialog(owner);
                if (result != DialogResult.OK || string.IsNullOrEmpty(folderDialog.SelectedPath))
                {
                    return DialogResult.Cancel;
                }

                bool okToAll = false;
                bool noToAll = false;
                foreach (var testFile in this.testFiles)
                {
                    if (testFile == null || string.IsNullOrEmpty(testFile.FileName))
                    {
                        continue;
                    }

                    string newPath = Path.Combine(folderDialog.SelectedPath, Path.GetFileName(testFile.FileName));
                    List<string> saved;
                    if (testFile.SaveAsFile(newPath, Path.GetExtension(newPath), out saved, ref okToAll, ref noToAll))
                    {
                        this.SavedFiles.Add(newPath);
                    }
                }

                return DialogResult.OK;
            }
        }
    }
}
