using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.Probe
{
    /// <summary>
    /// Save as of one probe file: asks for the new name among the file's save-as formats and writes the probe data
    /// there; the test file then carries the new name.
    /// </summary>
    internal sealed class SaveSingleFileServices
    {
        private readonly IFastReporterServicesProvider fastReporterServices;

        public SaveSingleFileServices(IFastReporterServicesProvider fastReporterServices)
        {
            this.fastReporterServices = fastReporterServices;
        }

        public bool SingleFileSaveAsOption(List<ITestFile> testFiles)
        {
            ITestFile testFile = testFiles[0];
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = string.Join("|", testFile.SaveAsSupportedExtensions);
                dialog.InitialDirectory = Path.GetDirectoryName(testFile.FileName);
                dialog.FileName = Path.GetFileNameWithoutExtension(testFile.FileName);
                dialog.OverwritePrompt = true;
                IWin32Window owner = this.fastReporterServices.GetService<IHaViewControllerServices>()?.MainForm;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }

                if (!FileOperations.SaveProbeFile(testFile.DataReaderObject as OpticalData, this.fastReporterServices, dialog.FileName))
                {
                    return false;
                }

                string oldFileName = testFile.FileName;
                testFile.FileName = dialog.FileName;
                string selected = testFile.FileName;
                ProbeOperations.fileOperationOnSaveSelectedFiles(testFile, ref selected, oldFileName, this.fastReporterServices);
                testFile.IsModified = false;
                return true;
            }
        }
    }
}
