/*
 * Selection service for files: the opened files, the selected files, and a reference file.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IFilesSelectionService : ISelectionService
    {
        List<ITestFile> OpenedFileList { get; }
        List<ITestFile> SelectedFiles { get; set; }
        ITestFile RefrenceFile { get; set; }
    }
}
