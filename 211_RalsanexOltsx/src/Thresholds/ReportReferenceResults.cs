/*
 * Holds one reference measurement for a report: a key, a timestamp, method text, a grade flag and
 * a list of per-wavelength results. Instances are identified, ordered and hashed by key alone,
 * with culture-sensitive, case-sensitive comparison so that Equals and GetHashCode agree.
 * CombineWavelengths merges another result's wavelength entries into this one, and SwapAB passes a
 * direction swap down to each entry.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Oltsx.Thresholds
{
    public class ReportReferenceResults : IComparable<ReportReferenceResults>, IEquatable<ReportReferenceResults>
    {
        private string key;
        private DateTime dateTime;
        private string methodText;
        private bool refGrade;
        private readonly List<ReportResultsWavelength> wavelengths;

        public ReportReferenceResults()
        {
            this.wavelengths = new List<ReportResultsWavelength>();
        }

        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }

        public DateTime DateTime
        {
            get { return this.dateTime; }
            set { this.dateTime = value; }
        }

        public string MethodText
        {
            get { return this.methodText; }
            set { this.methodText = value; }
        }

        public bool RefGrade
        {
            get { return this.refGrade; }
            set { this.refGrade = value; }
        }

        /// <summary>
        /// Picks one of two localized resource strings from the grade flag; false gives the
        /// standard-grade text.
        /// </summary>
        public string TestCordGrade
        {
            get
            {
                return this.refGrade ? Properties.Resources.RefGrade :
                    Properties.Resources.StdGrade;
            }
        }

        public List<ReportResultsWavelength> Wavelengths
        {
            get { return this.wavelengths; }
        }

        public override int GetHashCode()
        {
            return this.key == null ? 0 : StringComparer.CurrentCulture.GetHashCode(this.key);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ReportReferenceResults);
        }

        /// <summary>
        /// A null other sorts below this one, so CompareTo(null) is 1 and Equals(null) is false;
        /// two null keys compare as equal.
        /// </summary>
        public int CompareTo(ReportReferenceResults other)
        {
            if (other == null)
            {
                return 1;
            }

            return string.Compare(this.key, other.key, false);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ReportReferenceResults);
        }

        public bool Equals(ReportReferenceResults other)
        {
            return this.CompareTo(other) == 0;
        }

        /// <summary>
        /// Appends each of other's entries whose wavelength is not already here, found through
        /// IndexOf and so through ReportResultsWavelength.Equals, which compares only the
        /// wavelength; on a match this list keeps its own entry. The objects are added, not copied,
        /// so later changes show in both results. A null other does nothing.
        /// </summary>
        public void CombineWavelengths(ReportReferenceResults other)
        {
            if (other != null)
            {
                foreach (ReportResultsWavelength i in other.wavelengths)
                {
                    if (this.wavelengths.IndexOf(i) < 0)
                    {
                        this.wavelengths.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Entries are changed in place, so an entry shared with another result through
        /// CombineWavelengths is swapped there too.
        /// </summary>
        internal void SwapAB()
        {
            foreach (ReportResultsWavelength i in this.wavelengths)
            {
                i.SwapAB();
            }
        }
    }
}
