/*
 * Holds an ordered list of node IDs that starts with one node and grows through Add. The comparer
 * treats two lists as equal when they hold the same ID instances in the same order.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class KeyedList
    {
        public IList<ITestCanvasNodeId> Keys { get; private set; }

        internal KeyedList(ITestCanvasComponent firstNode)
        {
            Keys = new List<ITestCanvasNodeId> { firstNode.NodeId };
        }

        internal void Add(ITestCanvasComponent node)
        {
            Keys.Add(node.NodeId);
        }
    }

    internal class KeyedListComparer : IEqualityComparer<KeyedList>
    {
        public bool Equals(KeyedList x, KeyedList y)
        {
            if (x.Keys.Count != y.Keys.Count) return false;
            for (int i = 0; i < x.Keys.Count; i++)
            {
                if (!ReferenceEquals(x.Keys[i], y.Keys[i])) return false;
            }
            return true;
        }

        public int GetHashCode(KeyedList obj)
        {
            // Uses only the count, which equal lists always share, so the hash stays consistent
            // with Equals.
            return obj.Keys.Count;
        }
    }
}
