/*
 * Iterators yield string values under a name and a scoped or global type, and Reset lets an
 * iterator start its values again.
 */
using Ralsanex.FastReporter.Instrument.Model;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob.TestPointGenerator
{
    internal interface IJobTestPointIterator
    {
        string Name { get; }
        IteratorType IteratorType { get; }
        IEnumerable<string> GetValues();
        void Reset();
    }
}
