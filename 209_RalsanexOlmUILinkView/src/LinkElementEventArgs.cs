using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Contains all data required to allow a subscriber of the <see cref="LinkViewControl.LinkedElementSelected"/>,
    /// <see cref="LinkViewControl.LinkElementControlMouseDown"/>,<see cref="LinkViewControl.LinkElementControlMouseUp"/> etc <see cref="EventHandler"/> to discover which
    /// Element has been selected and determine if it is able to infer additional Link View Visibility.
    /// </summary>
    public class LinkElementEventArgs : EventArgs
    {
        internal Point ElementLocation { get; set; }
        internal Size ElementSize { get; set; }
        /// <summary>
        /// Exposes the Element Objects data through the <see cref="Elements"/> or <see cref="Events"/>
        /// properties
        /// </summary>
        internal FastReporter.LinkViewData.LinkViewData.ElementList CurrentElements { get; set; }
        internal Olm.UI.LinkView.LinkViewData.IBaseElement CurrentElement { get; set; }
        internal VisibleRange VisibleRange { get; set; }
        public List<IElement> Elements { get; internal set; }
        public IElement Element { get; internal set; }
        public List<IEvent> Events { get; set; }
        public IEvent Event { get; set; }

        public LinkElementEventArgs(FastReporter.LinkViewData.LinkViewData.ElementList elements)
        {
            this.CurrentElements = elements;

            // With an empty list neither Elements nor Events is set, so both stay null; only
            // CurrentElements is filled.
            if (elements.Count > 0)
            {
                // The type of the first item alone decides whether the list is treated as elements
                // or events, so a list mixing both kinds is never split.
                if (elements[0] is IElement)
                {
                    this.Elements = new List<IElement>();

                    foreach (Olm.UI.LinkView.LinkViewData.IBaseElement element in elements)
                    {
                        // The "as" cast yields null for any item that is not an IElement, so
                        // Elements keeps the full count and may hold null entries.
                        this.Elements.Add(element as IElement);
                    }
                }
                else if (elements[0] is IEvent)
                {
                    this.Events = new List<IEvent>();

                    foreach (Olm.UI.LinkView.LinkViewData.IBaseElement element in elements)
                    {
                        // Likewise, items that are not IEvent are added as null, keeping Events
                        // aligned index for index with CurrentElements.
                        this.Events.Add(element as IEvent);
                    }
                }
            }
        }
        public LinkElementEventArgs(Olm.UI.LinkView.LinkViewData.IBaseElement element)
        {
            this.CurrentElement = element;

            // Exactly one of Element or Event is set; if the item is neither, both stay null and
            // only CurrentElement holds it.
            if (element is IElement)
            {
                this.Element = (element as IElement);
            }
            else if (element is IEvent)
            {
                this.Event = (element as IEvent);
            }
        }
    }
}
