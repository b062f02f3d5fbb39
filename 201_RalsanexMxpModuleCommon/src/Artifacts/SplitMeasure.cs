using System;
using System.Collections.Generic;

namespace Ralsanex.Mxp.Module.Common.Artifacts
{
    /// <summary>
    /// One measure file split out of the data file: its artifact name, its bytes, its index among the split files
    /// and the names of the images that belong to it.
    /// </summary>
    public class SplitMeasure
    {
        public string FileName { get; set; }

        public byte[] Content { get; set; }

        public int Index { get; set; }

        public List<String> ImageFilenameList { get; set; }
    }
}
