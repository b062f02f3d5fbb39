/*
 * Collects dot-separated node paths, turns each distinct node name into one shared MuxGridNode,
 * and later lays those nodes out on a mux grid. AddPath records each path both as a row of nodes
 * and as an ordered node chain, and it updates the longest path length and the path count.
 * FillMuxGrid then clears the grid, sizes it from those totals, places each node once and links
 * neighbouring nodes of each path. The constructor's two maps supply each node's display text and
 * its column index.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExclude]
    public class MuxGridNodeBuilder
    {
        #region Constants

        static readonly char[] Separator = { '.' };
        /// <summary>
        /// Node names starting with this token are created read-only.
        /// </summary>
        const string VirtualNodeToken = "$";

        #endregion

        #region Fields

        private readonly Dictionary<string, MuxGridNode> m_muxGridNodes;
        private readonly List<Dictionary<string, MuxGridNode>> m_muxGridNodesRows;
        private readonly List<List<MuxGridNode>> m_muxGridNodesPaths;
        private readonly Dictionary<string, string> m_dsnPdhSetupNodeToStringMap;
        private readonly Dictionary<string, int> m_dsnPdhSetupNodeToIndexMap;
        /// <summary>
        /// These hold the longest path seen, in nodes, and the number of paths added; FillMuxGrid
        /// sizes the grid from both.
        /// </summary>
        private int m_maxPathLen;
        private int m_pathCount;

        #endregion

        #region Initialization

        /// <summary>
        /// Joins the node tags with the separator, the reverse of the split in AddPath. For nodes
        /// a, b and c the result is a.b.c, and an empty list gives an empty string.
        /// </summary>
        public static string ConvertPathToStringNotation(MuxGridNodeList muxGridNodes)
        {
            StringBuilder stringNotationBuilder = new StringBuilder();
            foreach (MuxGridNode muxGridNode in muxGridNodes)
            {
                stringNotationBuilder.Append((string)muxGridNode.Tag);
                stringNotationBuilder.Append(Separator);
            }
            if (stringNotationBuilder.Length > 0)
            {
                stringNotationBuilder.Remove(stringNotationBuilder.Length - 1, 1);
            }
            return stringNotationBuilder.ToString();
        }

        public MuxGridNodeBuilder(Dictionary<string, string> dsnPdhSetupNodeToStringMap, Dictionary<string, int> dsnPdhSetupNodeToIndexMap)
        {
            Guard.ThrowIfParamNull(dsnPdhSetupNodeToStringMap, "dsnPdhSetupNodeToStringMap");
            Guard.ThrowIfParamNull(dsnPdhSetupNodeToIndexMap, "dsnPdhSetupNodeToIndexMap");

            m_muxGridNodes = new Dictionary<string, MuxGridNode>();
            m_muxGridNodesRows = new List<Dictionary<string, MuxGridNode>>();
            m_muxGridNodesPaths = new List<List<MuxGridNode>>();
            m_maxPathLen = 0;
            m_pathCount = 0;
            m_dsnPdhSetupNodeToStringMap = dsnPdhSetupNodeToStringMap;
            m_dsnPdhSetupNodeToIndexMap = dsnPdhSetupNodeToIndexMap;
        }

        #endregion

        #region Implementation

        public void AddPath(string path)
        {
            // Every name in the path must be a key of the text map, or the lookup below throws. A
            // name may appear only once in a path, because the row dictionary rejects a duplicate
            // key.
            string[] pathNodes = path.Split(Separator);
            m_maxPathLen = Math.Max(pathNodes.Length, m_maxPathLen);
            ++m_pathCount;

            Dictionary<string, MuxGridNode> muxGridNodesRow = new Dictionary<string, MuxGridNode>();
            List<MuxGridNode> muxGridNodesPath = new List<MuxGridNode>();

            foreach (string pathNode in pathNodes)
            {
                bool isReadOnly = pathNode.StartsWith(VirtualNodeToken);

                MuxGridNode muxGridNode;
                // A name already seen in an earlier path reuses the same node, so paths sharing a
                // name meet at one grid node.
                if (m_muxGridNodes.ContainsKey(pathNode))
                {
                    muxGridNode = m_muxGridNodes[pathNode];
                }
                else
                {
                    muxGridNode = new MuxGridNode();
                    muxGridNode.Tag = pathNode;
                    muxGridNode.Text = m_dsnPdhSetupNodeToStringMap[pathNode];
                    muxGridNode.ReadOnly = isReadOnly;

                    m_muxGridNodes.Add(pathNode, muxGridNode);
                }
                muxGridNodesRow.Add(pathNode, muxGridNode);
                muxGridNodesPath.Add(muxGridNode);
            }
            m_muxGridNodesRows.Add(muxGridNodesRow);
            m_muxGridNodesPaths.Add(muxGridNodesPath);
        }

        public void Clear()
        {
            m_muxGridNodes.Clear();
        }

        public void FillMuxGrid(IMuxGrid muxGrid)
        {
            muxGrid.ClearNodes();
            // Both limits are the totals minus one: for paths a.b.c and a.d the grid gets
            // MaxColumns 2 and MaxRows 1.
            muxGrid.MaxColumns = m_maxPathLen - 1;
            muxGrid.MaxRows = m_pathCount - 1;

            int row = 0;
            foreach (Dictionary<string, MuxGridNode> muxGridNodesRow in m_muxGridNodesRows)
            {
                foreach (KeyValuePair<string, MuxGridNode> muxGridNodesColumn in muxGridNodesRow)
                {
                    // A node shared by several paths is placed only at the row of the first path
                    // that holds it, in the column given by the index map.
                    if (!muxGrid.ContainsNode(muxGridNodesColumn.Value))
                    {
                        muxGrid.AddNode(muxGridNodesColumn.Value, row, m_dsnPdhSetupNodeToIndexMap[(string)muxGridNodesColumn.Value.Tag]);
                    }
                }
                ++row;
            }
            foreach (List<MuxGridNode> muxGridNodesPath in m_muxGridNodesPaths)
            {
                MuxGridNode previousMuxGridNode = null;
                foreach (MuxGridNode muxGridNode in muxGridNodesPath)
                {
                    // Links each node to its successor, so a.b.c yields the links a to b and b to
                    // c.
                    if (previousMuxGridNode != null)
                    {
                        muxGrid.AddAvailablePath(previousMuxGridNode, muxGridNode);
                    }
                    previousMuxGridNode = muxGridNode;
                }
            }
        }

        #endregion

    }
}
