using Ralsanex.FastReporter.Common;

namespace Ralsanex.FastReporter.iOLM.Classes;
/// <summary>
/// Whether an exported file is saved and opened, only saved, or kept in memory.
/// </summary>
public enum IolmFileExportMode
{
    SaveAndOpen,
    SaveOnly,
    LoadInMemory,
    // The export to SOR (176) beside the file it exports.
    OnOriginFileLocation
}
