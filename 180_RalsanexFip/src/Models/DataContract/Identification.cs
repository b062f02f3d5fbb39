/*
 * Data contract for job identification text: job, company, customer, two operators, a comment, a
 * frame and a geolocation, all optional strings that deserialize as null when absent.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    [Serializable]
    [DataContract(Name = "Identification")]
    public class Identification
    {
        public Identification() { }

        [DataMember(IsRequired = false)]
        public string JobId { get; set; }

        [DataMember(IsRequired = false)]
        public string CompanyName { get; set; }

        [DataMember(IsRequired = false)]
        public string CustomerName { get; set; }

        [DataMember(IsRequired = false)]
        public string OperatorA { get; set; }

        [DataMember(IsRequired = false)]
        public string OperatorB { get; set; }

        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        [DataMember(IsRequired = false)]
        public string Frame { get; set; }

        /// <summary>
        /// Geolocation is stored as free text; no format is enforced here.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Geolocation { get; set; }

        /// <summary>
        /// Empty hooks the serializer calls around deserialization; they leave the object
        /// unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
        }
    }
}
