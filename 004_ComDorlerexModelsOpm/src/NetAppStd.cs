/*
 * Networking-application limits for one wavelength: optional min and max thresholds and the fiber
 * types they apply to.
 */
using Com.Dorlerex.Models.Opm.Converters;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class NetAppStd
    {
        [DataMember(IsRequired = true)]
        public Wavelength Wavelength { get; set; }

        /// <summary>
        /// FiberTypeArrayConverter lets this list accept names, numbers and aliases such as
        /// "multi-mode".
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(FiberTypeArrayConverter))]
        public FiberType[] FiberTypes { get; set; }

        [DataMember(IsRequired = false)]
        public Threshold Min { get; set; }

        [DataMember(IsRequired = false)]
        public Threshold Max { get; set; }
    }
}
