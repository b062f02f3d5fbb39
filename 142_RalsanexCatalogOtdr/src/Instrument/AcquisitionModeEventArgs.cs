#region Usings

using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Catalog.Otdr.Configurations;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the acquisition events that allows to detect the acquisition mode.
    /// </summary>
    public class AcquisitionModeEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the mode that an acquisition event reports to its handlers.
        /// </summary>
        private AcquisitionMode acquisitionMode;

        /// <summary>
        /// Initializes a new instance of the AcquisitionModeEventArgs class.
        /// </summary>
		/// <param name="acquisitionMode">Specifies the acquisition mode.</param>
        public AcquisitionModeEventArgs(AcquisitionMode acquisitionMode)
        {
            this.acquisitionMode = acquisitionMode;
        }

        /// <summary>
        /// Gets the acquisition mode.
        /// </summary>
        public AcquisitionMode AcquisitionMode
        {
            get { return this.acquisitionMode; }
        }
    }
}
