/*
 * Holds an ordered list of IElement and stamps placement into each added element's Order, with Z
 * as its position in the list and Y as the list's Index. Changing Index re-stamps Y on every
 * element. Append and Insert also track whether each new element's Type matches the previous one.
 * ElementListStatus gives Fail if any element fails, otherwise Pass if at least one passes,
 * otherwise Unknown.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class ElementList : IEnumerable<IElement>
    {
        /// <summary>
        /// Backing store, where position is the Z order: appending to an empty list gives
        /// elements[0] a Z of 0.
        /// </summary>
        private readonly List<IElement> elements;
        /// <summary>
        /// Stays true only while every appended or inserted element has the same Type as the one
        /// added just before it; Remove and RemoveAt never reset it, Clear does.
        /// </summary>
        private bool isElementsSameType = true;
        /// <summary>
        /// Type of the most recently appended or inserted element, the only value UpdateElementType
        /// compares the next one against.
        /// </summary>
        private ElementType previousElementType;
        /// <summary>
        /// Position of this list in the outer chain, copied into each element's Order.Y; stays -1
        /// until set through Index.
        /// </summary>
        private int index = -1;

        public  bool IsEmpty

        {
            get
            {
                return elements.Count == 0;
            }
        }

        /// <summary>
        /// Fail stops the scan at once, and Pass only replaces Unknown: statuses Pass, Unknown,
        /// Fail give Fail; Unknown, Pass give Pass; an empty list gives Unknown.
        /// </summary>
        public Status ElementListStatus
        {
            get
            {
                var status = Status.Unknown;

                foreach (var element in elements)
                {
                    if (element.Status == Status.Fail)
                    {
                        status = Status.Fail;
                        break;
                    }
                    else if(element.Status == Status.Pass && status == Status.Unknown)
                    {
                        status = Status.Pass;
                    }
                }

                return status;
            }
        }

        public int Count
        {
            get
            {
                return elements.Count;
            }
        }

        public bool IsElementsSameType
        {
            get { return isElementsSameType; }
            internal set { isElementsSameType = value; }
        }

        public int Index
        {
            get
            {
                return index;
            }
            internal set
            {
                // The equality check skips the walk when the same value is set again; on a change
                // every element follows, e.g. setting 3 on a two-element list makes both Order.Y
                // values 3.
                if (index != value)
                {
                    index = value; 
                    elements.ForEach(element => element.Order.Y = index);
                }
            }
        }

        /// <summary>
        /// Out-of-range positions read as null, and writes to them are ignored; a write replaces
        /// the entry without touching the new element's Order or the same-type flag.
        /// </summary>
        public IElement this[int zOrder] 
        {
            get
            {
                IElement element = null;

                if (zOrder >= 0 && zOrder < elements.Count)
                {
                    element = elements[zOrder];
                }

                return element;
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

        public ElementList()
        {
            elements = new List<IElement>();
        }

        /// <summary>
        /// A null element gives an empty list instead of throwing.
        /// </summary>
        public ElementList(IElement element)
            :this()
        {
            if (element != null)
            {
                Append(element);
            }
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
                // UpdateElementType runs before Add, so it sees the old Count; Z is then Count-1,
                // the new last position, e.g. the third append gets Z 2.
                element.Order.Z = Count-1;
                element.Order.Y = index;
            }
        }

        public void Remove(IElement element)
        {
            if(element != null)
            {
                // Elements after the removed one keep the Order.Z they already had; nothing is
                // renumbered.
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
            // Only positions 0 to Count-1 are accepted, so inserting into an empty list or at the
            // end is ignored and Append must be used there; only the inserted element gets a new
            // Z, and the elements it pushes back keep their old one.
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
            return element != null && elements.Contains(element);
        }

        public IElement Find(Predicate<IElement> match)
        {
            return elements.Find(match);
        }

        /// <summary>
        /// Yields straight from the backing list, so changing the list during enumeration makes the
        /// List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<IElement> GetEnumerator()
        {
            foreach (var element in elements)
            {
                yield return element;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void UpdateElementType(IElement element)
        {
            // Compares only with the previously added element; once a mismatch clears the flag it
            // stays false, so types A, B, B end with false.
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
    }
}
