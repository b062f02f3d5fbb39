using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    /// <summary>
    /// Save As of several OTDR files at once (SaveFileServices.SaveFileAs): the user picks a folder and each file is
    /// saved there under its own name and format (ITestFile.SaveAsFile), the "yes/no to all" answers shared between
    /// them. Written from its callers; the host (010) has its own dialog of this name, which a plug-in cannot reach.
    /// </summary>
    internal sealed class MultipleFilesSaveAsDialog
    {
        private readonly List<ITestFile> testFiles;

        private MultipleFilesSaveAsDialog(List<ITestFile> testFiles)
        {
            this.testFiles = testFiles ?? new List<ITestFile>();
        }

        internal static MultipleFilesSaveAsDialog CreateInstance(List<ITestFile> testFiles)
        {
            return new MultipleFilesSaveAsDialog(testFiles);
        }

        /// <summary>The zero-based entry of the save-as format list the first file was read in.</summary>
        public int FilterIndex { get; set; }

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

                    List<string> saved;
                    testFile.SaveAsFile(Path.Combine(folderDialog.SelectedPath, Path.GetFileName(testFile.FileName)), string.Empty, out saved, ref okToAll, ref noToAll);
                }

                return DialogResult.OK;
            }
        }
    }
}
