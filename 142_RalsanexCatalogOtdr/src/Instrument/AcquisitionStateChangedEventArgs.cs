#region Usings

using System;
using Ralsanex.Otdr.Instrument;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{   /// <summary>
    /// Provides data for the event that allows to detect the acquisition state changes.
    /// </summary>
  [Serializable]
  public class AcquisitionStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the new acquisition state to handlers of the state-change event.
        /// </summary>
        private AcquisitionState acquisitionState;

        /// <summary>
        /// Initializes a new instance of the AcquisitionStateChangedEventArgs class.
        /// </summary>
        public AcquisitionStateChangedEventArgs(AcquisitionState acquisitionState)
        {
            this.acquisitionState = acquisitionState;
        }

        /// <summary>
        /// Gets the state of the acquisition.
        /// </summary>
        public AcquisitionState AcquisitionState
        {
            get { return this.acquisitionState; }
        }
    }
}
