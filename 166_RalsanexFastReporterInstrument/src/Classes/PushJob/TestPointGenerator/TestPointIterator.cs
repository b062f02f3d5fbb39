/*
 * Picks a concrete iterator for a model Iterator. A non-empty Enum list takes precedence over the
 * range. If it is absent, a Start that parses as an int gives an integer range, and any other
 * Start gives a character range.
 */
using Ralsanex.FastReporter.Instrument.Model;
using System;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator
{
    internal static class TestPointIterator
    {
        public static IJobTestPointIterator CreateJobTestPointIterator(Model.Iterator iterator)
        {
            if (iterator.Enum != null && iterator.Enum.Length != 0)
            {
                return new JobTestPointIteratorEnum(iterator.Name, iterator.Enum, iterator.Size);
            }

            if (int.TryParse(iterator.Start, out var startInt))
            {
                // When Start is numeric, End must be numeric too, or int.Parse throws. A null End
                // leaves the range open.
                int? endInt = iterator.End != null ? int.Parse(iterator.End) : null;
                // Digit width applies only when Start and End have the same length, and it is 0
                // when End is null.
                var size = iterator.Start.Length == iterator.End?.Length ? iterator.Start.Length : 0;
                return new JobTestPointIteratorInt(iterator.Name, startInt, iterator.Step, iterator.Order, size, iterator.Size, endInt, iterator.Type);
            }
            else
            {
                // A null or empty Start begins at 'A'. Only the first character of Start and End
                // is used.
                var startChar = string.IsNullOrEmpty(iterator.Start) ? 'A' : iterator.Start[0];
                char? endChar = !string.IsNullOrEmpty(iterator.End) ? iterator.End[0] : null;
                return new JobTestPointIteratorChar(iterator.Name, startChar, iterator.Step, iterator.Order, endChar, iterator.Size, iterator.Type);
            }
        }
    }
}
