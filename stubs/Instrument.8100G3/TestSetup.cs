// Stand-in for the 8100G3 instrument's test setup (part of the device stand-in, see Instrument.cs): the test
// manager's node tree that the framework builds from the test blueprint, each node with its id, its parent,
// its five positions and its context per direction. The topology, coupling and application settings are kept. The
// test applied (EndTestChanges) gives the port's line rate and line codings, those of its rate node, and whether its
// directions are coupled.
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Instrument8100G3
{
    public class TestSetup : IComTestSetup, IComDecouplableTestSetup, IComPortTopologyTestSetup, IComApplicationTestSetup
    {
        private readonly TmNode m_root = new TmNode(new TmNodeId());

        public EDirectionConfiguration DecoupleToCoupleDirection { get; private set; }
        public ETopologyConfiguration Topology { get; private set; }
        public EApplicationConfiguration ApplicationType { get; private set; }

        /// <summary>
        /// The line rates (bit/s) of the rate nodes that the SONET/SDH (125) and DSn/PDH (090) features add to the tree, by
        /// node id: OC-3, STS-1e, OC-12, STS-3e, STM-256, OC-48, OC-192, OC-768, STM-1e, STM-0e, STM-1, STM-4, STM-16,
        /// STM-64; E3, E4, DS1, DS3, E2, E1.
        /// </summary>
        private static readonly Dictionary<int, double> LineRates = new Dictionary<int, double>
        {
            { 32, 155.52e6 }, { 31, 51.84e6 }, { 30, 622.08e6 }, { 71, 155.52e6 }, { 94, 39813.12e6 }, { 9, 2488.32e6 },
            { 8, 9953.28e6 }, { 7, 39813.12e6 }, { 72, 155.52e6 }, { 96, 51.84e6 }, { 56, 155.52e6 }, { 57, 622.08e6 },
            { 54, 2488.32e6 }, { 55, 9953.28e6 },
            { 44, 34.368e6 }, { 45, 139.264e6 }, { 25, 1.544e6 }, { 26, 44.736e6 }, { 27, 8.448e6 }, { 28, 2.048e6 },
        };

        /// <summary>
        /// The line codings (ElectricalLineCoding names) a port offers at its rate, by rate node id: DS1, DS3, E1, E2, E3, E4;
        /// STS-1e, STS-3e, STM-1e, STM-0e.
        /// </summary>
        private static readonly Dictionary<int, string[]> Codings = new Dictionary<int, string[]>
        {
            { 25, new[] { "Ami", "B8zs" } }, { 26, new[] { "B3zs" } }, { 28, new[] { "Hdb3", "Ami" } }, { 27, new[] { "Hdb3", "Ami" } },
            { 44, new[] { "Hdb3", "Ami" } }, { 45, new[] { "Cmi" } },
            { 31, new[] { "B3zs" } }, { 71, new[] { "Cmi" } }, { 72, new[] { "Cmi" } }, { 96, new[] { "B3zs" } },
        };

        /// <summary>The port's line rate in bit/s: that of the applied test's first rate node from the port on; 0 while none.</summary>
        public double LineRate { get; private set; }

        /// <summary>The line codings the port offers at the applied test's rate; null at a rate without its own (every coding).</summary>
        public string[] LineCodings { get; private set; }

        /// <summary>Raised when a test is applied (EndTestChanges).</summary>
        public event Action Applied;

        /// <summary>
        /// Whether the applied test couples its directions: its nodes are each linked in both directions, one setup for
        /// the transmit and receive sides (a decoupled test links its nodes upstream or downstream only).
        /// </summary>
        public bool Coupled { get; private set; }

        public ComTmNode GetTestNode()
        {
            return m_root;
        }

        public void EndTestChanges()
        {
            List<TmNode> nodes = m_root.Descendants();
            TmNode rate = nodes.FirstOrDefault(node => LineRates.ContainsKey(node.GetNodeId().NodeId));
            LineRate = rate == null ? 0 : LineRates[rate.GetNodeId().NodeId];
            LineCodings = rate == null || !Codings.ContainsKey(rate.GetNodeId().NodeId) ? null : Codings[rate.GetNodeId().NodeId];
            Coupled = nodes.Count > 0 && nodes.All(node => node.IsLinkedBothWays);
            if (Applied != null)
                Applied();
        }

        public void ClearTest()
        {
            m_root.Clear();
            EndTestChanges();
        }

        public void SetDecoupleToCoupleDirection(EDirectionConfiguration direction)
        {
            DecoupleToCoupleDirection = direction;
        }

        public void SetTopology(ETopologyConfiguration topology)
        {
            Topology = topology;
        }

        public void SetApplicationType(EApplicationConfiguration applicationType)
        {
            ApplicationType = applicationType;
        }
    }

    /// <summary>Id of a test manager node; ids are equal by value.</summary>
    public class TmNodeId : ComNodeId
    {
        public int NodeId { get; set; }

        public bool ValueEquals(ComNodeId other)
        {
            return other != null && other.NodeId == NodeId;
        }
    }

    /// <summary>
    /// A node of the test manager. "Both" directions act on the upstream and the downstream links
    /// at once; a node's children are listed in the order they were linked.
    /// </summary>
    public class TmNode : ComTmNode
    {
        private sealed class Link
        {
            public TmNode Parent;
            public readonly List<TmNode> Children = new List<TmNode>();
            public readonly int[] Position = new int[5];
            public string Context;
            public bool PartialCoupling;
        }

        private readonly ComNodeId m_nodeId;
        private readonly Link[] m_links = { new Link(), new Link() };

        public TmNode(ComNodeId nodeId)
        {
            m_nodeId = nodeId;
        }

        private IEnumerable<Link> Links(EDirection direction)
        {
            if (direction != EDirection.eDIR_Downstream) yield return m_links[0];
            if (direction != EDirection.eDIR_Upstream) yield return m_links[1];
        }

        private Link First(EDirection direction)
        {
            return direction == EDirection.eDIR_Downstream ? m_links[1] : m_links[0];
        }

        /// <summary>Whether the node has a parent in both directions.</summary>
        internal bool IsLinkedBothWays
        {
            get { return m_links[0].Parent != null && m_links[1].Parent != null; }
        }

        /// <summary>The nodes under this one in either direction, level by level.</summary>
        internal List<TmNode> Descendants()
        {
            var nodes = new List<TmNode>();
            for (int i = -1; i < nodes.Count; i++)
                foreach (TmNode child in (i < 0 ? this : nodes[i]).m_links.SelectMany(link => link.Children))
                    if (!nodes.Contains(child))
                        nodes.Add(child);
            return nodes;
        }

        internal void Clear()
        {
            foreach (Link link in m_links)
            {
                foreach (TmNode child in link.Children)
                    child.m_links[link == m_links[0] ? 0 : 1].Parent = null;
                link.Children.Clear();
            }
        }

        public ComNodeId GetNodeId() { return m_nodeId; }
        public ComTmNode GetParent(EDirection direction) { return First(direction).Parent; }
        public ComTmNodeList GetActiveChildren(EDirection direction) { return new TmNodeList(First(direction).Children); }
        public int GetFirstNodePosition(EDirection direction) { return First(direction).Position[0]; }
        public int GetSecondNodePosition(EDirection direction) { return First(direction).Position[1]; }
        public int GetThirdNodePosition(EDirection direction) { return First(direction).Position[2]; }
        public int GetFourthNodePosition(EDirection direction) { return First(direction).Position[3]; }
        public int GetFifthNodePosition(EDirection direction) { return First(direction).Position[4]; }

        public ComTmNode AddChild(ComNodeId nodeId, EDirection direction, int first, int second, int third, int fourth, int fifth, string context)
        {
            var child = new TmNode(new TmNodeId { NodeId = nodeId.NodeId });
            CreateChildLink(direction, child);
            child.ModifyNodePosition(direction, first, second, third, fourth, fifth);
            child.UpdateContext(direction, context);
            return child;
        }

        public void RemoveChild(EDirection direction, ComTmNode child)
        {
            CutChildLink(direction, child);
        }

        public void CreateChildLink(EDirection direction, ComTmNode child)
        {
            var node = (TmNode)child;
            for (int i = 0; i < 2; i++)
            {
                if ((i == 0 && direction == EDirection.eDIR_Downstream) || (i == 1 && direction == EDirection.eDIR_Upstream))
                    continue;
                if (!m_links[i].Children.Contains(node))
                    m_links[i].Children.Add(node);
                node.m_links[i].Parent = this;
            }
        }

        public void CutChildLink(EDirection direction, ComTmNode child)
        {
            var node = (TmNode)child;
            for (int i = 0; i < 2; i++)
            {
                if ((i == 0 && direction == EDirection.eDIR_Downstream) || (i == 1 && direction == EDirection.eDIR_Upstream))
                    continue;
                if (m_links[i].Children.Remove(node))
                    node.m_links[i].Parent = null;
            }
        }

        public void ModifyNodePosition(EDirection direction, int first, int second, int third, int fourth, int fifth)
        {
            foreach (Link link in Links(direction))
            {
                link.Position[0] = first; link.Position[1] = second; link.Position[2] = third;
                link.Position[3] = fourth; link.Position[4] = fifth;
            }
        }

        public void UpdateContext(EDirection direction, string context)
        {
            foreach (Link link in Links(direction))
                link.Context = context;
        }

        public void SetPartialCouplingStatus(bool partialCoupling, EDirection direction)
        {
            foreach (Link link in Links(direction))
                link.PartialCoupling = partialCoupling;
        }
    }

    /// <summary>A list of nodes, indexed from 1 as COM collections are.</summary>
    public class TmNodeList : ComTmNodeList
    {
        private readonly List<TmNode> m_nodes;

        public TmNodeList(IEnumerable<TmNode> nodes)
        {
            m_nodes = new List<TmNode>(nodes);
        }

        public int Count { get { return m_nodes.Count; } }

        public ComTmNode this[int index] { get { return m_nodes[index - 1]; } }
    }
}
