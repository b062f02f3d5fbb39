using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the wavelength collection event.
    /// </summary>
    [Serializable]
    public class WavelengthCollectionEventArgs : EventArgs
    {
        List<double> wavelengths;

        /// <summary>
        /// Initializes a new instance of the WavelengthCollectionEventArgs.
        /// </summary>
        public WavelengthCollectionEventArgs()
        {
            this.wavelengths = new List<double>();
        }

        /// <summary>
        /// Sets a new wavelength.
        /// </summary>
        public void AddWavelength(double newWavelength)
        {
            this.wavelengths.Add(newWavelength);
        }

        /// <summary>
        /// Gets the list of wavelengths.
        /// </summary>
        public List<double> WavelengthList
        {
            // Returns the live list, so callers can change it after the event is raised.
            get
            {
                return this.wavelengths;
            }
        }
    }
}
