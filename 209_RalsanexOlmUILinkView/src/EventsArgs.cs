/*
 * Event argument types for dropping an element and for selecting a section of a fiber link. The
 * section-selected arguments keep the raw internal elements and also expose typed public views.
 * Each constructor checks the runtime type and fills either the IElement members or the IEvent
 * members, leaving the other family null. One constructor takes whole current and previous lists,
 * the other a single current and previous element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Carries the dropped element's node, which can be set only inside the assembly.
    /// </summary>
    public class FiberElementDroppedEventArgs : EventArgs
    {
        internal Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode ElementNode
        {
            get; set;
        }
    }
    public class FiberSectionSelectedEventArgs : EventArgs
    {
        #region Internal Properties & Fields

        internal Point SectionLocation { get; set; }

        internal Size SectionSize { get; set; }

        internal Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList CommonCurrentElements { get; set; }

        internal Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList CommonPreviousElements { get; set; }

        internal Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement CommonCurrentElement { get; set; }

        internal Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement CommonPreviousElement { get; set; }

        #endregion Internal Properties & Fields

        #region Public Properties & Fields

        public IElement CurrentElement { get; internal set; }

        public IElement PreviousElement { get; internal set; }

        internal VisibleRange VisibleRange { get; set; }

        public List<IElement> CurrentElements { get; internal set; }

        public List<IElement> PreviousElements { get; internal set; }

        public List<IEvent> CurrentEvents { get; internal set; }

        public List<IEvent> PreviousEvents { get; internal set; }

        public IEvent CurrentEvent { get; set; }

        public IEvent PreviousEvent { get; set; }
        

        /// <summary>
        /// Starts at double.MinValue and keeps it until a position is assigned from inside the
        /// assembly.
        /// </summary>
        public double Position { get; internal set; } = double.MinValue;
        #endregion Public Properties & Fields

        #region Constructor & Destructor

        /// <summary>
        /// The raw lists are stored unchanged; the typed lists stay null when a list is empty or
        /// its first item is neither an IElement nor an IEvent.
        /// </summary>
        public FiberSectionSelectedEventArgs(Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList currentElements, Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList previousElements)
        {
            CommonCurrentElements = currentElements;
            CommonPreviousElements = previousElements;

            //Convert to IEvent and IEelement respectively
            if (currentElements.Count > 0)
            {
                // Only the first item picks the family; any later item of the other type goes into
                // the list as null through the as cast.
                if (currentElements[0] is IElement)
                {
                    CurrentElements = new List<IElement>();
                    foreach (Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement gElement in currentElements)
                    {
                        CurrentElements.Add(gElement as IElement);
                    }
                }
                else if (currentElements[0] is IEvent)
                {
                    CurrentEvents = new List<IEvent>();
                    foreach (Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement gEvent in currentElements)
                    {
                        CurrentEvents.Add(gEvent as IEvent);
                    }
                }
            }

            // The previous list is classified on its own, so current can give elements while
            // previous gives events.
            if (previousElements.Count > 0)
            {
                if (previousElements[0] is IElement)
                {
                    PreviousElements = new List<IElement>();
                    foreach (Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement gElement in previousElements)
                    {
                        PreviousElements.Add(gElement as IElement);
                    }
                }
                else if (previousElements[0] is IEvent)
                {
                    PreviousEvents = new List<IEvent>();
                    foreach (Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement gEvent in previousElements)
                    {
                        PreviousEvents.Add(gEvent as IEvent);
                    }
                }
            }
        }

        /// <summary>
        /// The family is chosen from the current element only; the previous element is cast to that
        /// family and becomes null if it does not match.
        /// </summary>
        public FiberSectionSelectedEventArgs(Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement currentelement, Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement previouselement)
        {
            CommonCurrentElement = currentelement;
            CommonPreviousElement = previouselement;

            // A null current element matches neither branch, leaving all four typed single-item
            // properties null.
            if (CommonCurrentElement is IElement)
            {
                CurrentElement = currentelement as IElement;
                PreviousElement = previouselement as IElement;
            }
            else if (CommonCurrentElement is IEvent)
            {
                CurrentEvent = currentelement as IEvent;
                PreviousEvent = previouselement as IEvent;
            }
        }
        #endregion Constructor & Destructor
    }
}
