using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.Probe
{
    /// <summary>
    /// Save as of several probe files: asks for a folder and writes each file there as .cmax2 under its own name.
    /// </summary>
    internal sealed class MultipleFilesSaveAsDialogBox
    {
        private readonly List<ITestFile> testFiles;
        private readonly IFastReporterServicesProvider fastReporterServices;

        private MultipleFilesSaveAsDialogBox(List<ITestFile> testFiles, IFastReporterServicesProvider fastReporterServices)
        {
            this.testFiles = testFiles;
            this.fastReporterServices = fastReporterServices;
        }

        public static MultipleFilesSaveAsDialogBox CreateInstance(List<ITestFile> testFiles, IFastReporterServicesProvider fastReporterServices)
        {
            return new MultipleFilesSaveAsDialogBox(testFiles, fastReporterServices);
        }

        public DialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                IWin32Window owner = this.fastReporterServices.GetService<IHaViewControllerServices>()?.MainForm;
                DialogResult result = dialog.ShowDialog(owner);
                if (result != DialogResult.OK)
                {
                    return result;
                }

                foreach (ITestFile testFile in this.testFiles)
                {
                    string path = Path.Combine(dialog.SelectedPath, Path.GetFileNameWithoutExtension(testFile.FileName) + ".cmax2");
                    FileOperations.SaveProbeFile(testFile.DataReaderObject as OpticalData, this.fastReporterServices, path);
                }

                return result;
            }
        }
    }
}
