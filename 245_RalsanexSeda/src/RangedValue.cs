/*
 * Pairs an actual value with the minimum and maximum it is measured against, and compares these
 * triples field by field. The object overload and both operators go through the typed Equals, so
 * every equality path gives the same answer.
 */
namespace Ralsanex.Seda
{
    using System;

    /// <summary>
    /// This is a struct with setters, so setting a property changes only the copy at hand, and a
    /// value read out of a collection must be written back.
    /// </summary>
    public struct RangedValue<T> : IEquatable<RangedValue<T>>
        where T : struct, IEquatable<T>
    {

        public RangedValue(T actual, T minimum, T maximum)
        {
            this.actual = actual;
            this.minimum = minimum;
            this.maximum = maximum;
        }

        private T actual;
        public T Actual { get { return this.actual; } set { this.actual = value; } }

        private T minimum;
        public T Minimum { get { return this.minimum; } set { this.minimum = value; } }

        private T maximum;
        public T Maximum { get { return this.maximum; } set { this.maximum = value; } }

        public override int GetHashCode()
        {
            // Combines the same three fields that Equals compares, so equal values always give
            // equal hashes.
            return minimum.GetHashCode() ^ maximum.GetHashCode() ^ actual.GetHashCode();
        }

        public bool Equals(RangedValue<T> other)
        {
            return actual.Equals(other.actual) && minimum.Equals(other.minimum) && maximum.Equals(other.maximum);
        }

        public override bool Equals(object obj)
        {
            if (obj is RangedValue<T> a)
                return this.Equals(a);

            return false;
        }

        public static bool operator ==(RangedValue<T> a, RangedValue<T> b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(RangedValue<T> a, RangedValue<T> b)
        {
            return !(a == b);
        }
    }
}
