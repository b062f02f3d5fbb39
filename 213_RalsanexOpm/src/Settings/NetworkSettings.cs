using System;
using Ralsanex.Common.Models;

namespace Ralsanex.Opm.Settings
{
    /// <summary>
    /// Plain auto-properties, so changing them raises no change notification. LocalTime and
    /// LocalTimeOffset are separate values and are not kept consistent with each other.
    /// </summary>
    public class NetworkSettings : BindableObject
    {
        /// <summary>
        /// Gets or sets the phone identification number.
        /// </summary>
        public long PhoneId { get; set; }
        
        /// <summary>
        /// Gets or sets the local time.
        /// </summary>
        public DateTime LocalTime { get; set; }
        
        /// <summary>
        /// Gets or sets the local time offset relatively to UTC time.
        /// </summary>
        public TimeSpan LocalTimeOffset { get; set; }
    }
}
