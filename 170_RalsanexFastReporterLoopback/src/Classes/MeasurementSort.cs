using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;
namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Holds the measurement details for auto sorting (required for sorting).
    /// </summary>
    internal class MeasurementSort
    {
        /// <summary>
        /// Sequence number of the measurement in the list of loaded files.
        /// </summary>
        public int FilesWindowSequenceNumber { get; set; }

        /// <summary>
        /// Measurement property of the selected measurement
        /// </summary>
        public IMeasurement Measurement { get; set; }

        /// <summary>
        /// Wavelengths of the selected measurement
        /// </summary>
        public List<string> Wavelengths { get; set; }

        /// <summary>
        /// To identify whether measurement is paired or not.
        /// </summary>
        public int MatchId { get; set; } = -1;
    }
}
