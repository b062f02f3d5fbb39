using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{

    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of one measurement element of the <see cref="OltsOpticalMeasurement"/> brief element.</para>
    /// <para>This type actually represents a connecting two patch cords forming a reference, which is then used to measure the propagation loss
    /// of the device under test.</para>
    /// <para>This type is not intended to be used by other libraries as it maps the XML structure 1:1.</para>
    /// </summary>
    [Serializable]
    [DataContract(Name = "OLTS")]
    public class OltsBriefMeasurement
    {

        /// <summary>
        /// Gets or sets the bidirectional loss formula.
        /// </summary>
        /// <value>The bidirectional loss formula.</value>
        [DataMember(IsRequired = false)]
        public string BidirLossFormula
        {
            // Every member of this contract is a string, bool or DateTime, or a collection of
            // these, and none of them is required, so missing elements leave default values.
            get; set;
        }

        /// <summary>
        /// Gets or sets the main unit closer to.
        /// </summary>
        /// <value>The main unit closer to.</value>
        [DataMember(IsRequired = false)]
        public string MainUnitCloserTo
        {
            get; set;
        }             
        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        [DataMember(IsRequired = false)]
        public OltsResultBriefCollection Results
        {
            // Results is not initialized, so it stays null unless it is set or present in the
            // data.
            get; set;
        }

        /// <summary>
        /// Gets or sets the reference collection.
        /// </summary>
        /// <value>The reference collection.</value>
        [DataMember(IsRequired = false)]
        public ReferenceBriefCollection Reference
        {
            // Reference, like Results, is null until it is assigned or deserialized.
            get; set;
        }

        /// <summary>
        /// Gets or sets the reference date and time.
        /// </summary>
        /// <value>The reference date and time.</value>
        [DataMember(IsRequired = false)]
        public DateTime ReferenceDateTime
        {
            // This DateTime is stored as given, with no check of its Kind, unlike
            // OltsBrief.LastChangeDate.
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [reference grade test cord].
        /// </summary>
        /// <value><c>true</c> if [reference grade test cord]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool ReferenceGradeTestCord
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the type of the reference.
        /// </summary>
        /// <value>The type of the reference.</value>
        [DataMember(IsRequired = false)]
        public string ReferenceType
        {
            get; set;
        }
    }
}
