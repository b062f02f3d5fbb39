using System;

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    /// <summary>
    /// Says what changed in the file matching settings: the chosen identifiers, the inverted matching support.
    /// </summary>
    public class MatchingEventArgs : EventArgs
    {
        public bool MatchingIdentifiersChanged { get; set; }
        public bool InvertedMatchingSupportChanged { get; set; }
    }
}
