/*
 * Copies per-event MultiPulseData from one collection of link elements onto another, and checks
 * whether a custom element appears in a measurement's link elements. SetLinkAndEubLinkElement
 * pairs each current element with a source element through GetSourceElement and copies the data
 * event by event. It then pairs their sub-elements through GetSourceSubElement.
 * CheckIfElementExist reads the link elements from the measurement's reader object and searches
 * them by name and type. All members are static and keep no state between calls.
 */
using System;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.BindingClasses;
using Ralsanex.FastReporter.Common.Calculation;
using Ralsanex.FastReporter.Common.Exceptions;
using Ralsanex.FastReporter.Common.Factories;
using Ralsanex.FastReporter.Common.RuntimeClasses;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using SettingsManagerV2 = Ralsanex.FastReporter.OLMPlug.Classes.SettingsManagerV2;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    public class OlmBaseService
    {
        /// <summary>
        /// Sets to the actual linkElements the Multi Pulse data.
        /// </summary>
        public static void SetLinkAndEubLinkElement(LinkElementCollection sourceLinkElement, LinkElementCollection currentLinkElements)
        {
            // A null target collection leaves nothing to update. A null source collection makes
            // GetSourceElement return null, so no element is touched.
            if (currentLinkElements != null)
            {
                foreach (LinkElement sourceLinkElementData in currentLinkElements)
                {
                    // Elements are paired by Position only, so a current element with no source
                    // element at the same Position keeps its own MultiPulseData.
                    var refElement = GetSourceElement(sourceLinkElementData, sourceLinkElement);
                    if (refElement != null)
                    {
                        // Events are matched by list index, not by any event key. Event 0 of the
                        // current element takes the data of event 0 of the source element, event 1
                        // takes that of event 1, and so on.
                        for (int indexLinkElementPhysicalEvent = 0; indexLinkElementPhysicalEvent < sourceLinkElementData.PhysicalEvents.Count; indexLinkElementPhysicalEvent++)
                        {
                            if (sourceLinkElementData.PhysicalEvents != null && refElement.PhysicalEvents != null)
                            {
                                sourceLinkElementData.PhysicalEvents[indexLinkElementPhysicalEvent].MultiPulseData = refElement.PhysicalEvents[indexLinkElementPhysicalEvent].MultiPulseData;
                            }
                        }

                        foreach (var subLinkElementData in sourceLinkElementData.SubLinkElements)
                        {
                            // Within the matched source element, sub-elements are paired by both
                            // Position and Status, so a sub-element whose status differs from the
                            // source one goes to the branch below.
                            var refSubElement = GetSourceSubElement(subLinkElementData, refElement);
                            if (refSubElement != null)
                            {
                                for (int indexSubElePhyEvent = 0, count = subLinkElementData.PhysicalEvents.Count; indexSubElePhyEvent < count; indexSubElePhyEvent++)
                                {
                                    if (subLinkElementData.PhysicalEvents != null && refSubElement.PhysicalEvents != null)
                                    {
                                        subLinkElementData.PhysicalEvents[indexSubElePhyEvent].MultiPulseData = refSubElement.PhysicalEvents[indexSubElePhyEvent].MultiPulseData;
                                    }
                                }
                            }
                            else if ((subLinkElementData.Status & LinkElementStatus.Deleted) != LinkElementStatus.Deleted)
                            {
                                // When no source sub-element matches and this one is not flagged
                                // Deleted, it takes its data from the parent source element's own
                                // events, again by index. The bound check skips indices past the
                                // source's event count. Deleted sub-elements without a match are
                                // left unchanged.
                                for (int indexSubElePhyEvent = 0, count = subLinkElementData.PhysicalEvents.Count; indexSubElePhyEvent < count; indexSubElePhyEvent++)
                                {
                                    if (subLinkElementData.PhysicalEvents != null && refElement.PhysicalEvents != null && indexSubElePhyEvent < refElement.PhysicalEvents.Count)
                                    {
                                        subLinkElementData.PhysicalEvents[indexSubElePhyEvent].MultiPulseData = refElement.PhysicalEvents[indexSubElePhyEvent].MultiPulseData;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one link element, or one of its sub-elements, has both the same
        /// CustomElementName and the same Type as the custom element.
        /// </summary>
        public static bool CheckIfElementExist(CustomElement custom, IMeasurement measurement)
        {
            bool result = false;
            LinkElementCollection linkElements = null;
            // Only OlmMeasurement and OlmBidirectionalMeasurement readers supply link elements
            // here, so any other reader, or a null collection, gives false.
            switch (measurement.MeasurementReaderObject)
            {
                case OlmMeasurement olmMeasurement:
                    linkElements = olmMeasurement.LinkElements;
                    break;
                case OlmBidirectionalMeasurement bidirectionalMeasurement:
                    linkElements = bidirectionalMeasurement.LinkElements;
                    break;
            }

            if (linkElements == null)
            {
                return false;
            }

            foreach (var linkElem in linkElements)
            {
                // An element without sub-elements is compared directly. An element with
                // sub-elements is matched only through them, so its own name and type are never
                // checked.
                if (linkElem.SubLinkElements.Count <= 0)
                {
                    if (linkElem.CustomElementName != custom.Name || linkElem.Type != custom.Type)
                    {
                        continue;
                    }

                    result = true;
                    break;
                }
                else
                {
                    if (linkElem.SubLinkElements.Any(subElement => subElement.CustomElementName == custom.Name && subElement.Type == custom.Type))
                    {
                        result = true;
                    }
                }

                if (result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first source element whose Position equals the current element's. It returns
        /// null when either argument is null or no Position matches, and with duplicate Positions
        /// the earliest one wins.
        /// </summary>
        private static LinkElement GetSourceElement(LinkElement currentLinkElement, LinkElementCollection sourceLinkElements)
        {
            LinkElement refElement = null;
            if (sourceLinkElements != null)
            {
                foreach (LinkElement nextSourceLinkElement in sourceLinkElements)
                {
                    if (currentLinkElement != null && nextSourceLinkElement.Position == currentLinkElement.Position)
                    {
                        refElement = nextSourceLinkElement;
                        break;
                    }
                }
            }

            return refElement;
        }

        /// <summary>
        /// Same search among the source element's sub-elements, except that both Position and
        /// Status must be equal. It returns null when nothing matches or either argument is null.
        /// </summary>
        private static SubLinkElement GetSourceSubElement(SubLinkElement currentSubLinkElement, LinkElement sourceElement)
        {
            SubLinkElement refSubElement = null;
            if (sourceElement != null)
            {
                foreach (var subLinkElementData in sourceElement.SubLinkElements)
                {
                    if (currentSubLinkElement != null && (subLinkElementData.Position == currentSubLinkElement.Position
                                                          && subLinkElementData.Status == currentSubLinkElement.Status))
                    {
                        refSubElement = subLinkElementData;
                        break;
                    }
                }
            }
            return refSubElement;
        }
    }
}
