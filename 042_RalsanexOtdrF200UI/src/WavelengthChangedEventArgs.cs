using System;

namespace Ralsanex.Otdr.F200.UI {
    /// <summary>
    /// Defines the event arguments for wavelength changes
    /// </summary>
    public class WavelengthChangedEventArgs : EventArgs {
        #region Attributes
        /// <summary>
        /// Stays 0 when the parameterless constructor is used.
        /// </summary>
        private double newWavelength;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public WavelengthChangedEventArgs() {
        }

        /// <summary>
        /// Initialization constructor
        /// </summary>
        /// <param name="newWavelength">The new wavelength</param>
        public WavelengthChangedEventArgs(double newWavelength) {
            this.newWavelength = newWavelength;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the new wavelength
        /// </summary>
        public double NewWavelength {
            get {
                return newWavelength;
            }
            set {
                newWavelength = value;
            }
        }
        #endregion
    }
}
