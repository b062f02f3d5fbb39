using System.Linq;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace FastReporter.BL.FileManager;

public static partial class FileOperations
{
    /// <summary>
    /// Merges the results of several load attempts of one file: a full load wins over a partial one,
    /// which wins over the last attempt's result; no attempt at all is UnrecognizedFile.
    /// </summary>
    private static LoadFileResult GetLoadFileResult(params LoadFileResult[] loadFileResults)
    {
        if (loadFileResults == null || loadFileResults.Length == 0) return LoadFileResult.UnrecognizedFile;
        if (loadFileResults.Contains(LoadFileResult.LoadedSuccessfully)) return LoadFileResult.LoadedSuccessfully;
        if (loadFileResults.Contains(LoadFileResult.PartiallyLoaded)) return LoadFileResult.PartiallyLoaded;
        return loadFileResults[loadFileResults.Length - 1];
    }
}
