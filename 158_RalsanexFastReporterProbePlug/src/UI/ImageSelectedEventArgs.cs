/*
 * Event data that passes one measurement object to the handlers of an event.
 */
using System;

namespace Ralsanex.FastReporter.ProbePlug.UI
{
    public class ImageSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Only this assembly can create instances, but handlers can still replace Measurement.
        /// </summary>
        internal ImageSelectedEventArgs(ContractLayer.IMeasurement measurement)
        {
            Measurement = measurement;
        }

        public ContractLayer.IMeasurement Measurement { get; set; }
    }
}
