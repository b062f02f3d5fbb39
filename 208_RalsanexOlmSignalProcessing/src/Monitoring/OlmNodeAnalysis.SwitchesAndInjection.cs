using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {
        /// <summary>
        /// Picks the switch element from the traces of one switch stage. It uses the EndOfTrees
        /// element when link analysis flagged one. Otherwise it falls back to the last high-loss
        /// element. Throws UnableToMeasureException when neither gives a result.
        /// </summary>
        public static LinkElement AnalyseSingleStageSwitchTraces(SinglePulseTraceCollection traces, int switchStage)
        {
            // Only the switch-detection traces of the requested stage take part. Traces from other
            // stages never reach the link analysis below.
            var filteredTraces = OlmAnalysis.FilterSwitchDetectionSinglePulseTraces(traces, switchStage);
            var measure = AnalyseSwitchTraces(filteredTraces);
            LinkElement first = null;

            var endOfTrees = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.None);
            if (endOfTrees.LinkElement == null)
            {
                // Sometimes the last event isn't detected by linkanalysis, let's go over the Link elements to find the last high loss element
                for (int i = 0; i < measure.LinkElements.Count; i++)
                {
                    var linkElement = measure.LinkElements[i];
                    bool valid = false;
                    // Written as a negated less-than so that NaN passes this test. A comparison
                    // with NaN is always false, so NaN falls into the inner branch where the
                    // multi-pulse estimate decides.
                    if (!(linkElement.HighestLoss < 7.0))
                    {
                        // When no measured loss exists, any physical event with an estimated loss
                        // above 3.0 qualifies the element. The threshold is lower than the 7.0
                        // used for measured losses.
                        if (double.IsNaN(linkElement.HighestLoss))
                        {
                            foreach (var physicalEvent in linkElement.PhysicalEvents)
                            {
                                if (physicalEvent.MultiPulseData.EstimatedLoss > 3.0)
                                {
                                    valid = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            valid = true;
                        }
                    }

                    if (valid)
                    {
                        first = new LinkElement(linkElement);
                        // For a group, the last sub element stands for the switch rather than the
                        // group as a whole.
                        if (linkElement.SubLinkElements.Count > 0)
                            first = new LinkElement(linkElement.SubLinkElements.Last());
                    }
                }
            }
            else
            {
                // Copies the flagged element, so the caller can change the returned element
                // without touching the measurement's collection.
                first = new LinkElement(endOfTrees.LinkElement);
            }

            if (first == null)
                throw new UnableToMeasureException("Could not find switch on switch detection trace");

            return first;
        }

        /// <summary>
        /// Reads the opened switch-detection stage from each trace's template comment. Returns
        /// every stage once, in ascending order. Traces without that attribute are skipped. A value
        /// that is not an integer makes int.Parse throw FormatException.
        /// </summary>
        private static List<int> GetListOfSwitchIndexes(OlmMeasurement baseline)
        {
            List<int> switchIndexes = new List<int>();
            foreach (var trace in baseline.SinglePulseTraces)
            {
                var switchIndexString = OlmMeasurement.GetAttributeValue(trace.TemplateComment,
                                                                                OlmMeasurement.OpenedSwitchDetectionStage);
                if (switchIndexString != null)
                {
                    int tmpIdx = int.Parse(switchIndexString, CultureInfo.InvariantCulture);
                    switchIndexes.Add(tmpIdx);
                }
            }
            // Several traces can carry the same stage, for example one per wavelength or pulse.
            // Distinct keeps a stage from being reported twice.
            switchIndexes = switchIndexes.Distinct().ToList();
            switchIndexes.Sort();
            return switchIndexes;
        }

        /// <summary>
        /// Runs a full link analysis on the given traces as one complete measurement. The
        /// final-analysis flag is set only while the analysis runs. It is cleared again afterwards,
        /// so the caller's traces are left with the flag off.
        /// </summary>
        public static OlmMeasurement AnalyseSwitchTraces(SinglePulseTraceCollection traces)
        {
            foreach (SinglePulseTrace trace in traces)
            {
                OlmMeasurement.SetTraceFinalAnalysis(trace, true);
            }

            var measure = new OlmMeasurement();
            // Marked complete so that LinkAnalysis treats the traces as a finished measurement.
            measure.CompletionStatus = CompletionStatus.Completed;
            measure.SinglePulseTraces.AddRange(traces);

            LinkAnalysis link = new LinkAnalysis(measure);
            link.Analyse();

            // Reset after the analysis, because the same trace objects stay shared with the
            // caller's collection.
            foreach (SinglePulseTrace trace in traces)
            {
                OlmMeasurement.SetTraceFinalAnalysis(trace, false);
            }
            
            return measure;
        }


        /// <summary>
        /// This function finds and selects the switch events on a measure
        /// </summary>

        private static void IdentifySwitches(LinkElementCollection switches, OlmMeasurement measure)
        {
            // A null or single-element collection leaves the measure untouched. Only a collection
            // with more than one switch is rejected.
            if (switches != null)
            {
                if (switches.Count > 1)
                {
                    throw new NotImplementedException("Switches identification on measure not implemented yet");
                }
            }
        }

        /// <summary>
        /// This functions checks if the measure's linkElements contain a tam event
        /// If so, it returns the event, if not, it selects and duplicates the switch event closest to the expected tam
        /// and sets it up as a pseudo Tam event
        /// </summary>
        /// <remarks>
        /// Returns the pseudo Tam event selected
        /// </remarks>

        private static BaseLinkElement IdentifyTamElement(OlmMeasurement measure)
        {
            //Let's check if the measure's link elements already contains a Tam event
            BaseLinkElement tam = null;
            // An existing Tam element wins over any switch picked by distance below.
            foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                if (baseLinkElement.Type == LinkElementType.Tam)
                {
                    tam = baseLinkElement;
                    return tam;
                }
            }

            // While this is true, elements before the last injection switch are skipped in the
            // distance search. It is only set when such a switch exists.
            var beforeStartingPosition = false;

            //Let's select the starting point of where we'll be looking for the tam event by finding
            //the position of the last injector switch. If no switch is available, we'll be using the first
            //link element position
            var startingPosition = measure.LinkElements[0].Position;
            // Passing true to GetElementByType appears to select the last injection switch, which
            // matches the comment above. That depends on the helper's behaviour.
            var injCapSw = LinkElementCollectionTools.GetElementByType(measure.LinkElements, LinkElementType.Switch, true).LinkElement;
            if (injCapSw != null)
            {
                startingPosition = injCapSw.Position;
                beforeStartingPosition = true;
            }


            //Let's find the length of the tam we should be expecting (taken from the job design)
            var foundExpectedTam = false;
            // This is the fallback expected distance from the starting position when the design
            // gives no usable previous fibre length. A length of exactly 0 is accepted from the
            // design.
            var searchingLength = 15.0;


            //Let's see if there's a tam element in the job design to compare to
            foreach (var expectedElement in measure.ExpectedLinkElements)
            {
                if (expectedElement.Type == LinkElementType.Tam)
                {
                    foundExpectedTam = true;
                    if (expectedElement.PreviousFiberSection != null && expectedElement.PreviousFiberSection.Length >= 0)
                        searchingLength = expectedElement.PreviousFiberSection.Length;
                    break;
                }
            }



            // Let's find the switch element closest to the expected tam event.


            BaseLinkElement selectedTam = measure.LinkElements[0];
            //First we'll take the first element as the tam event by default.

            var currentDifference = double.MaxValue;
            //Initial minimal difference = Max

            //We'll be iterating through every event coming after the starting point where we'll be looking for the tam event
            //and check how close that event is from the expected tam event. 
            if (foundExpectedTam)
            {
                // The search stops when the distance to the expected position starts to grow, or
                // at the first connector. Example: starting at 100 with a length of 15 aims for
                // 115. Elements at 110, 116 and 130 give differences of 5, 1 and 15, so the search
                // stops at 130 and 116 is selected.
                foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator(false))
                {
                    // The injection switch itself is the first element inside the search window,
                    // so a switch exactly at the start is a candidate.
                    if (baseLinkElement == injCapSw)
                        beforeStartingPosition = false;

                    if (!beforeStartingPosition)
                    {
                        var searchingLengthDifference = Math.Abs(baseLinkElement.Position - startingPosition - searchingLength);
                        // Elements are in position order, so once the difference grows it cannot
                        // shrink again.
                        if (searchingLengthDifference > currentDifference)//There's no point in going on since the tams cant be fartheron the x axis than expected
                            break;
                        currentDifference = searchingLengthDifference;
                        selectedTam = baseLinkElement;
                        if (baseLinkElement.Type == LinkElementType.Connector)//If its a connector, we'll stop looking for a tam
                            break;
                        //We'll finish when we have a connector element or 
                        //when the events we're iterating through pass the difference between the expected tam and the expected first fiber length
                    }
                }
            }
            // We've settled a switch we believe to be the expected tam


            #region We've found or are somewhat certain of settling a switch, now let's get it ready to use as a tam event (by duplicating it and pasting it to the right position in the link in the [if] part.

            BaseLinkElement selectedLinkElement;

            // Finds which group owns the selected element when it is a sub element. The `as` cast
            // yields null for a group, and Contains(null) then finds nothing.
            LinkElement refElement = measure.LinkElements[0];
            bool containsSub = false;

            for (int j = 0; j < measure.LinkElements.Count; j++)
            {
                refElement = measure.LinkElements[j];
                if (refElement.SubLinkElements.Contains(selectedTam as SubLinkElement))
                {
                    containsSub = true;
                    break;
                }
            }

            //We just found a sublinkelement that should be converted into one or two (if before the break or having less than 4 physicalevents)
            if (containsSub)
            {
                // A sub element is handed over directly. A top-level element is handed over as a
                // group, and SelectSubInGroupToModify then picks its last sub element before the
                // first connector.
                selectedLinkElement = SelectSubInGroupToModify(selectedTam, measure, null);
            }
            else
            {
                refElement = selectedTam as LinkElement;
                //A Linkelement was found, so this will always be a simple switch
                selectedLinkElement = SelectSubInGroupToModify(refElement, measure, null);
            }
            #endregion


            //We'll use the information from the job design to modify the event we've just selected (which was selected because we are
            //certain its a switch, we've just turned it into what is expected to be the tam event.
            //Modify the element to look like a Tam event (we'll use the expected Tam event when ploting)

            var currentExpectedTam = GetExpectedTam(measure);


            // Modified the selected element to have the information (mostly displey related) about the tam, this is if the tam main or backup selected
            selectedLinkElement.Type = LinkElementType.Tam;
            // Only the display name comes from the expected Tam. The position and losses stay
            // those of the selected switch.
            selectedLinkElement.CustomElementName = currentExpectedTam.CustomElementName;

            // When a group comes back, the sub element at the same position as the group is
            // retyped too, so the group and its matching sub element show the same type.
            if (BaseLinkElement.IsGroup(selectedLinkElement))
            {
                var selectedLinkElementInformation = selectedLinkElement as LinkElement;

                //Since we pasted only a subevent, we have to check which index it now has on the sublinkelements collection and
                //fix its type (it will always be a switch event.
                for (int i = 0; i < refElement.SubLinkElements.Count; i++)
                {
                    if (selectedLinkElementInformation.Position == selectedLinkElementInformation.SubLinkElements[i].Position)
                    {
                        selectedLinkElementInformation.SubLinkElements[i].Type = LinkElementType.Tam;
                        break;
                    }
                }
            }

            return selectedLinkElement;

        }

        /// <summary>
        /// Marks one event per wavelength as the injection reference, then makes its position the
        /// link start. With a baseline, the reference is taken over from the baseline by ID, then
        /// by the last injection switch, and otherwise it is created. Without a baseline, the last
        /// injection switch is used, or else the first element.
        /// </summary>
        private static void IdentifyInjectionLinkElement(OlmMeasurement measure, OlmMeasurement baseline, double wavelength)
        {
            BaseLinkElement onBaseline = null;

            if (baseline != null && baseline.LinkElements != null)//Well, if there's a baseline, just get the correct link element saved on there and go ahead
            {
                foreach (var baseLinkElement in baseline.LinkElements.GetLinkElementsEnumerator())
                {
                    var presentEvent = baseLinkElement.PhysicalEvents.FindByWavelength(wavelength);//Get the respective event
                    // No break here, so the last flagged element on the baseline wins.
                    if ((presentEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    //I've found the reference event on the baseline
                    {
                        onBaseline = baseLinkElement;
                    }
                }

                if (onBaseline == null)
                    throw new UnableToMeasureException("Reference event for injection computation not found on baseline");

                //Now we'll try to find the event corresponding to the reference event selected from the baseline
                BaseLinkElement inMeasure = null;

                foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator(false))
                {
                    if (baseLinkElement.ID == onBaseline.ID)
                    {
                        inMeasure = baseLinkElement;
                        break;
                    }
                }

                if (inMeasure == null && onBaseline.Type == LinkElementType.Switch) //We didn't find the link element there, let's search again but this time for a switch type event
                {
                    foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator(false).Reverse())
                    {
                        if (baseLinkElement.Type == LinkElementType.Switch)
                        {
                            inMeasure = baseLinkElement;
                            break;
                        }
                    }
                }
                //If we still didn't found anything compatible, well, we'll create one, this will be used to plot the injection reference event

                if (inMeasure == null) //Found nothing?! We'll create one >_<
                {
                    double lastSwitchPosition = GetLastSwitchPosition(measure);
                    //Let's make sure the event were about to add exists...
                    if (onBaseline.Position <= lastSwitchPosition)//there's a chance that the temporal event was a tam/injection switch
                    {
                        LinkElement insertIn = measure.LinkElements[0];
                        for (int i = 0; i < measure.LinkElements.Count; i++)
                        {
                            if (measure.LinkElements[i].Position > lastSwitchPosition)
                                break;
                            insertIn = measure.LinkElements[i];
                        }
                        // Passing the baseline ID keeps the created element matchable to the
                        // baseline on the next run.
                        inMeasure = SelectSubInGroupToModify(insertIn, measure, onBaseline.ID);
                    }
                    else
                    {
                        LinkElement tempElement = new LinkElement(onBaseline);
                        ValidateInsertionPosition(tempElement, measure);                    
                        inMeasure = InsertLinkElement(tempElement, measure.LinkElements, measure);
                    }
                }

                //Then we'll pick the respective event and set as Injection reference
                inMeasure.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status |= EventStatus.LaunchLevel;//We've ensured there's something, just set it up!

                //From the injection reference event, that should now be present in the designated measure, 
                //we'll duplicate its position on the linkreport and make it the linkstart
                SetInjectionReferenceasLinkStart(measure, inMeasure);
            }
            else //There's no baseline, so the last switch will be the reference to calc injection
            {
                var allEvents = measure.LinkElements.GetLinkElementsEnumerator(false);
                bool validReference = false;

                foreach (var baseLinkElement in allEvents.Reverse())
                {
                    if (baseLinkElement.Type == LinkElementType.Switch)
                    {
                        //Found it!! We know that on an injection dynamic band, the last switch is the reference event to compute injection loss
                        baseLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status |= EventStatus.LaunchLevel;
                        SetInjectionReferenceasLinkStart(measure, baseLinkElement);
                        validReference = true;
                        break;
                    }
                }
                if (!validReference) //No switch with injection detected??? Well, we'll duplicate the first element and call it a reference >_<
                {
                    //We'll take the first event, if it's a group, we'll take the first sub event
                    BaseLinkElement referenceEvent = measure.LinkElements[0];
                    // For a group, the flag goes on the first sub element so that the reference
                    // sits on a single event.
                    if (BaseLinkElement.IsGroup(referenceEvent))
                    {
                        ((LinkElement)referenceEvent).SubLinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status |= EventStatus.LaunchLevel;
                        SetInjectionReferenceasLinkStart(measure, ((LinkElement)referenceEvent).SubLinkElements[0]);
                    }
                    else
                    {
                        measure.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status |= EventStatus.LaunchLevel;
                        SetInjectionReferenceasLinkStart(measure, measure.LinkElements[0]);
                    }
                }
            }

        }

        /// <summary>
        /// Returns the position of the last injection switch, or 0.0 when there is none. A caller
        /// comparing against this value therefore treats "no switch" as a switch at position 0.
        /// </summary>
        private static double GetLastSwitchPosition(OlmMeasurement measure)
        {
            double lastSwitchPosition = 0.0;
            foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                if (baseLinkElement.Type == LinkElementType.Switch)
                {
                    lastSwitchPosition = baseLinkElement.Position;
                }
            }
            return lastSwitchPosition;
        }

        /// <summary>
        /// Returns the position of the last element carrying InjectionReference on any wavelength,
        /// or 0.0 when no element carries it.
        /// </summary>
        private static double GetInjectionReferencePosition(OlmMeasurement measure)
        {
            double position = 0.0;
            foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                foreach (var presentEvent in baseLinkElement.PhysicalEvents)
                {
                    if ((presentEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        position = baseLinkElement.Position;
                    }
                }
            }
            return position;
        }


        /// <summary>
        /// Index of the last top-level injection switch. It returns 0 when there is none, the same
        /// value as a switch at index 0.
        /// </summary>
        private static int GetLastSwitchIndex(LinkElementCollection LinkElements)
        {
            int lastSwitchIndex = 0;

            for (int i = 0; i < LinkElements.Count; i++)
            {
                if (LinkElements[i].Type == LinkElementType.Switch)
                {
                    lastSwitchIndex = i;
                }
            }
            return lastSwitchIndex;
        }

        /// <summary>
        /// Returns an element suitable to act as a Tam or injection reference. Switches, Tams,
        /// connectors, hidden elements and last events are not changed in place. A zero-length sub
        /// element copy is inserted next to them and that copy is returned. referenceID, when not
        /// empty, becomes the copy's ID.
        /// </summary>
        private static BaseLinkElement SelectSubInGroupToModify(BaseLinkElement designatedBaseLinkElement, OlmMeasurement measure, string referenceID)
        {
            //we arrived here by searching a sub event, let's return a normal linkelement
            LinkElement tempGroup = designatedBaseLinkElement as LinkElement;
            if (tempGroup != null)
            {
                //Let's iterate through the diffrent subevents searching for the requested one
                foreach (var subLinkElement in tempGroup.SubLinkElements)
                {
                    if (subLinkElement.Type == LinkElementType.Connector)
                        break;
                    designatedBaseLinkElement = subLinkElement;
                }
            }
            //We've found our designated switch

            //let's find if it's the last switch, if so, we have a backup tam
            bool backUpTam = false;
            // An event flagged as the last event marks the element as a backup Tam, which also
            // forces duplication.
            foreach (var presentEvent in designatedBaseLinkElement.PhysicalEvents)
            {
                if ((presentEvent.PhysicalEvent.Status & EventStatus.IsLastEvent) == EventStatus.IsLastEvent)
                {
                    backUpTam = true;
                    break;
                }
            }

            //Let's check if the selected event has to be duplicated
            if (designatedBaseLinkElement.Type == LinkElementType.Switch | 
                backUpTam | 
                designatedBaseLinkElement.Type == LinkElementType.Tam | 
                designatedBaseLinkElement.Type == LinkElementType.Connector |
                designatedBaseLinkElement.Hidden)
            {
                //We've found the element, but we'll want it on the main link, so we'll duplicate it in the main linkelements
                //Let's find it this time

                LinkElement tempEvent = measure.LinkElements[0];
                int selectedSubIndex = 0;
                // For a sub element, its owning group and index are located, so the copy can be
                // inserted beside it.
                if (designatedBaseLinkElement is SubLinkElement)
                {
                    for (int i = 0; i < measure.LinkElements.Count; i++)
                    {
                        LinkElement linkElement = measure.LinkElements[i];
                        if (linkElement.SubLinkElements.Contains(designatedBaseLinkElement as SubLinkElement))
                        {
                            tempEvent = linkElement;
                            for (int j = 0; j < tempEvent.SubLinkElements.Count; j++)
                            {
                                if (tempEvent.SubLinkElements[j] == designatedBaseLinkElement)
                                {
                                    selectedSubIndex = j;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    tempEvent = designatedBaseLinkElement as LinkElement;
                    // A top-level element gets a copy of itself appended as a sub element.
                    // selectedSubIndex stays 0, so the insert below lands after the first sub
                    // element.
                    SubLinkElement sub = new SubLinkElement(designatedBaseLinkElement);

                    tempEvent.SubLinkElements.Add(sub);
                }

                //We don't want to duplicate the event by extracting the data, we need to duplicate the structure of the link element
                //We do this by transforming the element into a sub to later add at the designated position

                var insertedSubLinkElement = new SubLinkElement(designatedBaseLinkElement) { Type = LinkElementType.Loss2P0 };

                insertedSubLinkElement.Hidden = false;
                insertedSubLinkElement.LinkReports.Clear();
                insertedSubLinkElement.Status = LinkElementStatus.None;
                insertedSubLinkElement.Status = LinkElementStatus.None;//This event will be the reference.

                if (insertedSubLinkElement.PreviousFiberSection == null)//It can only be the previous iirc, but let's be prepared
                {
                    var defaultSection = new OlmFiberSection();
                    insertedSubLinkElement.PreviousFiberSection = defaultSection;
                }

                // A zero previous length makes the copy sit on the same position as its source,
                // with no fibre in between.
                insertedSubLinkElement.PreviousFiberSection.Length = 0;
                insertedSubLinkElement.SplitterRatio = 0;

                //We'll clear every physical event value
                foreach (var presentEvent in insertedSubLinkElement.PhysicalEvents)
                {
                    // Event flags from the source, such as InjectionReference or IsLastEvent, are
                    // not carried over to the copy.
                    presentEvent.PhysicalEvent.Status = EventStatus.None;
                }

                //Are we looking for a specific event? We'll look for it's mindist
                if (!string.IsNullOrEmpty(referenceID))
                {
                    insertedSubLinkElement.ID = referenceID;
                }

                //We found a connector, so we'll set up backwards the rbs to build 
                //a link element with a tam (forget about the fiber because it'll be of 0m)
                //Also, every fiber presnet event will be forced to maintain losses (only the injection reference will lose its values
                if (designatedBaseLinkElement.Type == LinkElementType.Connector)
                {
                    tempEvent.SubLinkElements.Insert(selectedSubIndex, insertedSubLinkElement);

                    //Let's clear the physical losses and rbs of the event before the injection switch event
                    foreach (var physicalEvent in tempEvent.SubLinkElements[selectedSubIndex].PhysicalEvents)
                    {
                        physicalEvent.PhysicalEvent.ClearLoss();
                        physicalEvent.PhysicalEvent.ClearReflectance();

                        var eventTag = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        // Tag is cast with `as`, so an event whose tag is not a
                        // MultiPulseEventAttribute would throw NullReferenceException here.
                        eventTag.NextRbs = new RbsAttribute();
                        eventTag.NextRbsSinglePulse = new RbsAttribute();
                    }
                    //We'll only clear the loss on the tam element since we're creating it, not modifying it
                    foreach (var physicalEvent in tempEvent.SubLinkElements[selectedSubIndex + 1].PhysicalEvents)
                    {
                        physicalEvent.PhysicalEvent.ClearLoss();
                        var eventTag = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        eventTag.PreviousRbs = new RbsAttribute();
                    }
                }
                else
                {
                    // For other elements, the copy goes after the source. The source loses its
                    // loss and following RBS. The copy loses its loss, reflectance and preceding
                    // RBS.
                    tempEvent.SubLinkElements.Insert(selectedSubIndex + 1, insertedSubLinkElement);

                    //Let's clear the physical losses and rbs of the event before the injection switch event
                    foreach (var physicalEvent in tempEvent.SubLinkElements[selectedSubIndex].PhysicalEvents)
                    {
                        physicalEvent.PhysicalEvent.ClearLoss();
                        var eventTag = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        eventTag.NextRbs = new RbsAttribute();
                        eventTag.NextRbsSinglePulse = new RbsAttribute();
                    }
                    //We'll only clear the loss on the tam element since we're creating it, not modifying it
                    foreach (var physicalEvent in tempEvent.SubLinkElements[selectedSubIndex + 1].PhysicalEvents)
                    {
                        physicalEvent.PhysicalEvent.ClearLoss();
                        physicalEvent.PhysicalEvent.ClearReflectance();
                        var eventTag = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        eventTag.PreviousRbs = new RbsAttribute();
                    }

                    //Fix the status of the following event
                    if ((tempEvent.SubLinkElements[selectedSubIndex].Status & LinkElementStatus.BypassBackUp) == LinkElementStatus.BypassBackUp)
                    {
                        var status = tempEvent.SubLinkElements[selectedSubIndex];
                        status.Status &= ~LinkElementStatus.BypassBackUp;
                        insertedSubLinkElement.Status |= LinkElementStatus.BypassBackUp;
                    }
                    //Fix the status of the following event
                    if ((tempEvent.SubLinkElements[selectedSubIndex].Status & LinkElementStatus.BypassMain) == LinkElementStatus.BypassMain)
                    {
                        var status = tempEvent.SubLinkElements[selectedSubIndex];
                        status.Status &= ~LinkElementStatus.BypassMain;
                        insertedSubLinkElement.Status |= LinkElementStatus.BypassMain;
                    }
                }
                designatedBaseLinkElement = insertedSubLinkElement;
            }

            // The returned element always has at least one physical event. The wavelength lookups
            // in the callers depend on this.
            if (designatedBaseLinkElement == null || designatedBaseLinkElement.PhysicalEvents.Count < 1)
            {
                throw new UnableToMeasureException("Failed to duplicated designated link element event");
            }
            return designatedBaseLinkElement;
        }


        /// <summary>
        /// Shifts every element, every element report and every measurement report by the first
        /// element's position, so that the first element ends up at 0. Example: elements at 12.5
        /// and 40 become 0 and 27.5. The offset is read before the loop, so changing the first
        /// position does not change it.
        /// </summary>
        private static void ReadjustZeroPosition(OlmMeasurement measure)
        {
            double initialPosition = measure.LinkElements[0].Position;
            foreach (var baseLinkElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                baseLinkElement.Position -= initialPosition;

                foreach (var linkReport in baseLinkElement.LinkReports)
                {
                    linkReport.Position -= initialPosition;
                }
            }

            foreach (var linkReport in measure.LinkReports)
            {
                linkReport.Position -= initialPosition;
            }
        }

        /// <summary>
        /// Walks from startingPosition and takes the first element with loss above minLoss whose
        /// previous fibre is longer than minPreviousLength. It stops once a previous fibre exceeds
        /// maxNextLength. Failing that, it matches the nearest event within 1.0 of
        /// startingPosition. For a group it returns the last sub element that is not a connector,
        /// or the first sub element when every sub element is a connector.
        /// </summary>
        private static BaseLinkElement FindInjectionReferenceLinkElement(LinkElementCollection linkElements, double minPreviousLength, double maxNextLength, double minLoss, double startingPosition)
        {
            BaseLinkElement injectionScalingRef = null;
            LinkElement selectedElement = null;

            foreach (var element in linkElements)
            {
                if (!(element.Position < startingPosition))//Not so useful but might speed the process a bit
                {
                    //Let's simplify our lifes since the element array is ordered from the start to the end of the link
                    //we can just return if we find the limits inside it, no need to sort it
                    if (element.PreviousFiberSection != null && element.PreviousFiberSection.Length > maxNextLength)
                        break;
                    if (element.HighestLoss > minLoss && element.PreviousFiberSection != null && element.PreviousFiberSection.Length > minPreviousLength)
                    {
                        selectedElement = element;
                        break;
                    }
                }
            }

            if (selectedElement == null)//still didn't find anything, let's use the match function to put something on the table
            {
                SubLinkElement subs = null;
                MultiPulseEventMatching.FindMatchingEvent(linkElements,
                        startingPosition,
                        1.0,
                        out selectedElement,
                        out subs,
                        null, true, true);
            }

            if (selectedElement == null)
                throw new UnableToMeasureException("Unable to find injection element. Is starting position far from an element?");


            if (selectedElement.SubLinkElements.Count > 0)
            {
                SubLinkElement lastElement = null;
                // The loop walks backwards. If every sub element is a connector, lastElement ends
                // on index 0.
                for (int i = selectedElement.SubLinkElements.Count - 1; i >= 0; i--)
                {
                    lastElement = selectedElement.SubLinkElements[i];
                    if (lastElement.Type != LinkElementType.Connector)
                        break;
                }
                injectionScalingRef = lastElement;
            }
            else
            {
                injectionScalingRef = selectedElement;
            }
            return injectionScalingRef;
        }

        /// <summary>
        /// Injection loss is the first element's curve level minus the reference curve level, plus
        /// the reference loss. Example: 20.0 - 17.5 + 0.5 = 3.0. The first element with a
        /// reference, bypass or open-end status decides the result. When the loss is NaN or the
        /// element is a backup bypass, the estimated loss is used and the result is marked
        /// Estimated.
        /// </summary>
        private static void ComputeInjectionLossOLD(OlmMeasurement measure, double wavelength, bool isP2MP)
        {
            //We can't directly use measure.TestInjectionLoss since the analysis works for both bidirectional and unidirectional links
            //First, let's find the scaling reference event, that's the event containing the InjectionReference status
            double injectionLoss = double.NaN;
            LinkElement lastVisitedLinkElement = null;
            bool valid = false;
            ValueAccuracy finalAccuracy = ValueAccuracy.NotAvailable;
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                if (valid) //we already found the event we were looking for, ther's no sense in iterating for the rest
                    break;
                lastVisitedLinkElement = measure.LinkElements[i];

                if ((lastVisitedLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel ||
                    (lastVisitedLinkElement.Status & LinkElementStatus.BypassBackUp) == LinkElementStatus.BypassBackUp ||
                    (lastVisitedLinkElement.Status & LinkElementStatus.BypassMain) == LinkElementStatus.BypassMain ||
                    lastVisitedLinkElement.Type == LinkElementType.OpenEnd)
                {
                    var referenceEvent = lastVisitedLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;
                    var loss = referenceEvent.Loss;
                    if (double.IsNaN(loss) || (lastVisitedLinkElement.Status & LinkElementStatus.BypassBackUp) == LinkElementStatus.BypassBackUp)
                    {
                        loss = lastVisitedLinkElement.PhysicalEvents.FindByWavelength(wavelength).MultiPulseData.EstimatedLoss;
                        finalAccuracy = ValueAccuracy.Uncertain;
                    }

                    injectionLoss = measure.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel - referenceEvent.CurveLevel + loss;
                    valid = true;
                }

                // When an InjectionReference is found on a sub element, the levels and loss still
                // come from the parent group's event, not from the sub element.
                for (int j = 0; j < lastVisitedLinkElement.SubLinkElements.Count; j++)
                {
                    SubLinkElement subElement = lastVisitedLinkElement.SubLinkElements[j];
                    if ((subElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        var referenceEvent = lastVisitedLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;
                        var loss = referenceEvent.Loss;
                        if (double.IsNaN(loss))
                        {
                            finalAccuracy = ValueAccuracy.NotAvailable;
                        }
                        if ((lastVisitedLinkElement.Status & LinkElementStatus.BypassBackUp) == LinkElementStatus.BypassBackUp)
                        {
                            if (double.IsNaN(loss))
                                loss = 0.0;
                            // For a backup bypass, the larger of the measured loss (NaN counted as
                            // 0) and the estimated loss is used.
                            loss = Math.Max(loss, lastVisitedLinkElement.PhysicalEvents.FindByWavelength(wavelength).MultiPulseData.EstimatedLoss);
                            finalAccuracy = ValueAccuracy.Uncertain;
                        }

                        injectionLoss = measure.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel - referenceEvent.CurveLevel + loss;
                        if ((referenceEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                        {
                            //It's an injection scaling reference, we'll need to warn the user
                            finalAccuracy = ValueAccuracy.Uncertain;
                        }
                        // A reference in the first group that is neither one of its first two sub
                        // elements nor its last one gives an injection loss of 0, marked
                        // Estimated.
                        if (i == 0 && j > 1 && j != lastVisitedLinkElement.SubLinkElements.Count - 1)
                        {
                            injectionLoss = 0.0;
                            finalAccuracy = ValueAccuracy.Uncertain;
                        }

                        valid = true;
                    }
                }
            }

            if (!double.IsNaN(injectionLoss))
            {
                // A missing result for the wavelength is created and added to the measurement.
                var result = measure.LinkResults.FindByWavelength(wavelength, true);

                result.TestInjectionLoss = injectionLoss;
                result.TestInjectionLossAccuracy = finalAccuracy;
                return;
            }
            else
            {
                throw new UnableToMeasureException("Injection loss computation failed");
            }
        }
    }
}
