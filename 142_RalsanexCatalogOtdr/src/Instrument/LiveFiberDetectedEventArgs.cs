#region Usings

using System;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the event that allows to detect if live fiber error is encountered.
    /// </summary>
    [Serializable]
    public class LiveFiberDetectedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the kind of live-fiber error that was detected.
        /// </summary>
        private Models.Instrument.LiveFiberDetectedEvents error;

        /// <summary>
        /// Initializes a new instance of the LiveFiberDetectedEventArgs class.
        /// </summary>
        public LiveFiberDetectedEventArgs(Models.Instrument.LiveFiberDetectedEvents error)
        {
            this.error=error;
        }

        /// <summary>
        /// Specifies the kind of the live fber error.
        /// </summary>
        public Models.Instrument.LiveFiberDetectedEvents Error
        {

            get
            {
                return this.error;
            }
        }
    }
}
