/*
 * Draws a grid of selectable nodes joined by directed source-to-destination links, and keeps a
 * selected chain of nodes running through them. Nodes are placed as child controls at pixel
 * positions computed from their row and column. Each link is stored on both ends: in the source's
 * destination list and in the destination's source list. After every link change, a relation map
 * is rebuilt that lists, for each node, every node upstream of it. When a node commits a selection
 * change, the grid uses that map to extend or trim the selected chain, raises SelectedPathChanged
 * and repaints, drawing all links first and the chain over them.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing.Printing;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExcludeAttribute]
    public class MuxGrid : Control, IMuxGrid
    {
        private int m_maxRows;
        private int m_maxColumns;
        /// <summary>
        /// Selected chain, ordered from the most upstream node to the last one chosen; consecutive
        /// entries are joined by lines when painting.
        /// </summary>
        private MuxGridNodeList m_selectedPath;
        private MuxGridNodeList m_nodes;
        private EMuxGridDirection m_direction;
        private Size m_nodeSize;
        private Margins m_nodeMargins;
        /// <summary>
        /// For each node, every node that can reach it through one or more links, each listed once;
        /// AddNode creates the entry, so every node in m_nodes has one.
        /// </summary>
        private Dictionary<IMuxGridNode, MuxGridNodeList> m_nodeRelationMap;
        private EMuxGridMode m_muxGridMode;

        #region Constructor

        /// <summary>
        /// Stores the settings, then initalizeMuxGrid applies the default node size and margins and
        /// creates the empty node and chain lists.
        /// </summary>
        public MuxGrid(EMuxGridDirection direction, EMuxGridMode mode, int maxRows, int maxColumns)
        {
            this.m_direction = direction;
            this.m_maxRows = maxRows;
            this.m_maxColumns = maxColumns;
            this.m_muxGridMode = mode;
            this.m_nodeRelationMap = new Dictionary<IMuxGridNode, MuxGridNodeList>();
            initalizeMuxGrid();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// AddNode reads the node size and margins set here when it positions a node, so changing
        /// NodeSize or NodeMargin later affects only nodes added afterwards; double buffering keeps
        /// repaints from flickering.
        /// </summary>
        public void initalizeMuxGrid()
        {
            this.m_nodeSize = new Size(100, 32);
            this.m_nodeMargins = new Margins(16, 16, 16, 16);
            this.m_nodes = new MuxGridNodeList();
            this.m_selectedPath = new MuxGridNodeList();
            this.Visible = true;
            this.Enabled = true;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Detaches each node from the grid (event handler, parent link, map entry and child
        /// control) before emptying the lists, then disposes every control still left in Controls,
        /// counting down from the last index.
        /// </summary>
        public void ClearNodes()
        {
            foreach (IMuxGridNode node in this.m_nodes)
            {
                node.SelectionChangedCommited -= new EventHandler(this.node_SelectionChanged);
                node.ParentMuxGrid = null;
                this.m_nodeRelationMap.Remove(node);
                this.Controls.Remove(node.Control);
            }

            this.m_nodes.Clear();
            this.m_selectedPath.Clear();
            this.m_nodeRelationMap.Clear();
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                Controls[i].Dispose();
            }
            this.Invalidate();
        }

        /// <summary>
        /// Links are drawn before the selected chain, so the chain's lines lie on top.
        /// </summary>
        private void DrawMuxGrid(Graphics graphics)
        {
            DrawAllPaths(graphics);
            drawSelectedPath(graphics);
        }

        /// <summary>
        /// Rebuilds every node's upstream list from scratch; each list is cleared first so entries
        /// from earlier link sets do not remain.
        /// </summary>
        private void updateNodeRelationMap()
        {
            foreach (IMuxGridNode node in this.m_nodes)
            {
                this.m_nodeRelationMap[node].Clear();
                addNodeRelations(node, this.m_nodeRelationMap[node]);
            }
        }

        /// <summary>
        /// Walks source links depth first and adds a node's own sources before the node itself, so
        /// for links A to B to C the list for C becomes A, B.
        /// </summary>
        private void addNodeRelations(IMuxGridNode node, MuxGridNodeList sourceNodeList)
        {
            foreach (IMuxGridNode sourceNode in node.SourceNodeList)
            {
                addNodeRelations(sourceNode, sourceNodeList);
                if (!sourceNodeList.Contains(sourceNode))
                {
                    sourceNodeList.Add(sourceNode);
                }
            }
        }

        /// <summary>
        /// Depth-first search from node back through its sources for finalSourceNode.
        /// finalSourceNode is added only if absent, and each node in between is added and marked
        /// selected as the recursion unwinds, so the chain grows in upstream-to-downstream order.
        /// Returns false when no route exists; failed branches add nothing.
        /// </summary>
        private bool setSelectedPath(IMuxGridNode node, IMuxGridNode finalSourceNode)
        {
            foreach (IMuxGridNode sourceNode in node.SourceNodeList)
            {
                if ((sourceNode == finalSourceNode))
                {
                    if (!this.m_selectedPath.Contains(finalSourceNode))
                    {
                        this.m_selectedPath.Add(finalSourceNode);
                    }
                    return true;
                }
                else
                {
                    if (setSelectedPath(sourceNode, finalSourceNode))
                    {
                        this.m_selectedPath.Add(sourceNode);
                        sourceNode.Selected = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Used when no chain entry lies upstream of the clicked node. It follows the first enabled
        /// source at each level and adds the deepest node first, stopping at a node with no enabled
        /// source. For example, with C fed by a disabled B1 and an enabled B2 that is fed by A, the
        /// chain becomes A, B2.
        /// </summary>
        private void setSelectedPath1(IMuxGridNode clickedNode)
        {
            if (clickedNode.SourceNodeList.Count == 0)
            {
                return;
            }
            foreach (IMuxGridNode node in clickedNode.SourceNodeList)
            {
                if (node.Enabled)
                {
                    setSelectedPath1(node);
                    node.Selected = true;
                    this.m_selectedPath.Add(node);
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps as much of the current chain as still leads into the clicked node. Trailing
        /// entries that are not upstream of it are dropped and deselected, and the first one that
        /// is upstream is joined to it through setSelectedPath. Example with links A to B to C and
        /// chain [A]: selecting C finds A in C's list [A, B], setSelectedPath adds B, then C is
        /// appended, giving [A, B, C].
        /// </summary>
        private void node_SelectionChanged(object sender, EventArgs e)
        {
            IMuxGridNode currentNode = sender as IMuxGridNode;
            if (currentNode == null) { return; }
            // AddNode creates this map entry for every node it adds.
            MuxGridNodeList listOfAssociatedSourceNodes = this.m_nodeRelationMap[currentNode];

            while (this.m_selectedPath.Count != 0)
            {
                IMuxGridNode source = this.m_selectedPath[this.m_selectedPath.Count - 1];
                if (listOfAssociatedSourceNodes.Contains(source))
                {
                    setSelectedPath(currentNode, source);
                    this.m_selectedPath.Add(currentNode);
                    OnSelectedPathChanged();
                    this.Invalidate();
                    return;
                }
                else
                {
                    this.m_selectedPath.Remove(source);
                    source.Selected = false;
                }
            }

            // The chain emptied without meeting an upstream node, so a new chain is built from the
            // clicked node's enabled sources.
            setSelectedPath1(currentNode);
            this.m_selectedPath.Add(currentNode);
            OnSelectedPathChanged();
            this.Invalidate();

        }

        /// <summary>
        /// Joins each chain entry to the next, from the right-edge midpoint of one node to the
        /// left-edge midpoint of the next, so n entries give n - 1 lines.
        /// </summary>
        private void drawSelectedPath(Graphics graphics)
        {
            if (m_selectedPath.Count == 0)
            {
                return;
            }
            using (Pen pen = new Pen(RalsanexColors.PanelBackColor))
            {
                for (int i = 0; i < m_selectedPath.Count - 1; i++)
                {
                    graphics.DrawLine(pen,
                        this.m_selectedPath[i].Bounds.Right,
                        this.m_selectedPath[i].Bounds.Top + this.m_selectedPath[i].Bounds.Height / 2,
                        this.m_selectedPath[i + 1].Bounds.Left,
                        this.m_selectedPath[i + 1].Bounds.Y + this.m_selectedPath[i + 1].Bounds.Height / 2);
                }
            }
        }

        /// <summary>
        /// ViewOnly draws links solid in the panel background color and Normal draws them dashed
        /// gray; each link runs from a node's right-edge midpoint to its destination's left-edge
        /// midpoint.
        /// </summary>
        private void DrawAllPaths(Graphics g)
        {
            Pen pen = System.Drawing.Pens.Gray;
            switch (Mode)
            {
                case EMuxGridMode.ViewOnly:
                    pen = new Pen(RalsanexColors.PanelBackColor);
                    break;

                case EMuxGridMode.Normal:
                    pen = new Pen(Color.Gray);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
            }

            foreach (IMuxGridNode node in m_nodes)
            {
                foreach (IMuxGridNode destination in node.DestinationNodeList)
                {
                    g.DrawLine(pen,
                        node.Bounds.Right,
                        node.Bounds.Top + node.Bounds.Height / 2,
                        destination.Bounds.Left,
                        destination.Bounds.Y + destination.Bounds.Height / 2);
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Grid lines are painted before base.OnPaint raises Paint, so Paint handlers draw over
        /// them; node controls are children and cover the lines beneath them.
        /// </summary>
        [CoverageExcludeAttribute]
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawMuxGrid(e.Graphics);
            base.OnPaint(e);
        }
        #endregion

        #region IMuxGrid Members

        /// <summary>
        /// Control member from IMuxGrid
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// MaxRows member from IMuxGrid
        /// </summary>
        public int MaxRows
        {
            get
            {
                return m_maxRows;
            }
            set
            {
                m_maxRows = value;
            }
        }

        /// <summary>
        /// MaxColumns member from IMuxGrid
        /// </summary>
        public int MaxColumns
        {
            get
            {
                return m_maxColumns;
            }
            set
            {
                m_maxColumns = value;
            }
        }

        /// <summary>
        /// SelectedPath member from IMuxGrid
        /// </summary>
        public MuxGridNodeList SelectedPath
        {
            // Returns the live list held by the grid, so changes made through it affect what is
            // drawn and where later selections start from.
            get
            {
                return this.m_selectedPath;
            }
        }

        /// <summary>
        /// SelectedPathString member from IMuxGrid
        /// </summary>
        public string SelectedPathString
        {
            // Replaces the chain with every node whose Tag, cast to string, occurs anywhere in
            // value. Entries follow the order in which nodes were added, not link order, and no
            // SelectedPathChanged event is raised here.
            set
            {
                this.m_selectedPath.Clear();
                foreach (IMuxGridNode node in this.m_nodes)
                {
                    node.Selected = value.Contains((string)node.Tag);
                    if (node.Selected)
                    {
                        this.m_selectedPath.Add(node);
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Direction member from IMuxGrid
        /// </summary>
        public EMuxGridDirection Direction
        {
            get
            {
                return this.m_direction;
            }
            set
            {
                this.m_direction = value;
            }
        }

        /// <summary>
        /// Mode member from IMuxGrid
        /// </summary>
        public EMuxGridMode Mode
        {
            get
            {
                return this.m_muxGridMode;
            }
            set
            {
                this.m_muxGridMode = value;
            }
        }

        /// <summary>
        /// Size member from IMuxGrid
        /// </summary>
        public Size NodeSize
        {
            get
            {
                return m_nodeSize;
            }
            set
            {
                m_nodeSize = value;
            }
        }

        /// <summary>
        /// Margins member from IMuxGrid
        /// </summary>
        public Margins NodeMargin
        {
            get
            {
                return m_nodeMargins;
            }
            set
            {
                m_nodeMargins = value;
            }
        }

        /// <summary>
        /// AddNode member from IMuxGrid
        /// </summary>
        public void AddNode(IMuxGridNode node, int row, int column)
        {
            node.Row = row;
            node.Column = column;
            // Each column and row is preceded by one margin. With the default 100 by 32 node and
            // 16 margins, column 2 row 1 gives x = 2 * 100 + 16 * 3 = 248 and y = 1 * 32 + 16 * 2
            // = 64.
            int x = column * this.m_nodeSize.Width + this.m_nodeMargins.Left * (column + 1);
            int y = row * this.m_nodeSize.Height + this.m_nodeMargins.Top * (row + 1);
            node.Bounds = new Rectangle(x, y, this.m_nodeSize.Width, this.m_nodeSize.Height);
            node.ParentMuxGrid = this;
            // The grid follows the node's committed selection changes; ClearNodes and RemoveNode
            // detach this handler again.
            node.SelectionChangedCommited += new EventHandler(this.node_SelectionChanged);
            this.m_nodes.Add(node);
            // Dictionary.Add rejects a key already present, so a node already in the grid cannot
            // be given a second map entry.
            this.m_nodeRelationMap.Add(node, new MuxGridNodeList());
            Controls.Add(node.Control);
        }

        /// <summary>
        /// ContainsNode member from IMuxGrid
        /// </summary>
        public bool ContainsNode(IMuxGridNode node)
        {
            return m_nodes.Contains(node);
        }

        /// <summary>
        /// RemoveNode member from IMuxGrid
        /// </summary>
        public bool RemoveNode(IMuxGridNode node)
        {
            // A node must have all its links removed through RemoveAvailablePath first; otherwise
            // an ArgumentException goes to Guard.Throw, so no other node keeps a reference to it.
            if (node.DestinationNodeList.Count != 0 || node.SourceNodeList.Count != 0)
            {
                Guard.Throw(new ArgumentException(
                    "Cannot remove a node from the graph which has associated paths", "node"));
            }

            node.SelectionChangedCommited -= new EventHandler(this.node_SelectionChanged);
            this.m_selectedPath.Remove(node);
            node.ParentMuxGrid = null;
            this.m_nodeRelationMap.Remove(node);
            this.Controls.Remove(node.Control);
            // Returns whether the node was in the grid's list.
            return m_nodes.Remove(node);

        }

        /// <summary>
        /// AddAvailablePath member from IMuxGrid
        /// </summary>
        public void AddAvailablePath(IMuxGridNode source, IMuxGridNode destination)
        {
            // Both ends must already be in the grid and must differ; the link is then recorded on
            // both nodes so either side can walk it.
            if (!m_nodes.Contains(source))
            {
                Guard.Throw(new ArgumentException("Specified source node doesn't exist.", "source"));
            }
            if (!m_nodes.Contains(destination))
            {
                Guard.Throw(new ArgumentException("Specified destination node doesn't exist.", "destination"));
            }
            if (source == destination)
            {
                Guard.Throw(new ArgumentException("Source & Destination cannot be same.", "source"));
            }

            source.DestinationNodeList.Add(destination);
            destination.SourceNodeList.Add(source);
            // Rebuilding the map lets node_SelectionChanged see the new upstream reach.
            this.updateNodeRelationMap();
        }

        /// <summary>
        /// ContainsAvailablePath member from IMuxGrid
        /// </summary>
        public bool ContainsAvailablePath(IMuxGridNode source, IMuxGridNode destination)
        {
            if (!m_nodes.Contains(source))
            {
                Guard.Throw(new ArgumentException("Specified source node doesn't exist.", "source"));
            }
            if (!m_nodes.Contains(destination))
            {
                Guard.Throw(new ArgumentException("Specified destination node doesn't exist.", "destination"));
            }
            if (source == destination)
            {
                Guard.Throw(new ArgumentException("Source & Destination cannot be same.", "source"));
            }

            // True only when both ends record the link.
            return source.DestinationNodeList.Contains(destination)
                && destination.SourceNodeList.Contains(source);
        }

        /// <summary>
        /// RemoveAvailablePath member from IMuxGrid
        /// </summary>
        public void RemoveAvailablePath(IMuxGridNode source, IMuxGridNode destination)
        {
            if (!m_nodes.Contains(source))
            {
                Guard.Throw(new ArgumentException("Specified source node doesn't exist.", "source"));
            }
            if (!m_nodes.Contains(destination))
            {
                Guard.Throw(new ArgumentException("Specified destination node doesn't exist.", "destination"));
            }
            if (source == destination)
            {
                Guard.Throw(new ArgumentException("Source & Destination cannot be same.", "source"));
            }

            // The relation map is rebuilt, so nodes that were reachable only through this path
            // are no longer listed as upstream sources.
            source.DestinationNodeList.Remove(destination);
            destination.SourceNodeList.Remove(source);
            this.updateNodeRelationMap();
        }
        #endregion

        #region IMuxGridEvents Members

        /// <summary>
        /// SelectedPathChanged member from IMuxGridEvents
        /// </summary>
        public event EventHandler SelectedPathChanged;
        /// <summary>
        /// Raised after node_SelectionChanged has rebuilt the chain and before the repaint is
        /// requested.
        /// </summary>
        protected void OnSelectedPathChanged()
        {
            if (SelectedPathChanged != null)
            {
                SelectedPathChanged(this, EventArgs.Empty);
            }
        }


        #endregion

        #region IMuxGrid Members

        /// <summary>
        /// Explicit implementation that reads and writes the control's own Bounds.
        /// </summary>
        Rectangle IMuxGrid.Bounds
        {
            get { return Bounds; }
            set { Bounds = value; }
        }

        #endregion
    }
}
