namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Used in displaying different identifiers that could be used to pair measurements.
    /// </summary>
    internal class MeasurementIdentifiers
    {
        /// <summary>
        /// Identifier caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Identifier value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Number of time the identifier is used.
        /// </summary>
        public int Count { get; set; }
    }
}
