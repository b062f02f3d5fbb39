using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of one measurement element of the <see cref="OltsSetBrief"/> brief element.</para>
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmOpticalMeasurement")]
    [KnownType(typeof(OltsBrief))]
    [KnownType(typeof(OltsMeasurement))]
    public class OltsOpticalMeasurement
    {
        /// <summary>
        /// Gets or sets the brief results.
        /// </summary>
        /// <value>The brief results.</value>
        [DataMember(IsRequired = false)]
        public OltsBrief brief
        {
            // The lower-case property names serve as the data member names, since no Name is set
            // on the DataMember attribute.
            get; set;
        }

        /// <summary>
        /// Gets or sets the detailed result measurement.
        /// </summary>
        /// <value>The detailed result measurement.</value>
        [DataMember(IsRequired = false)]
        public OltsMeasurement measurement
        {
            // The known type attributes on this class let the serializer resolve the brief and
            // measurement types when they appear through this container.
            get; set;
        }
    }
}
