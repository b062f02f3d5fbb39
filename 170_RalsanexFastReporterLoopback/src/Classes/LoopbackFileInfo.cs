using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Loopback.Classes;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Details of the new loopback measurement not yet saved to actual loopback measurements.
    /// </summary>
    public class LoopbackFileInfo
    {
        /// <summary>
        /// File name<br/>
        /// File name of the newly crated loopback measurement.
        /// </summary>
        public string FileName
        {
            // Name of the new loopback file; nothing here checks it for uniqueness.
            get; set;
        }
        /// <summary>
        /// Original file name of file pair AB.
        /// </summary>
        public string OriginalFileNameAb
        {
            // Name of the A-B source file this loopback was built from.
            get; set;
        }
        /// <summary>
        /// Original file name of file pair BA.
        /// </summary>
        public string OriginalFileNameBa
        {
            // Name of the B-A source file this loopback was built from.
            get; set;
        }

        /// <summary>
        /// Direction of the loopback measurement.
        /// </summary>
        public MeasurementDirection Direction
        {
            // Direction stored with the loopback measurement.
            get; set;
        }

        /// <summary>
        /// Values of the identifiers of the new loopback measurement.
        /// </summary>
        public IdentifiersDetails Identifiers
        {
            // Starts as an empty instance, so callers can set identifier values without a null
            // check.
            get; set;
        } = new IdentifiersDetails();        
    }
}
