using System.IO;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.Probe
{
    /// <summary>
    /// Probe file operations of <see cref="FileOperations"/>: reading a probe file from a stream, and keeping the test
    /// file's window fields in step when a .cmax file has been saved under its .cmax2 name.
    /// </summary>
    internal static class ProbeOperations
    {
        /// <summary>
        /// Reads the probe file (.cmax, .cmax2, ...) the stream holds, then closes the stream.
        /// </summary>
        internal static OpticalData ReadStream(Stream stream)
        {
            using (stream)
            using (FileReaderBase reader = FileFactory.CreateReader(stream))
            {
                return reader.Read();
            }
        }

        /// <summary>
        /// After a .cmax file was written under its new name: the files window shows the new full name, name and
        /// folder, and the selected item follows the new name.
        /// </summary>
        internal static void fileOperationOnSaveSelectedFiles(ITestFile testFile, ref string selectedItemFileName, string oldFileName, IFastReporterServicesProvider fastReporterServices)
        {
            FilesWindowInfo info = testFile.FileWindowInfo;
            if (info != null)
            {
                if (info.FullFileName != null)
                {
                    info.FullFileName.Value = testFile.FileName;
                }

                if (info.FileName != null)
                {
                    info.FileName.Value = Path.GetFileName(testFile.FileName);
                }

                if (info.Folder != null)
                {
                    info.Folder.Value = Path.GetDirectoryName(testFile.FileName);
                }
            }

            selectedItemFileName = testFile.FileName;
        }
    }
}
