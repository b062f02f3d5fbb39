using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>Represents a node in a LinkedList.</summary>
    public class ElementNode
    {
        /// <summary>Represents a node in a LinkedList.</summary>
        /// <param name="value">The node value.</param>
        public ElementNode(ElementList value)
        {
            this.value = value;
        }

        /// <summary>Represents a node in a LinkedList.</summary>
        /// <param name="value">The node value.</param>
        /// <param name="list">Reference to LinkedList that instantiated the node.</param>
        public ElementNode(ElementList value, ElementLinkedList list)
               : this(value)
        {
            this.linkedlist = list;
        }

        /// <summary>Represents a node in a LinkedList.</summary>
        /// <param name="value">The node value.</param>
        public ElementNode(ElementList value, ElementLinkedList list, ElementNode next, ElementNode previous)
               : this(value, list)
        {
            this.next = next;
            this.previous = previous;
        }

        public ElementLinkedList LinkedList
        {
            get { return linkedlist; }
            internal set { linkedlist = value; }
        }

        public ElementList Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public ElementNode Next
        {
            get
            {
                ElementNode n = null;

                // Returns null at the tail, where the raw link wraps round to the head.
                if (next != null && linkedlist != null && next != linkedlist.Head)
                    n = next;

                return n;
            }
        }

        public ElementNode Previous
        {
            get
            {
                ElementNode n = null;

                // Returns null at the head, where the raw link wraps round to the tail.
                if (previous != null && linkedlist != null && this != linkedlist.Head)
                    n = previous;

                return n;
            }
        }

        /// <summary>
        /// Detaches the node so Next, Previous and ValidateNode treat it as no longer in any list.
        /// </summary>
        internal void Invalidate()
        {
            linkedlist = null;
            next = null;
            previous = null;
        }

        private ElementLinkedList linkedlist;
        private ElementList value;
        internal ElementNode next;
        internal ElementNode previous;
    }
}
