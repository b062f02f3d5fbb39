#region Usings

using System;
using Ralsanex.Otdr;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the event that allows to detect the acquisition trace reception
    /// </summary>
  [Serializable]
  public class AcquisitionTraceEventArgs : EventArgs
    {
        /// <summary>
        /// The trace reference is passed on as given and may be null.
        /// </summary>
        private Trace acquisitionTrace;

        /// <summary>
        /// Initializes a new instance of the AcquisitionTraceEventArgs class.
        /// </summary>
        public AcquisitionTraceEventArgs(Trace acquisitionTrace)
        {
            this.acquisitionTrace = acquisitionTrace;
        }

        /// <summary>
        /// Specifies the acquired trace.
        /// </summary>
        public Trace AcquisitionTrace
        {
            get { return this.acquisitionTrace; }
        }
    }
}
