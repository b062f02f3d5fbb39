namespace Ralsanex.Report.Module.Oltsx
{
    /// <summary>
    /// Single measurement or certification key stored in a report event measurements
    /// stream.
    /// </summary>
    public class OltsxReportMeasureKey : System.IComparable, System.IEquatable<OltsxReportMeasureKey>
    {
        /// <summary>
        /// Measurement key.
        /// </summary>
        private readonly string key;

        /// <summary>
        /// Indicates if this is an active certification key.
        /// </summary>
        private readonly bool activeCert;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">key to be inserted.</param>
        /// <param name="activeCert">active certification flag</param>
        public OltsxReportMeasureKey(string key, bool activeCert)
        {
            this.key = key;
            // The flag takes no part in ordering, equality or hashing. Keys that differ only in it
            // are interchangeable in lookups such as RemoveMeasureKey.
            this.activeCert = activeCert;
        }

        /// <summary>
        /// Measurement or certification key.
        /// </summary>
        public string Key
        {
            get { return key; }
        }

        /// <summary>
        /// Indicates if this is an active certification key.
        /// </summary>
        public bool ActiveCertification
        {
            get { return activeCert; }
        }

        /// <summary>
        /// Comparison method.
        /// </summary>
        /// <param name="obj">Object to compare with.</param>
        /// <returns>Returns a value indicating the relative order of the objects being compared.</returns>
        public int CompareTo(object obj)
        {
            // An object of another type becomes null through the cast and sorts before this key.
            return CompareTo(obj as OltsxReportMeasureKey);
        }

        /// <summary>
        /// Comparison method.
        /// </summary>
        /// <param name="measureKey">Measurement key to compare with.</param>
        /// <returns>Returns a value indicating the relative order of the objects being compared.</returns>
        public int CompareTo(OltsxReportMeasureKey measureKey)
        {
            if (null == measureKey)
            {
                // A null argument sorts before any instance.
                return 1;
            }
            // Compares only the key text, culture-sensitively.
            return string.Compare(key, measureKey.key);
        }

        /// <summary>
        /// Computes hash key.
        /// </summary>
        /// <returns>Returns a hash key value.</returns>
        public override int GetHashCode()
        {
            // Depends only on the key text, as Equals does. It throws if the key is null.
            return System.StringComparer.CurrentCulture.GetHashCode(key);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="obj">Object to test for equality</param>
        /// <returns>Returns true if equal, false if not.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as OltsxReportMeasureKey);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="measureKey">measurement key to test for equality</param>
        /// <returns>Returns true if equal, false if not.</returns>
        public bool Equals(OltsxReportMeasureKey measureKey)
        {
            if (null == measureKey)
            {
                return false;
            }

            // Culture-sensitive comparison, so results can differ from the ordinal match in
            // ContainsMeasureKey.
            return string.Compare(key, measureKey.key) == 0;
        }
    }
}
