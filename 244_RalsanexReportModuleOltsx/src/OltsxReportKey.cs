using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Report.Module.Oltsx
{
    /// <summary>
    /// Single report key as stored in a report event header stream.
    /// </summary>
    public class OltsxReportKey : System.IComparable, System.IEquatable<OltsxReportKey>
    {
        /// <summary>
        /// Primary report event key.
        /// </summary>
        private readonly string key;
        
        /// <summary>
        /// Associated measurement or certification keys.
        /// </summary>
        private readonly List<OltsxReportMeasureKey> measureKeys;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">key to be inserted.</param>
        public OltsxReportKey(string key)
        {
            // The key is stored as given. A null key is accepted here, but then GetHashCode
            // throws.
            this.key = key;
            this.measureKeys = new List<OltsxReportMeasureKey>();
        }

        /// <summary>
        /// Primary report event key.
        /// </summary>
        public string Key
        {
            get { return key; }
        }

        /// <summary>
        /// Associated measurement or certification keys.
        /// </summary>
        public List<OltsxReportMeasureKey> MeasureKeys
        {
            // Returns the live list, so callers add and remove measure keys through it directly.
            // No duplicate check is made on insertion.
            get { return measureKeys; }
        }

        /// <summary>
        /// Associated measurement or certification keys.
        /// </summary>
        public List<string> MeasureKeysAsStringList
        {
            get
            {
                // Builds a new list on each call, so changing the result leaves the stored measure
                // keys untouched.
                var result = new List<string>();
                foreach (var measureKey in measureKeys)
                {
                    result.Add(measureKey.Key);
                }
                return result;
            }
        }

        /// <summary>
        /// Indicates if key has an associated active certification
        /// </summary>
        public bool ActiveCertification
        {
            // False when no measure keys are present.
            get { return measureKeys.Any(i => i.ActiveCertification);}
        }

        /// <summary>
        /// Indicates if a particular measurement key is contained in the 
        /// report key object.
        /// </summary>
        /// <param name="key">measurment key to search for.</param>
        /// <returns>true if successful and false if not</returns>
        public bool ContainsMeasureKey(string key)
        {
            // Matching here uses ordinal string equality, not the culture-sensitive comparison
            // used by Equals.
            return measureKeys.Any(i => i.Key == key);
        }

        /// <summary>
        /// Removes a measurement key.
        /// </summary>
        /// <param name="key">measurment key to remove.</param>
        public void RemoveMeasureKey(string key)
        {
            // The probe's certification flag does not matter because measure key equality compares
            // only the key text. Only the first matching entry is removed, so duplicates stay.
            var index = measureKeys.IndexOf(new OltsxReportMeasureKey(key, false));
            if (index != -1)
            {
                measureKeys.RemoveAt(index);
            }
        }

        /// <summary>
        /// Comparison method.
        /// </summary>
        /// <param name="obj">Object to compare with.</param>
        /// <returns>Returns a value indicating the relative order of the objects being compared.</returns>
        public int CompareTo(object obj)
        {
            // An object of any other type becomes null through the cast, so it sorts before this
            // key instead of throwing.
            return CompareTo(obj as OltsxReportKey);
        }

        /// <summary>
        /// Comparison method.
        /// </summary>
        /// <param name="reportKey">Report key to compare with.</param>
        /// <returns>Returns a value indicating the relative order of the objects being compared.</returns>
        public int CompareTo(OltsxReportKey reportKey)
        {
            if (null == reportKey)
            {
                return 1;
            }
            // Ordering uses only the primary key and a culture-sensitive comparison. Measure keys
            // take no part in it.
            return string.Compare(key, reportKey.key);
        }

        /// <summary>
        /// Computes hash key.
        /// </summary>
        /// <returns>Returns a hash key value.</returns>
        public override int GetHashCode()
        {
            return System.StringComparer.CurrentCulture.GetHashCode(key);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="obj">Object to test for equality</param>
        /// <returns>Returns true if equal, false if not.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as OltsxReportKey);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="reportKey">report key to test for equality</param>
        /// <returns>Returns true if equal, false if not.</returns>
        public bool Equals(OltsxReportKey reportKey)
        {
            if (null == reportKey)
            {
                return false;
            }

            // Equality, like ordering, ignores the measure keys. Two report keys with different
            // measurements are equal when their key text compares equal.
            return string.Compare(key, reportKey.key) == 0;
        }
    }
}
