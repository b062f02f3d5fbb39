/*
 * Describes one node of a job's iterator tree, which holds either an Enum list or a Start/End
 * range with a Step and an Order. Its children are test points or nested iterators. A Scoped
 * iterator loops over its children, while a Global iterator is resolved at each test point.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Serialization;

namespace Ralsanex.FastReporter.Instrument.Model
{
    internal class Iterator
    {
        public string Name { get; set; } = string.Empty;
        public string? Start { get; set; }
        public ushort Step { get; set; } = 1;
        public Order Order { get; set; } = Order.Asc;
        public List<IteratorChild> Children { get; set; } = new();
        /// <summary>Iterator size with left zero padding</summary>
        public int Size { get; set; } = 0;
        public string? End { get; set; }
        public string[]? Enum { get; set; }
        public IteratorType Type { get; set; } = IteratorType.Scoped;
    }

    internal enum IteratorType
    {
        Scoped = 0,
        Global = 1
    }

    internal enum Order
    {
        Asc,
        Desc
    }
}
