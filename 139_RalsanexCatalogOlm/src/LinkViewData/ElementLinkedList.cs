namespace Ralsanex.Catalog.Olm.LinkViewData
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Collections;

    #endregion

    /// <summary>
    /// A circular doubly linked list. Tail is head.previous, and enumeration stops when it comes
    /// back round to head.
    /// </summary>
    public class ElementLinkedList : IEnumerable<ElementList>
    {
        private ElementNode head;
        private int count;
        private IEqualityComparer<ElementList> comparer;

        public bool IsEmpty
        {
            get { return head == null; }
        }

        public int Count
        {
            get { return count; }
        }

        public ElementNode Head
        {
            get { return head; }
        }

        public ElementNode Tail
        {
            get
            {
                ElementNode current = null;
                if (head != null)
                {
                    current = head.previous;
                }

                return current;
            }
        }

        /// <summary>
        /// Created lazily because the collection constructor calls Append, and through it Find,
        /// before comparer is assigned.
        /// </summary>
        internal IEqualityComparer<ElementList> Comparer
        {
            get { return comparer ?? (comparer = EqualityComparer<ElementList>.Default); }
        }

        /// <summary>
        /// O(n). An index out of range gives null rather than throwing.
        /// </summary>
        public ElementNode this[int index]
        {
            get
            {
                ElementNode current = null;
                if (index >= 0 && index < count)
                {
                    current = head;
                    for (int i = 0; i < index; i++)
                    {
                        current = current.next;
                    }
                }

                return current;
            }
        }
   
        public ElementLinkedList()
        {
            this.comparer = EqualityComparer<ElementList>.Default;
        }

        public ElementLinkedList(ElementList value) : 
            this(value, EqualityComparer<ElementList>.Default)
        { }

        public ElementLinkedList(ElementList value, IEqualityComparer<ElementList> comparer)
        {
            ElementNode node = new ElementNode(value, this);
            this.AddFirst(node);

            this.comparer = comparer;
        }

        /// <summary>
        /// Append assigns Index values 0, 1, 2 and so on in collection order. A null collection
        /// gives an empty list.
        /// </summary>
        public ElementLinkedList(IEnumerable<ElementList> collection, IEqualityComparer<ElementList> comparer)
        {
            if (collection != null)
            {
                foreach (ElementList element in collection)
                {
                    this.Append(element);
                }
            }

            this.comparer = comparer;
        }

        /// <summary>
        /// Appends the specified values. Before to do it check whether the 
        /// linked list is empty or not. In case that it(list) is empty it is simply
        /// added to the first node and return the reference.
        /// In any other case is appended and return the refernce of added node.
        /// </summary>
        /// <param name="value">Value to be stored.</param>
        /// <returns>Element of the node.</returns>
        public ElementNode Append(ElementList value)
        {
            ElementNode node = new ElementNode(value, this);
            if (IsEmpty)
            {
                this.AddFirst(node);
            }
            else
            {
                this.AddBefore(head, node);
            }

            return node;
        }

        /// <summary>
        /// Inserts the before, given target node.
        /// </summary>
        /// <param name="targetNode">The target node.</param>
        /// <param name="value">The element to be added.</param>
        /// <returns>Reference to added node.</returns>
        public ElementNode InsertBefore(ElementNode targetNode, ElementList value)
        {
            ElementNode node = null;
            if (ValidateNode(targetNode))
            {
                node = new ElementNode(value, this);
                this.AddBefore(targetNode, node);
                // Moving head lets an insert in front of head become the new first element.
                if (targetNode == head)
                {
                    head = node;
                }
            }

            return node;
        }

        /// <summary>
        /// Finds the specified element in the linked list.
        /// </summary>
        /// <param name="value">Element under the search.</param>
        /// <returns>Reference to the found node. If it couldn't found value null is returned.</returns>
        public ElementNode Find(ElementList value)
        {
            return this.Find(value, head);
        }

        /// <summary>
        /// Searches if the element exists.
        /// </summary>
        /// <param name="value">Element under the search.</param>
        /// <returns>True if the element was found in the list otherwise false.</returns>
        public bool Contain(ElementList value)
        {
            return this.Find(value, head) != null;
        }

        /// <summary>
        /// Removes the specified element from the linked list.
        /// </summary>
        /// <param name="value">Found element to be removed.</param>
        /// <returns>True if the element was removed otherwise false.</returns>
        public bool Remove(ElementList value)
        {
            bool found = false;
            ElementNode node = this.Find(value);

            if (node != null)
            {
                this.RemoveNode(node);
                found = true;
            }

            return found;
        }

        /// <summary>
        /// Removes the head.
        /// </summary>
        public void RemoveHead()
        {
            // Throws NullReferenceException on an empty list.
            this.RemoveNode(this.head);
        }

        /// <summary>
        /// Removes the tail.
        /// </summary>
        public void RemoveTail()
        {
            this.RemoveNode(this.head.previous);
        }

        public void RemoveAll()
        {
            ElementNode node = head;
            // Follows Next until it reads null, so it relies on ElementNode.Next ending the walk.
            while (node != null)
            {
                ElementNode temp = node;
                node = node.Next;
                temp.Invalidate();
            }

            head = null;
            count = 0;
        }

        public IEnumerator<ElementList> GetEnumerator()
        {
            ElementNode current = head;

            if (current != null)
            {
                do
                {
                    yield return current.Value;
                    current = current.next;
                } while (current != head);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private void RemoveNode(ElementNode node)
        {
            // A node that links to itself is the only one, so the list becomes empty.
            if (node.next == node)
            {
                this.head = null;
            }
            else
            {
                node.next.previous = node.previous;
                node.previous.next = node.next;
                if (head == node)
                {
                    head = node.next;
                }
            }

            node.Invalidate();
            // The Index values of the remaining nodes are not renumbered. After a removal they can
            // leave gaps.
            count--;
        }

        private ElementNode Find(ElementList value, ElementNode node)
        {
            ElementNode foundNode = null;

            // Recursion ends only when Next returns null, which the circular next links do not
            // give by themselves. An empty list gives null.
            if (node != null && Comparer.Equals(node.Value, value))
            {
                foundNode = node;
            }
            else if (node != null && node.Next != null)
            {
                foundNode = this.Find(value, node.Next);
            }

            return foundNode;
        }

        private void AddFirst(ElementNode newNode)
        {
            newNode.next = newNode;
            newNode.previous = newNode;

            this.head = newNode;
            this.count++;
            // Index is set to the new count minus one, which is the insertion order and not the
            // position. InsertBefore head still gets the highest index.
            newNode.Value.Index = count - 1;
        }

        private void AddBefore(ElementNode node, ElementNode newNode)
        {
            newNode.next = node;
            newNode.previous = node.previous;
            node.previous.next = newNode;
            node.previous = newNode;
            this.count++;
            newNode.Value.Index = count - 1;
        }

        private bool ValidateNode(ElementNode node)
        {
            bool validState = true;

            if (node == null)
            {
                validState = false;
            }
            else if (node.LinkedList != this)
            {
                validState = false;
            }

            return validState;
        }
    }
}
