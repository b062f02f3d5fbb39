/*
 * Disk manager options: a storage path, a free-space amount required before job download, and a
 * SizeUnits value, plus Name and Copy from its base interfaces.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IDiskManagerOptions:IPersistencyOptions,ICopy<IDiskManagerOptions>
    {
        string Path { get; set; }
        uint FreeSpaceRequiredBeforeJobDownload { get; set; }
        SizeUnit.SizeUnits SizeUnit { get; set; }
    }
}
