/*
 * Contract for saving, exporting and removing test files and saving job files; most members return
 * a bool.
 */
using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Contracts.Interfaces;

public interface ISaveFile
{
    bool SaveFile(ITestFile testFile);

    bool SaveFileAs(List<ITestFile> testFiles);

    void PerformOnFileRemove(ITestFile testFile);

    bool ExportFileAs(List<ITestFile> testFiles);

    bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions);

    /// <summary>
    /// Overload working from a measurement plus explicit target path and file name.
    /// </summary>
    bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName);

    void PerformOnSave();

    void PerformOnFileRemove(List<ITestFile> testFiles);
}
