// Stand-in for DevComponents DotNetBar (not served): its tree control, on the Windows Forms TreeView.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>A tree of nodes, shown by a TreeView; designers bracket its initialisation with BeginInit/EndInit.</summary>
    public partial class AdvTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        public AdvTree() { Nodes = new NodeCollection(base.Nodes); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public new NodeCollection Nodes { get; }
        public new Node SelectedNode { get => base.SelectedNode as Node; set => base.SelectedNode = value; }
        public NodeConnector NodesConnector { get; set; }
        public ElementStyle BackgroundStyle { get; set; } = new ElementStyle();
        public ElementStyle NodeStyle { get; set; }
        public bool DragDropEnabled { get; set; }
        public bool ExpandWidth { get; set; }
        public bool CellEdit { get; set; }
        public bool AllowDrop2 { get; set; }
        public eNodeExpandVisibility ExpandButtonVisibility { get; set; }
        public event AdvTreeNodeEventHandler AfterNodeSelect;
        private void AfterNodeSelectRaise(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(e.Node as Node));
        }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public partial class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }

    /// <summary>A node: a TreeNode whose children are Nodes.</summary>
    public partial class Node : TreeNode
    {
        public Node() { Nodes = new NodeCollection(base.Nodes); }
        public Node(string text) : this() { Text = text; }
        public new NodeCollection Nodes { get; }
        public new Node Parent => base.Parent as Node;
        public object DataKey { get; set; }
        public Image Image { get; set; }
        public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }
    }

    public partial class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection inner;
        internal NodeCollection(TreeNodeCollection nodes) { inner = nodes; }
        public int Count => inner.Count;
        public Node this[int index] => (Node)inner[index];
        public int Add(Node node) => inner.Add(node);
        public void AddRange(Node[] nodes) => inner.AddRange(nodes);
        public void Remove(Node node) => inner.Remove(node);
        public void Clear() => inner.Clear();
        public bool Contains(Node node) => inner.Contains(node);
        public IEnumerator GetEnumerator() => inner.GetEnumerator();
    }

    /// <summary>The lines between nodes: kept, the TreeView draws its own.</summary>
    public partial class NodeConnector
    {
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
        public eNodeConnectorType ConnectorType { get; set; }
    }
    public enum eNodeConnectorType { Line, Curve }
}
