/*
 * Serializable data contract holding a minimum recovery time in seconds together with the
 * peak-to-RBS level it applies to. Clone makes a memberwise copy and then calls a virtual hook so
 * subclasses can copy their own reference fields.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
    [Serializable]
    [DataContract(Name = "OtdrMinimumRecoveryTime")]
    public class MinimumRecoveryTime : ICloneable
    {
        private double peakToRbs;
        private double value;

        public MinimumRecoveryTime()
        {
        }

        #region ICloneable Implementation

        /// <overloads>
        /// Returns a clone of this instance.
        /// </overloads>
        /// <summary>
        /// Creates a shallow copy of the object.
        /// </summary>
        /// <seealso cref="M:System.Object.MemberwiseClone" />
        public virtual object Clone()
        {
            var clone = (MinimumRecoveryTime)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Carries no unit attribute, unlike Value, which is in seconds.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double PeakToRbs
        {
            get { return peakToRbs; }
            set { peakToRbs = value; }
        }

        [Unit(Unit.s)]
        [DataMember(IsRequired = false)]
        public double Value
        {
            // The setter needs the this qualifier because the backing field has the same name as
            // the implicit value parameter.
            get { return value; }
            set { this.value = value; }
        }

        #endregion
    }
}
