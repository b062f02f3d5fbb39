// The element searches that files of this library call on a link element collection itself
// (linkElements.GetElementByType(type)) where LinkElementCollectionTools declares them taking the collection: these hand
// on to them.
using System.Collections.Generic;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class LinkElementCollectionExtensions
    {
        internal static IEnumerable<LinkElement> GetHrdEnumeratorInLinkElements(this LinkElementCollection linkElements)
        {
            return LinkElementCollectionTools.GetHrdEnumeratorInLinkElements(linkElements);
        }

        internal static LinkElementPair GetLinkStartElement(this LinkElementCollection linkElements)
        {
            return LinkElementCollectionTools.GetLinkStartElement(linkElements);
        }

        internal static LinkElementPair GetElementByStatus(this LinkElementCollection linkElements, LinkElementStatus status)
        {
            return LinkElementCollectionTools.GetElementByStatus(linkElements, status);
        }

        internal static LinkElementPair GetElementByEventStatus(this LinkElementCollection linkElements, EventStatus status)
        {
            return LinkElementCollectionTools.GetElementByEventStatus(linkElements, status);
        }

        internal static LinkElementPair GetElementByType(this LinkElementCollection linkElements, LinkElementType type)
        {
            return LinkElementCollectionTools.GetElementByType(linkElements, type);
        }

        internal static LinkElementPair GetElementById(this LinkElementCollection linkElements, string id)
        {
            return LinkElementCollectionTools.GetElementById(linkElements, id);
        }
    }
}
