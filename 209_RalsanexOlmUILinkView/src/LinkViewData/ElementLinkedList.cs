using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>A doubly linked list class.</summary>
    public class ElementLinkedList : IEnumerable<ElementList>
    {
        /// <summary>Initializes a new instance of the LinkedList class.</summary>
        public ElementLinkedList()
        {
            this.comparer = EqualityComparer<ElementList>.Default;
        }

        /// <summary>Initializes a new instance of the LinkedList class.</summary>
        /// <param name="value">Value to put in first node of LinkedList.</param>
        public ElementLinkedList(ElementList value)
               : this(value, EqualityComparer<ElementList>.Default)
        {
        }

        /// <summary>Initializes a new instance of the LinkedList class.</summary>
        /// <param name="value">Value to put in first node of LinkedList.</param>
        /// <param name="comparer">IEqualityComparer wich is used when comparing two LinkedList's nodes.</param>
        public ElementLinkedList(ElementList value, IEqualityComparer<ElementList> comparer)
        {
            // AddFirst runs before comparer is assigned; the Comparer getter falls back to the
            // default if it is still null.
            ElementNode node = new ElementNode(value, this);
            AddFirst(node);

            this.comparer = comparer;
        }

        /// <summary>Initializes a new instance of the LinkedList class.</summary>
        /// <param name="collection">List of values to put in the LinkedList.</param>
        /// <param name="comparer">IEqualityComparer wich is used when comparing two LinkedList's nodes.</param>
        public ElementLinkedList(IEnumerable<ElementList> collection, IEqualityComparer<ElementList> comparer)
        {
            // A null collection yields an empty list, not an exception.
            if (collection != null)
            {
                foreach (ElementList value in collection)
                    Append(value);
            }

            // A null comparer is allowed; Comparer substitutes EqualityComparer.Default on first
            // use.
            this.comparer = comparer;
        }

        /// <summary>
        /// Adds a node at the end of the LinkedList.
        /// </summary>
        /// <param name="value">Value to put in the new node at the end.</param>
        public ElementNode Append(ElementList value)
        {
            ElementNode node = new ElementNode(value, this);

            if (IsEmpty)
                AddFirst(node);
            else
                AddBefore(head, node);

            return node;
        }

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
                ElementNode revNode = null;

                if (head != null)
                    revNode = head.previous;

                return revNode;
            }
        }

        /// <summary>
        /// Lazily fills a null comparer, so Find works whichever constructor was used.
        /// </summary>
        internal IEqualityComparer<ElementList> Comparer
        {
            get
            {
                if (comparer == null)
                    comparer = EqualityComparer<ElementList>.Default;

                return comparer;
            }
        }

        /// <summary>
        /// Walks from the head, so access is O(index); an out-of-range index returns null rather
        /// than throwing.
        /// </summary>
        public ElementNode this[int index]
        {
            get
            {
                ElementNode node = null;

                if (index >= 0 && index < count)
                {
                    node = head;
                    for (Int32 i = 0; i < index; i++)
                        node = node.next;
                }

                return node;
            }
        }

        #region Methods

        /// <summary>
        /// Inserts a new LinkedList node before a reference node.
        /// </summary>
        /// <param name="targetNode">Reference node.</param>
        /// <param name="value">Value to insert.</param>
        public ElementNode InsertBefore(ElementNode targetNode, ElementList value)
        {
            ElementNode newNode = null;

            if (ValidateNode(targetNode))
            {
                newNode = new ElementNode(value, this);
                AddBefore(targetNode, newNode);

                // Inserting before the head makes the new node the head, so it becomes first in
                // enumeration.
                if (targetNode == head)
                    head = newNode;
            }

            return newNode;
        }

        /// <summary>
        /// Find the first LinkedList node that has a given value.
        /// </summary>
        /// <param name="value">Value that have to be found,</param>
        public ElementNode Find(ElementList value)
        {
            return Find(value, head);
        }

        /// <summary>
        /// Verifies wether a value is present in the LinkedList.
        /// </summary>
        /// <param name="value">Value to verify.</param>
        public bool Contain(ElementList value)
        {
            return (Find(value, head) != null);
        }

        /// <summary>
        /// Removes the first LinkedList node that has a given value.
        /// </summary>
        /// <param name="value">Value to remove from LinkedList.</param>
        /// <returns>a boolean indicating whether or not the removal was successful.</returns>
        public bool Remove(ElementList value)
        {
            bool removeReussi = false;

            ElementNode node = Find(value);

            if (node != null)
            {
                RemoveNode(node);
                removeReussi = true;
            }

            return removeReussi;
        }

        /// <summary>
        /// Removes the first node of LinkedList.
        /// </summary>
        public void RemoveHead()
        {
            // Throws NullReferenceException on an empty list, because RemoveNode dereferences the
            // node.
            RemoveNode(head);
        }

        /// <summary>
        /// Removes the last node of LinkedList.
        /// </summary>
        public void RemoveTail()
        {
            // Throws NullReferenceException on an empty list, because head is null.
            RemoveNode(head.previous);
        }

        /// <summary>
        /// Removes all LinkedList Node.
        /// </summary>
        public void RemoveAll()
        {
            ElementNode node = head;

            while (node != null)
            {
                ElementNode nextNode = node;
                // Next is read before Invalidate clears the links, otherwise the walk would stop
                // after the first node.
                node = node.Next;

                nextNode.Invalidate();
            }

            head = null;
            count = 0;
        }


        /// <summary>
        /// Stops when it comes back to the head, because the circular links never reach null.
        /// </summary>
        public IEnumerator<ElementList> GetEnumerator()
        {
            ElementNode node = head;

            if (node != null)
            {
                do
                {
                    yield return node.Value;
                    node = node.next;

                } while (node != head);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion // Methods

        #region Privates

        private void RemoveNode(ElementNode node)
        {
            // A node pointing to itself is the only node, so removing it empties the list.
            if (node.next == node)
                head = null;
            else
            {
                node.next.previous = node.previous;
                node.previous.next = node.next;

                // When the head is removed, its successor takes over so the list stays reachable.
                if (head == node)
                    head = node.next;
            }

            node.Invalidate();
            count--;
        }

        /// <summary>
        /// Recursion relies on Next returning null at the tail; each recursion step adds one stack
        /// frame per node.
        /// </summary>
        private ElementNode Find(ElementList value, ElementNode node)
        {
            ElementNode foundNode = null;

            if (node != null)
            {
                if (Comparer.Equals(node.Value, value))
                    foundNode = node;
                else if (foundNode == null && node.Next != null)
                    foundNode = Find(value, node.Next);
            }

            return foundNode;
        }

        private void AddFirst(ElementNode newNode)
        {
            newNode.next = newNode;
            newNode.previous = newNode;

            head = newNode;
            count++;

            // Index is the zero-based position at insertion time and is not renumbered after a
            // removal or an InsertBefore.
            newNode.Value.Index = count - 1;
        }

        private void AddBefore(ElementNode node, ElementNode newNode)
        {
            newNode.next = node;
            newNode.previous = node.previous;

            node.previous.next = newNode;
            node.previous = newNode;
            count++;
            // Assumes the new node goes at the tail; for InsertBefore this stamps the tail index
            // even on a node placed earlier.
            newNode.Value.Index = count - 1;
        }

        private bool ValidateNode(ElementNode node)
        {
            bool valide = true;

            if (node == null)
                valide = false;
            else if (node.LinkedList != this)
                valide = false;

            return valide;
        }

        #endregion // Privates

        #region Champs privates

        private ElementNode head;
        private int count;
        private IEqualityComparer<ElementList> comparer;

        #endregion // Champs privates
    }
}
