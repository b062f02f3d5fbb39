/*
 * Records one combination of canvas components in insertion order. It keeps parallel lists of the
 * components and their node IDs, and groups the node IDs per test feature into KeyedList entries.
 * The copy constructor replays the reference's components through AddComponent so all three
 * collections are rebuilt. It only accepts a Possibility instance, since the cast throws for any
 * other IPossibility.
 */
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    internal class Possibility: IPossibility
    {
        private readonly IList<ITestCanvasComponent> m_composition = new List<ITestCanvasComponent>();
        private readonly IList<ITestCanvasNodeId> m_compositionID = new List<ITestCanvasNodeId>();
        private readonly Dictionary<ITestFeatureID, KeyedList> m_tfBreakDown = new Dictionary<ITestFeatureID, KeyedList>();

        public Possibility()
        {
        }

        public Possibility(IPossibility reference)
        {
            Possibility p = (Possibility)reference;
            foreach (ITestCanvasComponent comp in p.m_composition)
            {
                AddComponent(comp);
            }
        }

        IList<ITestCanvasNodeId> IPossibility.Composition { get { return m_compositionID; } }

        /// <summary>
        /// Each node ID goes to the same index in both lists and is appended to its feature's
        /// KeyedList in the order added; the first node of a feature creates that list.
        /// </summary>
        internal void AddComponent(ITestCanvasComponent node)
        {
            m_composition.Add(node);
            m_compositionID.Add(node.NodeId);
            if (m_tfBreakDown.ContainsKey(node.TestFeatureID))
            {
                m_tfBreakDown[node.TestFeatureID].Add(node);
            }
            else
            {
                m_tfBreakDown.Add(node.TestFeatureID, new KeyedList(node));
            }
        }
        /// <summary>
        /// Return the list of node corresponding to the specified category...
        /// </summary>
        /// <param name="categoryOfNodeToReturn">The category of node to return</param>
        /// <returns>List of node corresponding to the category in input, or null if the category has no node</returns>
        public KeyedList SubSetOfNode(ITestFeatureID categoryOfNodeToReturn)
        {
            return (m_tfBreakDown.ContainsKey(categoryOfNodeToReturn)) ? m_tfBreakDown[categoryOfNodeToReturn] : null;
        }

        public void DumpToString(StringBuilder outputStringBuilder)
        {
            foreach (ITestCanvasComponent component in m_composition)
            {
                component.NodeId.DumpToString(outputStringBuilder);
            }
            // Node IDs are written back to back with no separator, followed by one newline per
            // possibility.
            outputStringBuilder.Append("\n");
        }
    }
}
