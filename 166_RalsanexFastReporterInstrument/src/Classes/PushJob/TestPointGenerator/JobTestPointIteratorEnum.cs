/*
 * Cycles through a fixed list of strings. In Scoped mode one enumeration yields size values,
 * restarting from the first element after the last, so [A,B] with size 5 gives A,B,A,B,A. In
 * Global mode each enumeration yields one value and advances currentIndex, which persists between
 * calls and wraps; Reset returns it to the first element.
 */
using Ralsanex.FastReporter.Instrument.Model;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator
{
    sealed class JobTestPointIteratorEnum : IJobTestPointIterator
    {
        private readonly string[] enumValues;
        private readonly int size;
        private int currentIndex;

        public JobTestPointIteratorEnum(string name, string[] enumValues, int? size)
        {
            Name = name;
            this.enumValues = enumValues;
            // Without a size, one full pass over the list is produced.
            this.size = size ?? enumValues.Length;
        }

        public string Name { get; }
        public Model.IteratorType IteratorType { get; }

        public IEnumerable<string> GetValues()
        {
            if (IteratorType == Model.IteratorType.Global)
            {
                yield return enumValues[currentIndex++];
                if (currentIndex == enumValues.Length)
                {
                    currentIndex = 0;
                }

                yield break;
            }

            // Scoped enumeration uses a local index, so it always starts from the first element
            // and never affects currentIndex.
            int index = 0;
            for (var i = 1; i <= size; i++)
            {
                yield return enumValues[index++];

                if (index == enumValues.Length)
                {
                    index = 0;
                }
            }
        }

        public void Reset()
        {
            currentIndex = 0;
        }
    }
}
