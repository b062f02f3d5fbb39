/*
 * A node of the element chain, holding one ElementList and raw links to its neighbours. Next and
 * Previous hide the wrap-around of a circular list: Next returns null when the following node is
 * the list's Head, and Previous returns null on the Head itself, so walking either way stops at
 * the ends. A node with no owning list yields null from both.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ElementNode
    {
        public ElementLinkedList LinkedList { get; internal set; }
        public ElementList Value { get; set; }
        public ElementNode NextNode;
        public ElementNode Next
        {
            get
            {
                ElementNode result = null;
                if (this.NextNode != null && this.LinkedList != null && this.NextNode != this.LinkedList.Head)
                {
                    result = this.NextNode;
                }
                return result;
            }
        }
        public ElementNode PreviousNode;
        public ElementNode Previous
        {
            get
            {
                ElementNode result = null;
                if (this.PreviousNode != null && this.LinkedList != null && this != this.LinkedList.Head)
                {
                    result = this.PreviousNode;
                }
                return result;
            }
        }
        public ElementNode(ElementList value)
        {
            this.Value = value;
        }
        public ElementNode(ElementList value, ElementLinkedList list) : this(value)
        {
            this.LinkedList = list;
        }
        public ElementNode(ElementList value, ElementLinkedList list, ElementNode nextNode, ElementNode previousNode) : this(value, list)
        {
            this.NextNode = nextNode;
            this.PreviousNode = previousNode;
        }
        /// <summary>
        /// Detaches the node and clears the element lists held by both neighbours. Both NextNode
        /// and PreviousNode must be non-null, or this throws NullReferenceException.
        /// </summary>
        internal void Invalidate()
        {
            this.LinkedList = null;
            if (this.NextNode.Value != null)
            {
                this.NextNode.Value.Clear();
            }
            this.NextNode = null;
            if (this.PreviousNode.Value != null)
            {
                this.PreviousNode.Value.Clear();
            }
            this.PreviousNode = null;
        }
    }
}
