/*
 * Holds a local time, its offset and a numeric phone identifier as plain properties.
 */
using System;

namespace Ralsanex.Ppm.Data
{
    public class NetworkSettings : BindableObject
    {
        public DateTime LocalTime { get; set; }
        public TimeSpan LocalTimeOffset { get; set; }
        public long PhoneId { get; set; }

        public NetworkSettings() { }
    }
}
