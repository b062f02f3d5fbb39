/*
 * Keeps ElementList values in a circular doubly linked list of ElementNode objects: Head's
 * PreviousNode is the tail, and the tail's NextNode is Head. Append adds at the tail by inserting
 * before Head, and InsertBefore moves Head when it targets it. All insertions go through AddFirst
 * or AddBefore and all removals through RemoveNode, which keep Count in step. Value lookup uses
 * the configured equality comparer.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ElementLinkedList : IEnumerable<ElementList>
    {
        /// <summary>
        /// May be null until it is read; Comparer falls back to the default comparer on first use.
        /// </summary>
        private IEqualityComparer<ElementList> comparer;

        public bool IsEmpty
        {
            get { return this.Head == null; }
        }
        public int Count { get; private set; }
        public ElementNode Head { get; private set; }
        /// <summary>
        /// Reads the tail from Head in constant time, and gives null for an empty list.
        /// </summary>
        public ElementNode Tail
        {
            get
            {
                ElementNode tail = null;
                if (this.Head != null)
                    tail = this.Head.PreviousNode;
                return tail;
            }
        }
        internal IEqualityComparer<ElementList> Comparer
        {
            get
            {
                if (this.comparer == null)
                    this.comparer = EqualityComparer<ElementList>.Default;
                return this.comparer;
            }
        }
        /// <summary>
        /// Gets the node at the given index, or null if the index is out of range.
        /// </summary>
        public ElementNode this[int index]
        {
            get
            {
                ElementNode iterator = null;
                // Walks forward from Head, so the cost grows with the index; for example, index 3
                // follows NextNode three times.
                if (index >= 0 && index < Count)
                {
                    iterator = Head;
                    for (int i = 0; i < index; i++)
                    {
                        iterator = iterator.NextNode;
                    }
                }
                return iterator;
            }
        }

        public ElementLinkedList()
        {
            this.comparer = EqualityComparer<ElementList>.Default;
        }
        public ElementLinkedList(ElementList value)
            : this(value, EqualityComparer<ElementList>.Default)
        {

        }

        public ElementLinkedList(ElementList value, IEqualityComparer<ElementList> comparer)
        {
            ElementNode newNode = new ElementNode(value, this);
            AddFirst(newNode);
            this.comparer = comparer;
        }

        /// <summary>
        /// A null collection gives an empty list; values are appended in enumeration order.
        /// </summary>
        public ElementLinkedList(IEnumerable<ElementList> collection, IEqualityComparer<ElementList> comparer)
        {
            if (collection != null)
            {
                foreach (ElementList value in collection)
                {
                    Append(value);
                }
            }
            this.comparer = comparer;
        }

        /// <summary>
        /// A first node points to itself. Any later node goes just before Head, that is after the
        /// current tail, and Head stays where it is.
        /// </summary>
        public ElementNode Append(ElementList value)
        {
            ElementNode newNode = new ElementNode(value, this);
            if (this.IsEmpty)
                AddFirst(newNode);
            else
                AddBefore(Head, newNode);
            return newNode;

        }

        /// <summary>
        /// Returns null and changes nothing when the target is null or belongs to another list.
        /// </summary>
        public ElementNode InsertBefore(ElementNode targetNode, ElementList value)
        {
            ElementNode newNode = null;
            if (ValidateNode(targetNode))
            {
                newNode = new ElementNode(value, this);
                AddBefore(targetNode, newNode);
                // Inserting before Head makes the new node the first one; otherwise AddBefore
                // alone places it.
                if (targetNode == this.Head)
                    this.Head = newNode;
            }
            return newNode;
        }

        public ElementNode Find(ElementList value)
        {
            return Find(value, this.Head);
        }

        public bool Contain(ElementList value)
        {
            return Find(value, this.Head) != null;
        }

        public bool Remove(ElementList value)
        {
            bool removed = false;
            ElementNode node = Find(value);
            if (node != null)
            {
                RemoveNode(node);
                removed = true;
            }
            return removed;
        }

        /// <summary>
        /// The list must not be empty: with Head null, RemoveNode dereferences a null node and
        /// throws NullReferenceException.
        /// </summary>
        public void RemoveHead()
        {
            RemoveNode(Head);
        }

        /// <summary>
        /// Same precondition as RemoveHead; the tail is Head's PreviousNode.
        /// </summary>
        public void RemoveTail()
        {
            RemoveNode(Head.PreviousNode);
        }

        /// <summary>
        /// Invalidates each node reached through Next until it is null, then clears Head and resets
        /// Count.
        /// </summary>
        public void RemoveAll()
        {
            ElementNode node = Head;
            while (node != null)
            {
                ElementNode next = node;
                node = node.Next;
                next.Invalidate();
            }
            Head = null;
            this.Count = 0;
        }

        /// <summary>
        /// Starts at Head and stops after wrapping back to it, so each value is yielded once; an
        /// empty list yields nothing.
        /// </summary>
        public IEnumerator<ElementList> GetEnumerator()
        {
            ElementNode node = Head;
            if (node != null)
            {
                do
                {
                    yield return node.Value;
                    node = node.NextNode;
                }
                while (node != Head);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The node must belong to this list. Its neighbours are linked to each other, Head moves
        /// forward when Head itself is removed, and removing a lone node empties the list. The
        /// Index values of other nodes are not updated.
        /// </summary>
        void RemoveNode(ElementNode node)
        {
            if (node.NextNode == node)
            {
                Head = null;
            }
            else
            {
                node.NextNode.PreviousNode = node.PreviousNode;
                node.PreviousNode.NextNode = node.NextNode;
                if (Head == node)
                {
                    Head = node.NextNode;
                }
            }
            node.Invalidate();
            Count--;
        }

        /// <summary>
        /// Searches recursively from the given node, following Next until it is null. Returns the
        /// first node whose value the comparer finds equal, or null.
        /// </summary>
        ElementNode Find(ElementList value, ElementNode node)
        {
            ElementNode foundNode = null;
            if (node == null)
                foundNode = null;
            else if (Comparer.Equals(node.Value, value))
                foundNode = node;
            else if (foundNode == null && node.Next != null)
                foundNode = Find(value, node.Next);

            return foundNode;
        }

        /// <summary>
        /// Makes the node its own neighbour in both directions, which forms the one-element ring.
        /// </summary>
        void AddFirst(ElementNode newNode)
        {
            newNode.NextNode = newNode;
            newNode.PreviousNode = newNode;
            Head = newNode;
            Count++;
            newNode.Value.Index = Count - 1;
        }

        /// <summary>
        /// Splices newNode between node and its former predecessor. node.PreviousNode must be read
        /// before it is overwritten, so the order of these assignments matters.
        /// </summary>
        void AddBefore(ElementNode node, ElementNode newNode)
        {
            newNode.NextNode = node;
            newNode.PreviousNode = node.PreviousNode;
            node.PreviousNode.NextNode = newNode;
            node.PreviousNode = newNode;
            Count++;
            // Index is the count after insertion minus one, so it equals the node's position only
            // when inserting at the tail. A node added by InsertBefore is numbered by insertion
            // order.
            newNode.Value.Index = Count - 1;
        }

        /// <summary>
        /// A node is valid only if it is non-null and owned by this list.
        /// </summary>
        bool ValidateNode(ElementNode node)
        {
            bool valid = true;
            if (node == null)
                valid = false;
            else if (node.LinkedList != this)
                valid = false;
            return valid;
        }
    }
}
