using System.Collections.Generic;

namespace FastReporter.BL.HelperClasses
{
    /// <summary>
    /// Hash-Interface for Hashtables
    /// </summary>
    public class Hashing : IEqualityComparer<HashKey>
    {
        /// <summary>
        /// Gleichheitsvergleich für Hashtables
        /// </summary>
        /// <param name="x">Key 1</param>
        /// <param name="y">Key 2</param>
        /// <returns>True wenn gleich sonst false</returns>
        public bool Equals(HashKey x, HashKey y)
        {
            // Two null keys compare equal, and a null key never equals a non-null one because the
            // null-conditional yields null.
            return x?.FullFileName == y?.FullFileName && x?.MeasurementId == y?.MeasurementId;
        }
        /// <summary>
        /// Hashing for Hashtables for HashKey values of FullFileName and MeasurementId
        /// </summary>
        /// <param name="obj">Object to hash</param>
        /// <returns>Hashed value</returns>
        public int GetHashCode(HashKey obj)
        {
            if (obj != null)
            {
                // The sum is unchecked and may wrap around without error. Swapped parts in
                // different keys can collide, which only costs speed because Equals still decides.
                return obj.MeasurementId.GetHashCode() + obj.FullFileName.GetHashCode();
            }
            // Null keys hash to 0, matching Equals treating two nulls as equal.
            return 0;
        }
    }
    /// <summary>
    /// HashKey class that consists of a FullFileName and the MeasurementID to be calculated
    /// </summary>
    public class HashKey
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public HashKey()
        {
        }
        /// <summary>
        /// Constructor with FullFilename and MeasurementId
        /// </summary>
        /// <param name="fullFileName">Full file name</param>
        /// <param name="measurementId">Measurementid</param>
        public HashKey(string fullFileName, int measurementId)
        {

            // A null file name stored here makes GetHashCode throw, although Equals still works.
            FullFileName = fullFileName;
            MeasurementId = measurementId;
        }
        /// <summary>
        /// Measurement ID
        /// </summary>
        public int MeasurementId { get; set; }
        /// <summary>
        /// File name
        /// </summary>
        public string FullFileName { get; set; } = string.Empty;
    }
}
