using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Pair up a group element with one of its sub element
    /// </summary>
    public struct LinkElementPair
    {
        /// <summary>
        /// Sub link element in the group element
        /// </summary>
        public BaseLinkElement LinkElement;

        /// <summary>
        /// Group of a sub element
        /// </summary>
        public LinkElement GroupElement;

        /// <summary>
        /// Instantiate a link element pair
        /// </summary>
        /// <param name="elementPair">Link element pair to copy</param>
        public LinkElementPair(LinkElementPair elementPair)
        {
            this.GroupElement = elementPair.GroupElement;
            this.LinkElement = elementPair.LinkElement;
        }

        /// <summary>
        /// Instantiate a link element pair
        /// </summary>
        /// <param name="group">Group link element</param>
        /// <param name="subElement">Sub link elements</param>
        public LinkElementPair(LinkElement group, BaseLinkElement subElement)
        {
            this.GroupElement = group;
            this.LinkElement = subElement;
        }

        /// <summary>
        /// Instantiate a link element pair holding a group link element
        /// </summary>
        /// <param name="element">Group link element</param>
        public LinkElementPair(LinkElement element)
        {
            // A plain group pairs with itself. IsGroup is false when the group has no sub
            // elements.
            this.GroupElement = element;
            this.LinkElement = element;
        }

        /// <summary>
        /// Position of the element
        /// </summary>
        public double Position
        {
            get
            {
                if (this.LinkElement == null)
                    return double.NaN;
                return this.LinkElement.Position;
            }
        }

        /// <summary>
        /// The link element pair contains a group link element
        /// </summary>
        public bool IsGroup
        {
            get
            {
                // A group with no sub elements counts as a plain element. In that case LinkElement
                // equals GroupElement.
                return GroupElement != null && GroupElement.SubLinkElements.Count > 0;
            }
        }

        /// <summary>
        /// Indicates that the element is the first sub link element in a group
        /// </summary>
        public bool IsFirstSubOfAGroup
        {
            get
            {
                return GroupElement != null && GroupElement.SubLinkElements.Count > 0 && GroupElement.SubLinkElements[0] == this.LinkElement;
            }
        }

        /// <summary>
        /// Clear the pair
        /// </summary>
        public void Clear()
        {
            GroupElement = null;
            LinkElement = null;
        }

        /// <summary>
        /// Obtain the previous element from a collection
        /// </summary>
        /// <param name="linkElements">Collection of link element to search</param>
        /// <returns>A pair structure structure with null LinkElement if no match</returns>
        public LinkElementPair GetPreviousElement  (LinkElementCollection linkElements)
        {
            // The default pair, with both fields null, is the "no element" result.
            LinkElementPair previous = new LinkElementPair();
            if (this.IsGroup)
            {
                int groupIndex = linkElements.IndexOf(this.GroupElement);
                if (groupIndex < 0)
                    return previous;

                // For a group pair, LinkElement must be one of its sub elements. If the group
                // element itself is passed, IndexOf gets null and returns an empty result.
                int subIndex = this.GroupElement.SubLinkElements.IndexOf(this.LinkElement as SubLinkElement);
                if (subIndex < 0)
                    return previous;

                if (subIndex > 0)
                {
                    previous.GroupElement = this.GroupElement;
                    previous.LinkElement = this.GroupElement.SubLinkElements[subIndex - 1];
                }

                else if (groupIndex > 0)
                {
                    // Stepping back into a previous group lands on its last sub element, so a walk
                    // visits sub elements rather than group headers.
                    previous.GroupElement = linkElements[groupIndex - 1];
                    previous.LinkElement = previous.GroupElement;
                    if (previous.IsGroup)
                        previous.LinkElement = previous.GroupElement.SubLinkElements[previous.GroupElement.SubLinkElements.Count - 1];
                }
            }
            else
            {
                int groupIndex = linkElements.IndexOf(this.GroupElement);
                // Index 0 has no predecessor, and a negative index means the element is not in the
                // collection. Both give an empty pair.
                if (groupIndex <= 0)
                    return previous;

                previous.GroupElement = linkElements[groupIndex - 1];
                previous.LinkElement = previous.GroupElement;
                if (previous.IsGroup)
                    previous.LinkElement = previous.GroupElement.SubLinkElements[previous.GroupElement.SubLinkElements.Count - 1];

            }
            return previous;
        }

        /// <summary>
        /// Obtain the next element from a collection
        /// </summary>
        /// <param name="linkElements">Collection of link element to search</param>
        /// <returns>A pair structure structure with null LinkElement if no match</returns>
        public LinkElementPair GetNextElement(LinkElementCollection linkElements)
        {
            LinkElementPair next = new LinkElementPair();
            if (this.IsGroup)
            {
                int groupIndex = linkElements.IndexOf(this.GroupElement);
                if (groupIndex < 0)
                    return next;
                // This has the same requirement as GetPreviousElement: LinkElement must be a sub
                // element of GroupElement, or the result is empty.
                int subIndex = this.GroupElement.SubLinkElements.IndexOf(this.LinkElement as SubLinkElement);
                if (subIndex < 0)
                    return next;

                // Group and sub item

                if (subIndex < this.GroupElement.SubLinkElements.Count - 1)
                {
                    next.GroupElement = this.GroupElement;
                    next.LinkElement = this.GroupElement.SubLinkElements[subIndex + 1];
                    return next;
                }
                // Last sub item, next element
                else if (groupIndex < linkElements.Count - 1)
                {
                    next.GroupElement = linkElements[groupIndex + 1];
                    next.LinkElement = next.GroupElement;
                    if (next.IsGroup)
                        next.LinkElement = next.GroupElement.SubLinkElements[0];
                }
            }
            else
            {
                int groupIndex = linkElements.IndexOf(this.GroupElement);
                // Return an empty pair both for the last element and for an element not found in
                // the collection.
                if (groupIndex < 0 || groupIndex >= linkElements.Count - 1)
                    return next;

                next.GroupElement = linkElements[groupIndex + 1];
                next.LinkElement = next.GroupElement;

                if (next.IsGroup)
                    next.LinkElement = next.GroupElement.SubLinkElements[0];
            }

            return next;
        }

        /// <summary>
        /// Change the current element to the next element from a collection
        /// </summary>
        /// <param name="linkElements">Collection of link element to search</param>
        /// <returns>True if there is another element, false and not change when LinkElement is null</returns>
        public bool SetToNextElement (LinkElementCollection linkElements)
        {
            // The pair is replaced even when no next element exists, so afterwards it is empty and
            // cannot continue the walk.
            this = this.GetNextElement(linkElements);
            return this.LinkElement != null;
        }

        /// <summary>
        /// Returns the starting point of a forward walk: the first sub element of the first group,
        /// or the first element itself. For an empty collection it returns the empty pair.
        /// </summary>
        public static LinkElementPair GetFirstElement(LinkElementCollection linkElements)
        {
            LinkElementPair element = new LinkElementPair();
            if (linkElements.Count > 0)
            {
                element.GroupElement = linkElements[0];
                if (element.GroupElement.SubLinkElements.Count > 0)
                    element.LinkElement = element.GroupElement.SubLinkElements[0];
                else
                    element.LinkElement = linkElements[0];
            }
            return element;
        }

        /// <summary>
        /// Identify the pair for a link element in a link element collection
        /// </summary>
        /// <param name="linkElement">Link element from which to extract the pair</param>
        /// <param name="linkElements">Link element collection from which to extract the pair</param>
        /// <returns>Returns an empty pair if the link element is not contained in the collection</returns>
        static internal LinkElementPair IdentifyElementInCollection(BaseLinkElement linkElement, LinkElementCollection linkElements)
        {
            LinkElementPair pair = new LinkElementPair();

            if (linkElements.Count == 0)
                return pair;

            // Top-level elements are found by IndexOf. Sub elements need a scan because their
            // group is not stored on them here.
            if (!BaseLinkElement.IsSub(linkElement))
            {
                var group = linkElement as LinkElement;
                if (linkElements.IndexOf(group) < 0)
                    return pair;

                pair.GroupElement = group;
                pair.LinkElement = group;
            }
            else
            {
                foreach (var group in linkElements)
                {
                    foreach (var subElement in group.SubLinkElements)
                    {
                        // Reference comparison is forced so an overloaded equality operator cannot
                        // match a different instance.
                        if ((object)subElement == (object)linkElement)
                        {
                            pair.LinkElement = linkElement;
                            pair.GroupElement = group;
                            return pair;
                        }
                    }
                }
            }

            return pair;
        }
    }
}
