using System;
using System.Linq;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    public class LinkViewDataModel
    {
        private readonly ElementLinkedList elementsLinkedList;

        public ElementLinkedList ElementsLinkedList
        {
            get
            { 
                return elementsLinkedList;
            }
        }

        public LinkViewDataModel()
        {
            elementsLinkedList = new ElementLinkedList();
        }

        public void SetLinkedElement(ElementList elements)
        { 
            elementsLinkedList.Append(elements);
        }

        /// <summary>
        /// Returns the first list holding the element itself, or holding a sub element whose own
        /// slot in its group holds it; null when nothing matches.
        /// </summary>
        public ElementList FindElement(BaseLinkElement baseLinkElement)
        {
            foreach(var elts in ElementsLinkedList)
            {
                foreach (var elt in elts)
                {
                    if (elt.OriginalLinkElement == baseLinkElement)
                        return elts;
                    
                    if (elt.IsSubElement && elt.GroupElement != null)
                    {
                        // Only the slot at SubElementIndexInGroup can match, so the other sub link
                        // elements of the group never select this list.
                        for (int i = 0; i < elt.GroupElement.SubLinkElements.Count; i++)
                        {
                            if (i == elt.SubElementIndexInGroup && elt.GroupElement.SubLinkElements[i] == baseLinkElement)
                            {
                                return elts;
                            }
                        }
                    }
                }
            }

            return null;
        }

        public void FindFiberSectionElements(OlmFiberSection olmFiberSection, out ElementList previousElement, out ElementList currentElement)
        {
            previousElement = null;
            currentElement = null;
            // Matches when the element, or its group for a sub element, has the given section as
            // its previous visible fiber section.
            Func<IElement, ElementList, ElementList> findFibersectionElement = (element, elementList) =>
                {
                    if( (element.IsSubElement && element.GroupElement != null && element.GroupElement.PreviousFiberSectionVisible == olmFiberSection) ||
                        element.OriginalLinkElement.PreviousFiberSectionVisible == olmFiberSection)
                    {
                        return elementList;
                    }

                    return null;
                };


            for (int i = 0; i < ElementsLinkedList.Count;i++ )
            {
                for (int j = 0; j < ElementsLinkedList[i].Value.Count; j++)
                {
                    // The list being scanned is reported as the previous element even when the
                    // match is found in the next list.
                    previousElement = ElementsLinkedList[i].Value;

                    IElement element = ElementsLinkedList[i].Value[j];

                    currentElement = findFibersectionElement(element, ElementsLinkedList[i].Value);

                    if (currentElement != null)
                        return;
                    
                    //If this is the last element in this list of elements and we havent found the previous fibersection yet...
                    if (currentElement == null && j == ElementsLinkedList[i].Value.Count-1)
                    {
                        var index = i + 1;
                        
                        if (index < ElementsLinkedList.Count)
                        {
                            //Find next list of elements and find the previous fibersection
                            //we dont need to go more than 2 levels below in the linkedlist
                            for (int k = 0; k < ElementsLinkedList[index].Value.Count; k++)
                            {
                                currentElement = findFibersectionElement(ElementsLinkedList[index].Value[k], ElementsLinkedList[index].Value);

                                if (currentElement != null)
                                    return;
                            }
                        }
                    }
                }
            }

            // Without a match both outputs end null.
            if (currentElement == null)
            {
                previousElement = null;
            }
        }

        /// <summary>
        /// The elements will display the correct stuff but the Indexes of the elements will not reflect the number of OlmLinkElement
        /// thus we need a method to find an original OLmLinkelement from an index.
        /// Consequently, we need to go thru each element till we find the correct one.
        /// </summary>
        public BaseLinkElement GetOriginalLinkElement(int elementIndex)
        {
            // The loop index counts original link elements, so a group list advances it by its sub
            // element count; with a group of 3 at the first list, index 1 to 3 maps to that
            // group's sub elements 1 to 2 after position 0.
            for (int index = 0; (index <= elementIndex) && (index < ElementsLinkedList.Count); index++)
            {
                ElementList elementList = ElementsLinkedList[index].Value;
                // Reads the first element without checking Count, so an empty list here would fail
                // before the Count test below.
                if (elementList[0].GroupElement != null)
                { 
                    //Check to see if we are inside the count of the number of sublinkelements
                    if(index + elementList[0].GroupElement.SubLinkElements.Count - 1 >= elementIndex)
                    { 
                        return elementList[0].GroupElement.SubLinkElements[elementIndex - index];
                    }
                    //We need to increment the index since we have not found the correct element yet.
                    index += elementList[0].GroupElement.SubLinkElements.Count - 1;
                }
                else if (elementList.Index == elementIndex && elementList.Count > 0)
                { 
                    return elementList[0].OriginalLinkElement;
                }
            }
            return null;
        }
    }
}
