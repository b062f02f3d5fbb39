/*
 * Holds a wavelength with its constant and temperature factor, all doubles, and supports Clone.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name="OpticalConstant")]
    public class OpticalConstant : ICloneable
    {
        public virtual object Clone()
        {
            OpticalConstant oltsOptConstant = (OpticalConstant)MemberwiseClone();
            oltsOptConstant.CloneReferenceMembers();

            return oltsOptConstant;
        }

        /// <summary>
        /// Empty because all three members are doubles that MemberwiseClone has already copied.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {

        }


        [DataMember(IsRequired = false)]
        public double Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        public double Constant { get; set; }

        [DataMember(IsRequired = false)]
        public double TemperatureFactor { get; set; }
    }
}
