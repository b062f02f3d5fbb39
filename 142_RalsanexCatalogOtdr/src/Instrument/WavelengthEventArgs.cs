#region Usings

using System;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the wavelength event.
    /// </summary>
    [Serializable]
    public class WavelengthEventArgs : EventArgs
    {
        /// <summary>
        /// The value is carried as given, with no unit check.
        /// </summary>
        private double wavelength;

        /// <summary>
        /// Initializes a new instance of the WavelengthEventArgs class.
        /// </summary>
        /// <param name="wavelength">Specifies the wavelength.</param>
        public WavelengthEventArgs(double wavelength)
        {
            this.wavelength = wavelength;
        }

        /// <summary>
        /// Gets the wavelength.
        /// </summary>
        public double Wavelength
        {
            get { return this.wavelength; }
        }
    }
}
