namespace Ralsanex.TestFlow.JobManager.Client
{
    using Definitions;

    /// <summary>
    /// Where jobs are downloaded, and the free space a download needs there.
    /// </summary>
    public sealed class DiskManagerOptions : IDiskManagerOptions
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public uint FreeSpaceRequiredBeforeJobDownload { get; set; }

        public SizeUnit.SizeUnits SizeUnit { get; set; }

        public IDiskManagerOptions Copy()
        {
            return new DiskManagerOptions
            {
                Name = Name,
                Path = Path,
                FreeSpaceRequiredBeforeJobDownload = FreeSpaceRequiredBeforeJobDownload,
                SizeUnit = SizeUnit
            };
        }
    }
}
