using System;
using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
    [Serializable]
    public class SopResult : ICloneable
    {
        private double frequency1;
        private double frequency2;
        private double differentialTransmittance;
        private double sopSquarePmd;


        /// <summary>
        /// SopResult Constructor
        /// </summary>
        public SopResult()
        {
        }

        /// <summary>
        /// Returns a deep copy clone of this object.
        /// </summary>
        /// <returns>returns the deep copied clone of this object.</returns>
        public virtual object Clone()
        {
            // All fields are doubles, so MemberwiseClone already gives a full copy.
            SopResult clone = (SopResult)this.MemberwiseClone();
            clone.CloneReferenceMembers();

            return clone;
        }

        /// <summary>
        /// Clone reference members
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Gets or Sets the Frequency1
        /// </summary>
        [Unit(Unit.GHz)]
        public double Frequency1
        {
            get { return this.frequency1; }
            set { this.frequency1 = value; }
        }

        /// <summary>
        /// Gets or Sets the Frequency2
        /// </summary>
        [Unit(Unit.GHz)]
        public double Frequency2
        {
            get { return this.frequency2; }
            set { this.frequency2 = value; }
        }

        /// <summary>
        /// Gets or Sets the Differential Transmittance
        /// </summary>
        public double DifferentialTransmittance
        {
            get { return this.differentialTransmittance; }
            set { this.differentialTransmittance = value; }
        }

        public double SopSquarePmd
        {
            get { return this.sopSquarePmd; }
            set { this.sopSquarePmd = value; }
        }
    }
}
