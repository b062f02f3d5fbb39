/*
 * Classifies an element's place in a sequence with First, Last and Middle flags and keeps its
 * index in ExactPosition. One constructor uses only the index and the count. The other also
 * requires the parent's position to carry First or Last before a child can, so a sub-element
 * counts as first only inside a first group. ApplyExceptions then overrides the flags based on the
 * element's type and status.
 */
using Ralsanex.Olm;

namespace Ralsanex.Renderer.Olm.Models
{
	public class LinkElementPosition
	{
		public Position RelativePosition { get; private set; }
		public int ExactPosition { get; set; }
		
		public LinkElementPosition(BaseLinkElement element, LinkElementPosition parentPosition, int position, int elementCount)
		{		
			ExactPosition = position;
			// E.g. child index 0 of 3 inside a parent marked Middle gets no First flag and falls
			// through to Middle.
			if (position == 0 && parentPosition.RelativePosition.HasFlag(Position.First))
				RelativePosition |= Position.First;
			if (position == elementCount-1 && parentPosition.RelativePosition.HasFlag(Position.Last))
				RelativePosition |= Position.Last;
			// Middle is set only when neither end flag applied.
			if (RelativePosition == Position.None)
				RelativePosition |= Position.Middle;
			
			ApplyExceptions(element);
		}

        public LinkElementPosition(BaseLinkElement element, int position, int elementCount)
        {
            ExactPosition = position;
            // A lone element, index 0 of a count of 1, gets both First and Last here.
            if (position == 0)
                RelativePosition |= Position.First;
            if (position == elementCount - 1)
                RelativePosition |= Position.Last;
            if (RelativePosition == Position.None)
                RelativePosition |= Position.Middle;

            ApplyExceptions(element);
        }

		private void ApplyExceptions(BaseLinkElement element)
        {
            // Set for a LinkElement that has sub-elements; the last two rules below apply only
            // when it is false.
            bool fibers = false;
            var vLinkElement = element as LinkElement;
            if (vLinkElement != null && vLinkElement.SubLinkElements.Count > 0)
            {
                fibers = true;
            }

            // Rules are checked in order and the first match wins: fiber sections are always
            // Middle, and test cords at a link start or end become MiddleFirst, MiddleLast or
            // Middle. For elements without sub-elements, a link end with AXS that is not Middle
            // becomes Last, and one flagged both First and Last becomes Last.
            if (element.Type == LinkElementType.FiberSection)
                RelativePosition = Position.Middle;
            else if (element.Type == LinkElementType.TestCord 
                && (((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart) || ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)))
            {
                if (RelativePosition.HasFlag(Position.First))
                    RelativePosition = Position.MiddleFirst;
                else if (RelativePosition.HasFlag(Position.Last))
                    RelativePosition = Position.MiddleLast;
                else
                    RelativePosition = Position.Middle;
            }
            else if (!fibers && ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd) && ((element.Status & LinkElementStatus.AXS) == LinkElementStatus.AXS) && !RelativePosition.HasFlag(Position.Middle))
                RelativePosition = Position.Last;
            else if (!fibers && RelativePosition.HasFlag(Position.First) && RelativePosition.HasFlag(Position.Last))
                RelativePosition = Position.Last;
        }
    }
}
