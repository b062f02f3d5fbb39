/*
 * Data contract for one named analysis zone bounded by internal and external diameters, with
 * separate defect and scratch criteria lists, each paired with its own active flag.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ralsanex.Fip.Models.DataContract
{
    [Serializable]
    [DataContract(Name = "Zone")]
    public class Zone
    {
        /// <summary>
        /// Lists start empty only when built in code; the serializer skips constructors, so missing
        /// lists deserialize as null.
        /// </summary>
        public Zone()
        {
            DefectsCriteria = new List<Criteria>();
            ScratchesCriteria = new List<Criteria>();
        }

        [DataMember(IsRequired = false)]
        public List<Criteria> DefectsCriteria { get; set; }

        [DataMember(IsRequired = false)]
        public List<Criteria> ScratchesCriteria { get; set; }

        [DataMember(IsRequired = false)]
        public double ExternalDiameter { get; set; }

        [DataMember(IsRequired = false)]
        public double InternalDiameter { get; set; }

        /// <summary>
        /// The flags and lists are independent fields; nothing here empties a list when its flag is
        /// false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsDefectsActive { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsScratchesActive { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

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
