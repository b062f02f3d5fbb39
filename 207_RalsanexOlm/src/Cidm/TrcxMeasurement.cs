using Ralsanex.Otdr.Value;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Ralsanex.Olm.Cidm
{
    /// <summary>
    /// Class representing the TRCX measurement JSON.
    /// </summary>
    [DataContract(Name = "OtdrMeasurements")]
    public class TrcxMeasurement : iOlmMeasurement
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public TrcxMeasurement()
        { }

        /// <summary>
        /// Gets or sets the OTDR measurements.
        /// </summary>
        [DataMember(Name = "OtdrMeasurements", IsRequired = false)]
        public List<TrxOtdrMeasure> OtdrMeasurements { get; set; }
    }
}
