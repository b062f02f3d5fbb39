namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Class contains cable element data
    /// </summary>
    public class CableElementData
    {
        /// <summary>
        /// Status starts as Unknown until the group is evaluated. The -1 defaults on the index and
        /// count properties mean not yet assigned.
        /// </summary>
        public CableElementData(ElementNode cableNode)
        {
            GroupStatus = Status.Unknown;
            Node = cableNode;
        }
        /// <summary>
        /// Gets or sets the node.
        /// </summary>
        /// <value>
        /// The node.
        /// </value>
        public ElementNode Node { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is sub element.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is sub element; otherwise, <c>false</c>.
        /// </value>
        public bool IsSubElement { get; set; }
        /// <summary>
        /// Gets or sets the index of the sub element in group.
        /// </summary>
        /// <value>
        /// The index of the sub element in group.
        /// </value>
        public int SubElementIndexInGroup { get; set; } = -1;
        /// <summary>
        /// The position of a sub element node, if spans are merged and displayed as proxy nodes.
        /// </summary>
        /// <value>
        /// The merged position.
        /// </value>
        public Direction MergedPosition { get; set; }
        /// <summary>
        /// Gets or sets the index of the group.
        /// </summary>
        /// <value>
        /// The index of the group.
        /// </value>
        public int GroupIndex { get; set; } = -1;
        /// <summary>
        /// Total nodes count of the group
        /// </summary>
        public int GroupNodesCount { get; set; } = -1;
        /// <summary>
        /// First node reference if group consists of more than one element
        /// </summary>
        public ElementNode GroupFirstNode { get; set; }
        /// <summary>
        /// Last node reference if group consists of more than one element
        /// </summary>
        public ElementNode GroupLastNode { get; set; }
        /// <summary>
        /// Group status in case of more then one element.
        /// </summary>
        public Status GroupStatus { get; set; }
    }
}
