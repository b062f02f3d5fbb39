/*
 * Pairs a wavelength with a PhysicalFiberCharacteristics object, and Clone deep-copies that
 * object.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Olts.Cidm 
{
    [Serializable]
    [DataContract(Name = "OpticalCharacteristics")]
    public class OpticalCharacteristics : ICloneable
    {
        public virtual object Clone()
        {
            OpticalCharacteristics optChar = (OpticalCharacteristics)MemberwiseClone();
            optChar.CloneReferenceMembers();

            return optChar;
        }

        /// <summary>
        /// MemberwiseClone has already copied Wavelength, so only FiberCharacteristics is replaced,
        /// and only when it is not null. The clone therefore never shares it with the source.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (FiberCharacteristics != null)
            {
                FiberCharacteristics = (PhysicalFiberCharacteristics)FiberCharacteristics.Clone();
            }
        }

        [DataMember(IsRequired = false)]
        public double Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        public PhysicalFiberCharacteristics FiberCharacteristics { get; set; }

    }
}
