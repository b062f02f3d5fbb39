using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.F200.UI {
    /// <summary>
    /// Defines a collection of TraceFileInfo objects
    /// </summary>
    public class TraceFileInfoCollection : Collection<TraceFileInfo> {

        #region Constructors
        /// <summary>
        /// Initializes a new TraceFileInfoCollection instance
        /// </summary>
        public TraceFileInfoCollection() {
        }

        /// <summary>
        /// Initializes a new TraceFileInfoCollection instance with an existing list
        /// </summary>
        /// <param name="list">A list to wrap</param>
        public TraceFileInfoCollection(IList<TraceFileInfo> list) : base(list) { }
        #endregion

        #region Sort the contained items

        /// <summary>
        /// Finds the item matching the given wavelength, or null
        /// </summary>
        public TraceFileInfo FindByWavelength(double wavelength) {
            foreach (TraceFileInfo item in Items) {
                // Wavelengths are matched within 1e-13 rather than by exact equality; the first
                // match wins.
                if (Math.Abs(item.Wavelength - wavelength) < 1e-13) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts the waves (based on their wavelength)
        /// </summary>
        public void Sort() {
            // The items are sorted in a copy and written back, as Collection<T> has no sort of its
            // own; they end up in ascending wavelength order.
            List<TraceFileInfo> resTmp = new List<TraceFileInfo>(Items);
            resTmp.Sort();
            Items.Clear();
            foreach (TraceFileInfo traceFile in resTmp) {
                Items.Add(traceFile);
            }
        }
        #endregion
    }
}
