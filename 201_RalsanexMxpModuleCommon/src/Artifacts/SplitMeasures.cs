using System.Collections.Generic;

namespace Ralsanex.Mxp.Module.Common.Artifacts
{
    /// <summary>
    /// The split measure files of a data file, in index order.
    /// </summary>
    public class SplitMeasures : List<SplitMeasure>
    {
        /// <summary>
        /// The set used when a data file is not split: the data file itself, at index 0.
        /// </summary>
        public static SplitMeasures CreateDefault(string measureFileName)
        {
            return new SplitMeasures
                       {
                           new SplitMeasure {FileName = measureFileName, Index = 0, ImageFilenameList = new List<string>()}
                       };
        }
    }
}
