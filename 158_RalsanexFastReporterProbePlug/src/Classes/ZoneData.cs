using System;

using Ralsanex.FastReporter.Models;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Class to hold the information for one complete zone.
    /// </summary>
    internal sealed class ZoneData
    {
        /// <summary>
        /// Gets or sets the information contained within the zone.
        /// </summary>
        public String Data { get; set; }

        /// <summary>
        /// Gets or sets the Pass/Fail status of the zone.
        /// </summary>
        public PassFail Pass { get; set; }

        /// <summary>
        /// Gets or sets the zone's alarm count.
        /// </summary>
        public String Count { get; set; }
    }
}
