/*
 * Produces integer test point names, optionally zero-padded, from a start value toward an end
 * value. In Scoped mode one enumeration yields the whole run. In Global mode each enumeration
 * yields one value and advances value, which persists until Reset. With neither end nor size the
 * run is just the start value.
 */
using Ralsanex.FastReporter.Instrument.Model;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator
{
    sealed class JobTestPointIteratorInt : IJobTestPointIterator
    {
        private readonly int step;
        private readonly int start;
        private readonly int end;
        private readonly int leadingZeros;

        private int value;

        public JobTestPointIteratorInt(string name, int start, int step, Order order, int leadingZeros,
            int? size = null, int? end = null, IteratorType type = IteratorType.Scoped)
        {
            Name = name;
            IteratorType = type;

            value = start;
            this.start = start;
            this.step = step;
            this.leadingZeros = leadingZeros;

            if (!end.HasValue && !size.HasValue)
            {
                this.end = start;
                return;
            }

            if (end.HasValue)
            {
                this.end = end.Value;
                // A lower end with a positive step means counting down, so the step is negated.
                if (end < start && step > 0)
                {
                    this.step *= -1;
                }
            }
            else
            {
                // When only a size is given, the order decides the sign of the step and the end is
                // derived without clamping. For example, start 1, step 2 and size 4 gives end 7
                // (1,3,5,7) for Asc, while for Desc the step becomes -2 and the end -5
                // (1,-1,-3,-5).
                if ((order == Order.Asc && step < 0) ||
                    (order == Order.Desc && step > 0))
                {
                    this.step *= -1;
                }

                this.end = start + this.step * (size.Value - 1);
            }
        }

        public string Name { get; }
        public IteratorType IteratorType { get; }

        public IEnumerable<string> GetValues()
        {
            while (true)
            {
                var returnValue = ComputeReturnValue();

                yield return returnValue;

                value += step;

                if (IteratorType == IteratorType.Global)
                {
                    yield break;
                }

                // A negative step keeps going while value is at or above end; a positive step
                // stops once value passes end; a zero step yields only the start.
                if (step < 0)
                {
                    if (value >= end)
                    {
                        continue;
                    }
                }

                if (step <= 0 || value > end)
                {
                    break;
                }
            }
        }

        public void Reset()
        {
            value = start;
        }

        /// <summary>
        /// Left-pads with zeros to a total width of leadingZeros, counting the minus sign. For
        /// negatives the zeros go after the sign, so with a width of 3, 7 becomes "007" and -5
        /// becomes "-05".
        /// </summary>
        private string ComputeReturnValue()
        {
            var returnValue = value.ToString();
            var valueStringSize = returnValue.Length;

            if (valueStringSize >= leadingZeros)
            {
                return returnValue;
            }

            for (var i = 0; i < leadingZeros - valueStringSize; i++)
            {
                returnValue = returnValue.Insert(value < 0 ? 1 : 0, "0");
            }

            return returnValue;
        }
    }
}
