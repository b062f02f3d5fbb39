using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm.SignalProcessing;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Entries are keyed by CurrentWavelength through CompareWavelength rather than by exact double
    /// equality.
    /// </summary>
    public class MultiPulseAnalysisCollection : Collection<MultiPulseAnalysis>
    {
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public MultiPulseAnalysisCollection()
            : base()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This method clears an analysis object from the collection
        /// </summary>
        /// <param name="wavelength">The wavelength to clear</param>
        public void Clear(double wavelength)
        {
            // Does nothing when no entry matches, and removes only the first match.
            MultiPulseAnalysis item = Get(wavelength);
            if (item != null)
                this.Remove(item);
        }

        /// <summary>
        /// This method returns the multipulse event table for the given wavelength OR null
        /// </summary>
        /// <param name="wavelength">The wavelength</param>
        /// <returns>Event Table</returns>
        public OlmPhysicalEventCollection GetMultiPulseEventTable(double wavelength)
        {
            // Same first-match search as Get; returns null both when no entry matches and when the
            // matching entry's event table is null.
            foreach (MultiPulseAnalysis item in Items)
                if (OlmAnalysis.CompareWavelength(item.CurrentWavelength, wavelength))
                    return item.MultiPulseEventTable;

            return null;
        }

        /// <summary>
        /// This method sets an analysis object for the given wavelength
        /// </summary>
        public void Set(MultiPulseAnalysis multiPulseAnalysis, double wavelength)
        {
            //Does this analysis already exist?
            MultiPulseAnalysis item = this.Get(wavelength);
            if (item != null)
            {
                //Update it
                int index = this.Items.IndexOf(item);
                // SetItem replaces the entry in place, so its position stays fixed and no separate
                // Remove and Add happens; the wavelength passed in is only used to find the slot.
                this.SetItem(index, multiPulseAnalysis);
            }
            else
            {
                //Create it
                Add(multiPulseAnalysis);
            }
        }

        /// <summary>
        /// This method returns an analysis object for the given wavelength or null
        /// </summary>
        public MultiPulseAnalysis Get(double wavelength)
        {
            // Linear scan that returns the first match by OlmAnalysis.CompareWavelength, so if two
            // entries match one wavelength, the later one is never returned.
            foreach (MultiPulseAnalysis item in Items)
                if (OlmAnalysis.CompareWavelength(item.CurrentWavelength, wavelength))
                    return item;

            return null;
        }
        #endregion
    }
}
