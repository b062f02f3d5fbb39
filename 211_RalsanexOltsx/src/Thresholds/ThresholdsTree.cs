/*
 * Models a named tree in which a node's role is read from its children. A node whose first child
 * is a standard node acts as a committee, and a node whose first child is such a committee acts as
 * a group of committees. Summary walks that structure to list the selected standards below a node
 * or, when none is selected, an example text. Nodes are equal, hashed and ordered by their name
 * field alone, so same-named nodes under different parents count as equal.
 */
namespace Ralsanex.Oltsx.Thresholds
{
    using System;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// A thresholds tree node.
    /// </summary>
    public class Node : IComparable, IEquatable<Node>
    {
        /// <summary>
        /// Not readonly, so the setter can move a node under another parent; IsRoot reads this
        /// field.
        /// </summary>
        private Node parentNode;
        private readonly string name;
        private readonly NodeCollection childNodes;
        
        public Node(Node parentNode, string name)
        {
            this.parentNode = parentNode;
            this.name = name;
            this.childNodes = new NodeCollection();
        }

        #region Public Properties

        public Node ParentNode 
        {
            get { return parentNode; } 
            set { parentNode = value; }
        } 

        public virtual string Name { get { return name; } }

        public string Summary { get { return GetSummary(); } }

        public NodeCollection ChildNodes { get { return childNodes; } }

        #endregion

        public bool IsRoot()
        {
            return parentNode == null;
        }

        public bool IsLeaf()
        {
            return childNodes.Count == 0;
        }
        
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // The as-cast turns a non-Node argument into null, so this instance compares greater
            // than it instead of throwing.
            return CompareTo(obj as Node);
        }

        public int CompareTo(Node node)
        {
            if (node == null)
            {
                return 1;
            }
            
            // Reads the name field rather than the virtual Name, so an override of Name does not
            // change ordering, equality or hashing.
            return string.Compare(name, node.name);
        }

        #endregion

        #region Object Overrides

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Node);
        }

        public bool Equals(Node node)
        {
            if (node == null)
            {
                return false;
            }

            return string.Compare(name, node.name) == 0;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Returns an empty string for leaves and for nodes whose first child is neither a standard
        /// node nor a committee node.
        /// </summary>
        protected virtual string GetSummary()
        {
            StringBuilder summary = new StringBuilder();
            string firstExampleCteeName = string.Empty;

            if (IsCteeNode())
            {
                // Selected standards are joined with the separator in child order, and the first
                // unselected one is kept as a fallback. For children A selected, B unselected and
                // C selected, the result is A, separator, C.
                foreach (Node childNode in this.childNodes)
                {
                    StandardNode standardNode = childNode as StandardNode;
                    if (standardNode != null)
                    {
                        if (standardNode.Selected)
                        {
                            if (summary.Length > 0)
                            {
                                summary.Append(Properties.Resources.SummaryListSepar);
                            }
                            summary.Append(standardNode.Name);
                        }
                        else if (string.IsNullOrEmpty(firstExampleCteeName))
                        {
                            firstExampleCteeName = standardNode.Name;
                        }
                    }
                }

                // Only when nothing is selected does it look up the committee by this node's name
                // and ask it for an example summary built from the first unselected standard. If
                // no committee matches, the summary stays empty.
                if (summary.Length == 0 && !string.IsNullOrEmpty(firstExampleCteeName))
                {
                    Committee committee = StandardsRepository.Instance.FindCommitteeByName(Name);
                    if (committee != null)
                    {
                        summary.Append(committee.GetExampleSummary(firstExampleCteeName));
                    }
                }
            }
            else if (IsCteesGroupNode())
            {
                StringBuilder firstExamplesSummary = new StringBuilder();
                foreach (Node committeeNode in this.childNodes)
                {
                    // Children that are not committee nodes are skipped: they neither list
                    // standards nor add their name.
                    if (committeeNode.IsCteeNode())
                    {
                        foreach (Node standardNode in committeeNode.childNodes)
                        {
                            StandardNode standardNode2 = standardNode as StandardNode;
                            if (standardNode2 != null && standardNode2.Selected)
                            {
                                if (summary.Length > 0)
                                {
                                    summary.Append(Properties.Resources.SummaryListSepar);
                                }
                                summary.Append(standardNode2.Name);
                            }
                        }

                        if (firstExamplesSummary.Length > 0)
                        {
                            firstExamplesSummary.Append(Properties.Resources.SummaryListSepar);
                        }
                        // Every committee child's name is collected whether or not it has selected
                        // standards; the list is used only when no standard in the whole group is
                        // selected.
                        firstExamplesSummary.Append(committeeNode.Name);
                    }
                }

                if (summary.Length == 0 && firstExamplesSummary.Length > 0)
                {
                    summary.AppendFormat(Ralsanex.Oltsx.SharedResources.CteeExampleFmt, firstExamplesSummary.ToString());
                }
            }

            return summary.ToString();
        }

        private bool IsCteeNode()
        {
            // Only the first child is checked, so a mixed child list is classed by whichever child
            // comes first.
            return this.childNodes.Count > 0 && this.childNodes[0] as StandardNode != null;
        }

        private bool IsCteesGroupNode()
        {
            return this.childNodes.Count > 0 && this.childNodes[0].IsCteeNode();
        }

        #endregion
    }

    public class StandardNode : ThresholdsNode
    {
        public StandardNode(Node parentNode, Standard standard)
            : base(parentNode, standard)
        {
        }
        
        /// <summary>
        /// The explicit cast throws if the base Thresholds value is not a Standard.
        /// </summary>
        public Standard Standard { get { return (Standard)base.Thresholds; } }
    }
}
