/*
 * Static helpers for link element views, with no shared state between methods. They count the link
 * elements and sub-elements that are not hidden, select the view bound to one element inside a
 * measurement layer while clearing other selections, and ask a thresholds validator whether an
 * element or an element/sub-element pair has any reports.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;

namespace Ralsanex.Renderer.Olm
{
    internal static class LinkViewHelper
    {
        /// <summary>
        /// Counts the elements whose Hidden flag is false; an empty collection gives 0, and three
        /// elements with one hidden give 2.
        /// </summary>
        public static int CountNbDisplayedElements(LinkElementCollection linkElements)
        {
            var nbElements = 0;
            foreach(var linkElement in linkElements)
            {
                if (!linkElement.Hidden)
                {
                    ++nbElements;
                }
            }
            return nbElements;
        }

        /// <summary>
        /// Same count applied to the element's sub-elements.
        /// </summary>
        public static int CountNbDisplayedSubElements(LinkElement element)
        {
            var nbSubElements = 0;
            foreach (var subLinkElement in element.SubLinkElements)
            {
                if (!subLinkElement.Hidden)
                {
                    ++nbSubElements;
                }
            }
            return nbSubElements;
        }

        /// <summary>
        /// Only the direct child layers of measurementLayer that implement ISelectable are scanned.
        /// A layer of type G is searched one level down for S views, and any other layer is checked
        /// as an L view. A match means the view's Element is the same reference as element; if
        /// several views match, the last one found wins. Every other selected view seen is
        /// collected for deselection.
        /// </summary>
        public static bool SelectElement<G, L, S>(Layer measurementLayer, BaseLinkElement element)
            where G : Layer
            where L : class, IElement<LinkElement>
            where S : class, IElement<SubLinkElement>
        {
            ISelectable elementView = null;
            var selectedViews = new List<ISelectable>();
            foreach (var layer in measurementLayer.Layers.OfType<ISelectable>())
            {
                var groupLayer = layer as G;
                if (groupLayer == null)
                {
                    var linkElementView = layer as L;
                    if (linkElementView != null && linkElementView.Element == element)
                    {
                        elementView = layer;
                    }
                    else if (layer.Selected)
                    {
                        selectedViews.Add(layer);
                    }
                }
                else
                {
                    foreach (var subLinkElementView in groupLayer.Layers.OfType<S>())
                    {
                        if (subLinkElementView.Element == element)
                        {
                            elementView = subLinkElementView;
                        }
                        else if (subLinkElementView.Selected)
                        {
                            selectedViews.Add(subLinkElementView);
                        }
                    }
                }
            }
            // Selection changes only when a matching view exists and is visible; otherwise nothing
            // is deselected and the current selection stays as it is.
            if (elementView != null && ((Layer)elementView).Visible)
            {
                elementView.Selected = true;
                foreach (var selectedView in selectedViews)
                {
                    selectedView.Selected = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Link-only overload that passes a null sub-element, so the single-element report lookup
        /// is used.
        /// </summary>
        public static bool HasDiagnostics(ThresholdsValidator thresholdsValidator, LinkElement linkElement)
        {
            return HasDiagnostics(thresholdsValidator, linkElement, null);
        }

        public static bool HasDiagnostics(ThresholdsValidator thresholdsValidator, LinkElement linkElement, SubLinkElement subLinkElement)
        {
            // A null validator or a null linkElement gives false, and so does a sub-element passed
            // without its link element, because reports stays null.
            LinkReportCollection reports = null;
            if (thresholdsValidator == null)
            {
                return false;
            }

            if ((subLinkElement != null) && (linkElement != null))
            {
                reports = thresholdsValidator.GetLinkReports(linkElement, subLinkElement);
            }
            else if (linkElement != null)
            {
                reports = thresholdsValidator.GetLinkReports(linkElement);
            }
            // True only for a non-null report collection with at least one entry.
            return reports != null && reports.Count > 0;
        }
    }
}
