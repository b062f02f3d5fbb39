/*
 * Holds a fiber's physical properties, seven doubles and a FiberType string, as optional
 * data-contract members. Clone returns a copy that shares nothing mutable with the source.
 */
using Ralsanex.Kernos;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "PhysicalFiberCharacteristics")]
    public class PhysicalFiberCharacteristics : ICloneable 
    {
        public virtual object Clone()
        {
            PhysicalFiberCharacteristics oltsPhCharacteristics = (PhysicalFiberCharacteristics)MemberwiseClone();
            oltsPhCharacteristics.CloneReferenceMembers();

            return oltsPhCharacteristics;
        }

        /// <summary>
        /// There is nothing to copy: the doubles are copied by value and the string is immutable,
        /// so one copy cannot change the other through it.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            
        }

        /// <summary>
        /// These doubles default to 0, not NaN as in LoopbackResults, so an unset value cannot be
        /// told apart from a real 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double StartPosition { get; set; }

        [DataMember(IsRequired = false)]
        public double Ior { get; set; }

        [DataMember(IsRequired = false)]
        public double Rbs { get; set; }

        [DataMember(IsRequired = false)]
        public double HelixFactor { get; set; }

        [DataMember(IsRequired = false)]
        public double TypicalFiberAttenuation { get; set; }

        [DataMember(IsRequired = false)]
        public double MinimumFiberAttenuation { get; set; }

        [DataMember(IsRequired = false)]
        public double MaximumFiberAttenuation { get; set; }

        [DataMember(IsRequired = false)]
        public string FiberType { get; set; }
    }
}
