using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// <para>Object holds references to FipStandards which include one or more FipThresholdSet objects.
    /// Use the <see cref="FipValidator"/> component to validate a FipStandards instance. </para>
    /// </summary>
    [Serializable]
    [DataContract(Name = "FipStandards")]
    [DebuggerDisplay("{Name}")]
    public class FipStandard
    {
        /// <summary>
        /// The schema associated with this kind of message
        /// </summary>
        public const string CurrentSchema = "FIP5-STD-1.0";

        /// <summary>
        /// A unique key identifying this FipStandard.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// A comment defined by the vendor.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        /// <summary>
        /// Returns the FipThresholdSets 
        /// </summary>
        [DataMember(IsRequired = true)]
        public FipThresholdSet[] FipThresholdSets { get; set; }

        /// <summary>
        /// Extra options that will be implemented in the future.
        /// </summary>
        public object Extras { get; set; }

        /// <summary>
        /// The schema associated with this kind of message
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Schema { get; set; } = CurrentSchema;
    }
}
