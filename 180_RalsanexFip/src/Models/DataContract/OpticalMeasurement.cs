using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// Top-level inspection record, serialized with its measurement payload.
    /// </summary>
    [DataContract(Name = "OpticalMeasurement")]
    [Serializable]
    [KnownType(typeof(Measurement))]
    public class OpticalMeasurement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpticalMeasurement"/> class.
        /// </summary>
        public OpticalMeasurement()
        {
            // Measurement is typed Object, so the KnownType attribute is what lets Measurement
            // round-trip.
            Measurement = new Measurement();
        }

     
        /// <summary>
        /// The global verdict of the optical measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StatusEnum GlobalVerdict { get; set; }
   
        /// <summary>
        /// Identification details; left null unless set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Identification Identification { get; set; }

        /// <summary>
        /// Left null unless set, unlike Measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public FiberInformation FiberInformation { get; set; }

        /// <summary>
        /// Informations about hierarchy.
        /// </summary>
        /// <seealso cref="Identifier"/>
        [DataMember(IsRequired = false)]
        public List<Identifier> Identifiers { get; set; }

        /// <summary>
        /// Hardware information.
        /// </summary>
        /// <seealso cref="Unit"/>
        [DataMember(IsRequired = false)]
        public Hardware Hardware { get; set; }

        /// <summary>
        /// Fibers information.
        /// </summary>
        /// <seealso cref="Fiber"/>
        [DataMember(IsRequired = false)]
        public Object Measurement { get; set; }

        /// <summary>
        /// Version of the the OpticalMeasurement Json string.
        /// </summary>
        [DataMember(IsRequired = false)]
        public String JsonVersion { get; set; }

        /// <summary>
        /// The date and time of the inspection.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime TestDateTime { get; set; }

        /// <summary>
        /// The list of Norm used verifcation process.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<String> Standards { get; set; }

        /// <summary>
        /// The name of the test config used to obtain the measurement
        /// </summary>
        [DataMember(IsRequired = false)]
        public String TestConfigName { get; set; }

        /// <summary>
        /// Empty hooks; list members such as Identifiers and Standards stay null after
        /// deserialization when absent.
        /// </summary>
        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context) { }

        [OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context) { }
    }
}
