/*
 * Node of an ElementLinkedList that carries one ElementList. The raw next and previous links are
 * internal and maintained by the owning list. The public Next and Previous hide the link back to
 * the list's Head, so a walk in either direction ends with null.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class ElementNode
    {
        private ElementLinkedList linkedlist;
        internal ElementNode next;
        internal ElementNode previous;

        public ElementLinkedList LinkedList
        { 
            get
            {
                return linkedlist;
            }
            internal set
            { 
                linkedlist = value;
            }
        }

        public ElementList Value { get; set; }

        public ElementNode Next
        {
            get
            { 
                ElementNode result = null;
                // Null when the node is detached (no owning list) or when the raw link leads back
                // to Head, which ends a forward walk.
                if (next != null && linkedlist != null && next != linkedlist.Head)
                {
                    result = next;
                }

                return result;
            }
        }

        public ElementNode Previous
        {
            get
            {
                ElementNode result = null;
                // Tests this node rather than the link: only the Head itself reports no previous,
                // even when its raw previous is set.
                if (previous != null && linkedlist != null && this != linkedlist.Head)
                {
                    result = previous;
                }

                return result;
            }
        }

        public ElementNode(ElementList value)
        {
            Value = value;
        }

        public ElementNode(ElementList value, ElementLinkedList list)
            : this(value)
        {
            this.linkedlist = list;
        }

        public ElementNode(ElementList value, ElementLinkedList list, ElementNode next, ElementNode previous)
            : this(value, list)
        {
            this.next = next;
            this.previous = previous;
        }

        /// <summary>
        /// Drops the owner and both links, after which Next and Previous both return null.
        /// </summary>
        internal void Invalidate()
        {
            linkedlist = null;
            next = null;
            previous = null;
        }
    }
}
