/*
 * Holds a minimum and a maximum of one value type along with an enum unit, and compares these
 * triples by value. Equality, the hash code and both operators all reduce to the typed Equals,
 * which checks each of the three fields in turn.
 */
namespace Ralsanex.Seda
{
    using System;

    public struct RangeWithUnit<TValue, TUnit> 
        : IEquatable<RangeWithUnit<TValue, TUnit>>
        where TValue : struct, IEquatable<TValue>
        where TUnit : Enum
    {
        /// <summary>
        /// Stores the three values as given, and nothing here requires the minimum to be at most
        /// the maximum.
        /// </summary>
        public RangeWithUnit(TValue minimum, TValue maximum, TUnit unit)
        {
            this.minimum = minimum;
            this.maximum = maximum;
            this.unit = unit;
        }

        private TValue minimum;
        public TValue Minimum { get { return this.minimum; } set { this.minimum = value; } }

        private TValue maximum;
        public TValue Maximum { get { return this.maximum; } set { this.maximum = value; } }

        private TUnit unit;
        public TUnit Unit { get { return this.unit; } set { this.unit = value; } }

        public override int GetHashCode()
        {
            // XOR ignores order, so a range from 1 to 5 and a range from 5 to 1 with the same unit
            // hash alike, while Equals still tells them apart.
            return minimum.GetHashCode() ^ maximum.GetHashCode() ^ unit.GetHashCode();
        }

        public bool Equals(RangeWithUnit<TValue, TUnit> other)
        {
            return minimum.Equals(other.minimum) && maximum.Equals(other.maximum) && unit.Equals(other.unit);
        }

        public override bool Equals(object obj)
        {
            if (obj is RangeWithUnit<TValue, TUnit> a)
                return this.Equals(a);

            return false;
        }

        public static bool operator ==(RangeWithUnit<TValue, TUnit> a, RangeWithUnit<TValue, TUnit> b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(RangeWithUnit<TValue, TUnit> a, RangeWithUnit<TValue, TUnit> b)
        {
            return !(a == b);
        }
    }
}
