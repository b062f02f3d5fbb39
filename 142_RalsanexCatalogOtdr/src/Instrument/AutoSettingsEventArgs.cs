#region Usings

using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos;

#endregion

namespace Ralsanex.Catalog.Otdr.Instrument
{
    /// <summary>
    /// Provides data for the event that reports the auto settings result.
    /// </summary>
    [Serializable]
    public class AutoSettingsEventArgs : EventArgs
    {
        private bool aborted;
        private double pulse;
        private double range;
        /// <summary>
        /// Range is in OtdrDistance units and pulse in OtdrTime units, matching WavelengthInfo's
        /// range and pulse.
        /// </summary>
        private TimeSpan time;

        /// <summary>
        /// Initializes a new instance of the AutoSettingsEventArgs class.
        /// </summary>
        public AutoSettingsEventArgs(bool aborted, [Unit(Unit.m)] double range, [Unit(Unit.s)] double pulse, TimeSpan time)
        {
            // Range and pulse arrive in the opposite order to the fields but are stored under
            // matching names.
            this.aborted = aborted;
            this.range = range;
            this.pulse = pulse;
            this.time = time;
        }

        /// <summary>
        /// Aborted.
        /// </summary>
        public bool Aborted { get { return this.aborted; } }


        /// <summary>
        /// Gets the pulse.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        [Unit(Unit.s)]
        public double Pulse
        {
            get { return this.pulse; }
        }

        /// <summary>
        /// Gets the range
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        [Unit(Unit.m)]
        public double Range
        {
            get { return this.range; }
        }

        /// <summary>
        /// Gets the Time
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public TimeSpan Time
        {
            get { return this.time; }
        }
    }
}
