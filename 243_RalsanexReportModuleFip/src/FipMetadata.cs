namespace Ralsanex.Report.Module.Fip
{
    using System.Collections.Generic;
    using Ralsanex.Report.Module.Common.Metadata;

    /// <summary>
    /// Metadata for this module.
    /// </summary>
    public class FipMetadata : MetaData
    {
        public FipMetadata() { }
        public FipMetadata(Dictionary<string, string> commonSettings) : base(commonSettings) { }
    }
}
