using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// An A-to-B measurement matched with its B-to-A measurement, and the bidirectional files made from the pair
    /// (the iOLM and OPM bidirectional creators of 157, 167 and 173 fill and read it).
    /// </summary>
    public class MatchedFilePair
    {
        public IMeasurement DataAbMeasurement { get; set; }

        public IMeasurement DataBaMeasurement { get; set; }

        public List<ITestFile> BiDirectionalFileList { get; set; }

        /// <summary>An in-memory bidirectional file made for the pair, removed again when the creation is undone.</summary>
        public ITestFile InMemoryBdrToRemoveList { get; set; }
    }
}
