/*
 * Keeps an ordered group of IElement items that occupy one position of the link view, and stamps
 * each added element's Order with Z (its place in this list) and Y (this list's Index). Elements
 * are stored in insertion order. Insert and RemoveAt work by Z position but do not renumber the Z
 * of the other elements. ElementListStatus folds the members' statuses into one verdict.
 * IsElementsSameType records whether each added element had the same Type as the one added before
 * it. Index is assigned by the owning ElementLinkedList when the list is added, and the new value
 * is pushed into every element's Order.Y.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public class ElementList : IEnumerable<IElement>
    {
        public ElementList()
        {
            elements = new List<IElement>();
        }

        public ElementList(IElement element)
               :this()
        {
            if (element != null)
                Append(element);
        }

        public void Clear()
        {
            elements.Clear();
            isElementsSameType = true;
        }
    
        public void Append(IElement element)
        {
            if (element != null)
            {
                UpdateElementType(element);
                elements.Add(element);
                // Count already includes the new element here, so the first appended element gets
                // Z 0 and the second gets Z 1.
                element.Order.Z = Count - 1;
                // index is -1 until the list is placed in a linked list, so elements appended
                // earlier get Y -1 until Index is assigned.
                element.Order.Y = index;
            }
        }

        public void Remove(IElement element)
        {
            if (element != null)
            {
                // The remaining elements keep their old Order.Z, so after a removal Z may no
                // longer match the list position. The same-type flag is not recomputed.
                elements.Remove(element);                
            }
        }

        public void RemoveAt(int zOrder)
        {
            if (zOrder >= 0 && zOrder < elements.Count)
            {
                elements.RemoveAt(zOrder);
            }
        }

        public void Insert(IElement element, int zOrder)
        {
            // zOrder must be an existing position, 0 to Count-1. Inserting at Count, or into an
            // empty list, is silently ignored, so Append is the only way to add at the end.
            if (zOrder >= 0 && zOrder < elements.Count && element != null)
            {
                UpdateElementType(element);
                elements.Insert(zOrder, element);
                element.Order.Z = zOrder;
                element.Order.Y = index;
            }
        }

        public bool Contains(IElement element)
        {
            bool result = false;
            if (element != null)
                result = elements.Contains(element);

            return result;
        }
        
        public bool IsEmpty
        {
            get{ return elements.Count == 0; }
        }

        public Status ElementListStatus
        {
            get
            {
                // Fail wins over everything, and the loop stops at the first Fail. The result is
                // Pass if some element passed and none failed, and Unknown if the list is empty or
                // no element passed or failed. For example, {Unknown, Pass, Fail} becomes Pass at
                // the second element and then Fail at the third.
                Status groupStatus = Status.Unknown;

                foreach (IElement element in elements)
                {
                    if (element.Status == Status.Fail)
                    {
                        groupStatus = Status.Fail;
                        break; // since at least fail status provided
                    }

                    if (element.Status == Status.Pass &&
                        groupStatus == Status.Unknown)
                        groupStatus = Status.Pass;
                }

                return groupStatus;
            }
        }

        public int Count
        {
            get { return elements.Count; }
        }

        public bool IsElementsSameType
        {
            get { return isElementsSameType; }
            internal set { isElementsSameType = value; }
        }
        
        public int Index
        {
            get { return index; }
            internal set
            {
                // Only a real change triggers the loop that rewrites Order.Y on every element.
                if (index != value)
                {
                    index = value;

                    elements.ForEach(element=>
                    {
                        element.Order.Y = index;
                    });
                }
            }
        }

        /// <summary>
        /// Out-of-range reads return null instead of throwing, and out-of-range writes are ignored.
        /// The setter updates neither the new element's Order nor the same-type flag.
        /// </summary>
        public IElement this[int zOrder]
        {
            get
            {
                IElement value = null;
                if (zOrder >= 0 && zOrder < elements.Count)
                {
                    value = elements[zOrder];
                }

                return value;
            }

            set
            {
                if (zOrder >= 0 && zOrder < elements.Count)
                {
                    if (elements[zOrder] != value)
                    {
                        elements[zOrder] = value;
                    }
                }
            }
        }

        public IElement Find(Predicate<IElement> match)
        {
            return elements.Find(match);
        }

        public IEnumerator<IElement> GetEnumerator()
        {
            foreach (IElement element in elements)
            {
                yield return element;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Only compares with the previous element; once a mismatch clears the flag it stays false
        /// until Clear.
        /// </summary>
        private void UpdateElementType(IElement element)
        {
            // Count is read before the element is added, so 0 means this is the first element,
            // which only seeds previousElementType.
            if (Count > 0)
            {
                isElementsSameType = isElementsSameType && (previousElementType == element.Type);
                previousElementType = element.Type;
            }
            else
            {
                previousElementType = element.Type;
            }
        }

        private List<IElement> elements;
        private bool isElementsSameType = true;
        private ElementType previousElementType;
        private int index = -1;
    }
}
