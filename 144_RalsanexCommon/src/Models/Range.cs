/*
 * Immutable pair of bounds stored exactly as given; nothing orders or checks them.
 */
namespace Ralsanex.Common.Models
{
    public class Range<T>
    {
        public T Minimum { get; }

        public T Maximum { get; }

        public Range() : this(default(T), default(T))
        {
        }

        public Range(T min, T max)
        {
            this.Minimum = min;
            this.Maximum = max;
        }
    }
}
