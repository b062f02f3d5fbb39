using System;
using System.Collections.Generic;

namespace Ralsanex.Umm
{
    /// <summary>
    /// It is a base class for procesisng Ralsanex Universal Optical objects. It keeps track of the
    /// elements already visited so that a visitor does not traverse the same element twice.
    /// </summary>
    public class OpticalVisitorBase
    {
        /// <summary>
        /// Records one element together with the type it was visited as, so the same object seen as
        /// two different interfaces counts as two visits.
        /// </summary>
        private class VisitedElement
        {
            private IOpticalElement element;
            private Type type;

            internal VisitedElement(IOpticalElement pElement, Type pType)
            {
                element = pElement;
                type = pType;
            }

            internal IOpticalElement Element
            {
                get { return element; }
            }

            internal Type Type
            {
                get { return type; }
            }
        }

        /// <summary>
        /// One list per nesting level; Enter pushes a level and Visited pops it, so every Enter
        /// must be paired with exactly one Visited.
        /// </summary>
        private Stack<List<VisitedElement>> visitedStack = new Stack<List<VisitedElement>>();

        /// <summary>
        /// It Creates a <see cref="OpticalVisitorBase"/> object.
        /// </summary>
        public OpticalVisitorBase()
        {
        }

        /// <summary>
        /// Determines whether the given element, seen as type <paramref name="pType"/>, has not yet
        /// been visited at the current level.
        /// </summary>
        /// <param name="pElement">A <see cref="IOpticalElement"/> to check.</param>
        /// <param name="pType">A <see cref="Type"/> to check.</param>
        /// <returns><see langword="false"/> if the element is null or was already visited; otherwise, <see langword="true"/>.</returns>
        protected bool CanVisit(IOpticalElement pElement, Type pType)
        {
            if (pElement == null)
            {
                return false;
            }

            bool canVisit = true;
            // With no level entered yet, every non-null element may be visited.
            if (visitedStack.Count > 0)
            {
                Predicate<VisitedElement> pred =
                    delegate(VisitedElement pVE)
                    {
                        // Identity, not Equals, decides whether an element was seen, so equal but
                        // distinct objects are each visited.
                        return object.ReferenceEquals(pVE.Element, pElement) && (pVE.Type == pType);
                    };
                // Only the top level is searched, so an element seen at another nesting level can
                // be visited again here.
                canVisit = (!visitedStack.Peek().Exists(pred));
            }

            return canVisit;
        }

        /// <summary>
        /// It starts a new level of visited elements.
        /// </summary>
        protected void Enter()
        {
            visitedStack.Push(new List<VisitedElement>());
        }

        /// <summary>
        /// It indicates that an <see cref="IOpticalElement"/> object has been visited to the
        /// <see cref="OpticalVisitorBase"/> object.
        /// </summary>
        /// <param name="pElement">A reference to the visitable element.</param>
        /// <param name="pType">The type of the visitable element.</param>
        protected void Visited(IOpticalElement pElement, Type pType)
        {
            // Popping first discards the child level and then records the element in its parent's
            // level, making it a visited sibling there.
            visitedStack.Pop();
            // For the outermost element no parent level remains, so it is not recorded anywhere.
            if (visitedStack.Count > 0)
            {
                visitedStack.Peek().Add(new VisitedElement(pElement, pType));
            }
        }
    }
}
