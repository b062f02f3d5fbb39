/*
 * Produces a run of single letters for test point naming, stepping from a start character toward
 * an end character. In Scoped mode one enumeration yields the whole run. In Global mode each
 * enumeration yields one value and advances the position kept in value, which persists between
 * calls until Reset. The end comes either directly from the caller or from a size clamped to the
 * start's letter range. Without either, the run is just the start character.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator
{
    sealed class JobTestPointIteratorChar : IJobTestPointIterator
    {
        private char value;
        private char start;
        private char end;
        private int step;

        public JobTestPointIteratorChar(string name, char start, int step, Model.Order order, char? end = null,
            int? size = null, Model.IteratorType type = Model.IteratorType.Scoped)
        {
            Name = name;
            IteratorType = type;

            this.value = start;
            this.start = start;
            this.step = step;

            if (!end.HasValue && !size.HasValue)
            {
                this.end = start;
                return;
            }

            if (end.HasValue)
            {
                this.end = end.Value;
                // A lower end with a positive step means counting down, so the step is negated;
                // for example start 'e', end 'a', step 1 gives e,d,c,b,a.
                if ((int?)end < start && step > 0)
                {
                    this.step *= -1;
                }
            }
            else
            {
                AssignEndBasedOnSize(start, order, size.Value);
            }
        }

        public string Name { get; }
        public Model.IteratorType IteratorType { get; }

        public IEnumerable<string> GetValues()
        {
            while (true)
            {
                yield return value.ToString();

                // The position is advanced after each yield, so value always holds the next
                // character to produce.
                value = (char)(value + step);

                if (IteratorType == Model.IteratorType.Global)
                {
                    yield break;
                }

                // A negative step keeps going while value is still at or above end; for example
                // 'c' to 'a' with step -1 yields c,b,a and stops when value reaches '`'.
                if (step < 0)
                {
                    if (value >= end)
                    {
                        continue;
                    }
                }

                // For a positive step the run ends once value passes end, so 'a' to 'c' with step
                // 1 yields a,b,c; a zero step yields only the start.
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
        /// Compute what the end element of the iterator should be. Consider the exceeds to stay in bounds for ascending and descending
        /// Example: For 'a' with an ascending order and a size of 30, the end value will be truncated to 'z', instead of wrapping around
        /// </summary>
        private void AssignEndBasedOnSize(char start, Model.Order order, int size)
        {
            // The sign of the step is set from the order, so Desc always counts down whatever sign
            // the caller passed.
            if ((order == Model.Order.Asc && step < 0) ||
                (order == Model.Order.Desc && step > 0))
            {
                step *= -1;
            }

            // Any start outside 'a'..'z' is treated as uppercase and clamped to the ASCII range
            // 'A'..'Z'. For example, 'C' with Desc order, step 1 and size 5 gives rawEnd 67 - 4 =
            // 63, which is clamped to 'A'.
            bool isLower = start >= 'a' && start <= 'z';

            int minValue = isLower ? 97 : 65;
            int maxValue = isLower ? 122 : 90;

            int rawEnd = start + step * (size - 1);

            if (rawEnd < minValue)
            {
                end = (char)minValue;
            }
            else if (rawEnd > maxValue)
            {
                end = (char)maxValue;
            }
            else
            {
                end = (char)rawEnd;
            }
        }
    }
}
