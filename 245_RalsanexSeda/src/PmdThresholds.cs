/*
 * Holds optional threshold settings: two limits, each with a nullable enabled flag, plus a
 * ThresholdFiberType and a standard flag, where null means unset. Clone copies all properties with
 * MemberwiseClone, then calls the empty virtual CloneReferenceMembers, which subclasses with
 * reference members can override.
 */
namespace Ralsanex.Seda
{
    public class PmdThresholds : System.ICloneable, IPmdThresholds
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PmdThresholds"/> class.
        /// </summary>
        public PmdThresholds()
        {
        }

        public ThresholdFiberType? Name { get; set; }

        public bool? Standard { get; set; }

        [Kernos.Unit(Kernos.Unit.ps)]
        public double? PmdMax { get; set; }

        public bool? PmdMaxEnabled { get; set; }

        public double? PmdCoefficientMax { get; set; }

        public bool? PmdCoefficientMaxEnabled { get; set; }

        public virtual object Clone()
        {
            PmdThresholds clone = (PmdThresholds)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
    }
}
