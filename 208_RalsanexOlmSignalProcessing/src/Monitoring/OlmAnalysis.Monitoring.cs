using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Olm;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing.IntrinsicLoss;
using Ralsanex.Otdr.SignalAnalysis;
using Ralsanex.Otdr.Acquisition.Requests;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Analysis Class for optical network monitoring
    /// </summary>
    public partial class OlmNodeAnalysis
    {
        static void AddIdLinkReports(OlmMeasurement measure)
        {
            foreach (LinkElement element in measure.LinkElements)
            {
                if (element.PhysicalEvents.Count >= 1)
                {
                    LinkReport report = new LinkReport();
                    report.Description = string.Format("ID: {0}", element.ID);
                    if (element.Hrd != null)
                    {
                        report.Description += Environment.NewLine + string.Format("LossBdgt: {0:0.0} ", element.Hrd.LossBudget);
                    }
                    

                    // Only the first physical event's deviations are reported, even when an
                    // element has several.
                    if (element.PhysicalEvents[0] != null && element.PhysicalEvents[0].Deviation != null)
                    {
                        report.Description += Environment.NewLine + "Deviations: ";
                        report.Description += Environment.NewLine + string.Format("\t Loss: {0:0.0} ", element.PhysicalEvents[0].Deviation.Loss);
                        report.Description += Environment.NewLine + string.Format("\t Reflectance: {0:0.0} ", element.PhysicalEvents[0].Deviation.Reflectance);
                        report.Description += Environment.NewLine + string.Format("\t PreviousSectionLoss: {0:0.0} ", element.PhysicalEvents[0].Deviation.PreviousFiberSectionLoss);
                        
                    }


                    if (element.PhysicalEvents[0] != null && element.PhysicalEvents[0].RawDeviation != null)
                    {
                        report.Description += Environment.NewLine + "RawDeviations: ";
                        report.Description += Environment.NewLine + string.Format("\t Loss: {0:0.0} ", element.PhysicalEvents[0].RawDeviation.Loss);
                        report.Description += Environment.NewLine + string.Format("\t Reflectance: {0:0.0} ", element.PhysicalEvents[0].RawDeviation.Reflectance);
                        report.Description += Environment.NewLine + string.Format("\t PreviousSectionLoss: {0:0.0} ", element.PhysicalEvents[0].RawDeviation.PreviousFiberSectionLoss);

                    }
                    

                    report.Title = "LinkElement ID";
                    report.Type = LinkReportType.Information;

                    // Only the last report with the same title is removed, which keeps a single
                    // "LinkElement ID" report per element as long as at most one existed before.
                    LinkReport toRemove = null;
                    foreach (LinkReport linkReport in element.LinkReports)
                    {
                        if (linkReport.Title == report.Title)
                        {
                            toRemove = linkReport;
                        }
                    }
                    if(toRemove !=null)
                    {
                        element.LinkReports.Remove(toRemove);
                    }
                    element.LinkReports.Add(report);
                }
            }
        }

        static void SetRawDeviationsToZero(LinkElementCollection linkElements)
        {
            // Only the elements selected by the enumerator's (true, false) arguments are reset.
            foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator(true, false))
            {
                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    if (physicalEvent.RawDeviation == null)
                        physicalEvent.RawDeviation = new OlmPhysicalDeviation();

                    physicalEvent.RawDeviation.Loss = 0;
                    physicalEvent.RawDeviation.Reflectance = 0;
                    physicalEvent.RawDeviation.PreviousFiberSectionLoss = 0;
                    if (element.Hrd != null && element.Hrd.LossAccuracy == ValueAccuracy.UserDefined)
                    {
                        //Harmonised Requirements are user defined
                        physicalEvent.RawDeviation.LossAccuracy = ValueAccuracy.UserDefined;
                    }
                    // Loss accuracy is NotAvailable for fused events, for out-of-range link end
                    // elements, and for EOF events with no Hrd. This runs after the UserDefined
                    // check, so it overrides UserDefined.
                    if ((physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem ||
                        ((physicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber && element.Hrd == null) ||
                        element.Type == LinkElementType.OutOfRange)
                    {
                        physicalEvent.RawDeviation.LossAccuracy = ValueAccuracy.NotAvailable;
                    }

                    MultiPulseEventAttribute eventAttribute = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    // The Tag is cast with as. Events without a MultiPulseEventAttribute keep
                    // their cumulative loss accuracy.
                    if (eventAttribute != null && eventAttribute.PreviousRbs != null && eventAttribute.PreviousRbs.IsInNoise)
                    {
                        physicalEvent.RawDeviation.CumulativeLossAccuracy = ValueAccuracy.NotAvailable;
                    }
                    if ((physicalEvent.PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added)
                    {
                        //Manually added events can have their reflectance set by the user
                        physicalEvent.RawDeviation.ReflectanceAccuracy = ValueAccuracy.UserDefined;
                    }
                    // Saturation overrides a user-defined reflectance accuracy, because it is
                    // checked second.
                    if ((physicalEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated)
                    {
                        physicalEvent.RawDeviation.ReflectanceAccuracy = ValueAccuracy.NotAvailable;
                    }

                }
            }
        }

        static void CopyApplicableRawDeviations(LinkElementCollection linkElements, string linkEndId, string outOfRangeId, bool isP2MP, List<string> skippedF2Elements)
        {
            int indexLinkEnd = Int32.MaxValue;
            int outOfRange = Int32.MaxValue;
            if (!string.IsNullOrEmpty(linkEndId))
            {
                for (int i = 0; i < linkElements.Count; i++)
                {
                    LinkElement element = linkElements[i];
                    List<string> associatedIds = element.GetAllAssociatedIds();
                    if (associatedIds.Contains(linkEndId))
                    {
                        indexLinkEnd = i;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(outOfRangeId))
            {
                for (int i = 0; i < linkElements.Count; i++)
                {
                    LinkElement element = linkElements[i];
                    List<string> associatedIds = element.GetAllAssociatedIds();
                    if (associatedIds.Contains(outOfRangeId))
                    {
                        outOfRange = i;
                        break;
                    }
                }
            }

            //checking the indexLinkEnd against the indexOutOfRange
            int lastValidIndex = Math.Min(indexLinkEnd, outOfRange);
            
            for (int i = 0; i < linkElements.Count; i++)
            {
                LinkElement element = linkElements[i];
                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    if (physicalEvent.RawDeviation != null)
                    {
                        // Deviation is rebuilt from a clone of RawDeviation every time. Edits made
                        // directly to Deviation beforehand are lost, and the previous-section loss
                        // is always reset.
                        physicalEvent.Deviation = (OlmPhysicalDeviation)physicalEvent.RawDeviation.Clone();
                        physicalEvent.Deviation.PreviousFiberSectionLoss = double.NaN;
                        physicalEvent.Deviation.PreviousFiberSectionLossError = double.NaN;
                        physicalEvent.Deviation.PreviousSectionLossAccuracy = ValueAccuracy.Normal;
                        
                        // Elements before the link end get NaN reflectance. An empty linkEndId
                        // leaves indexLinkEnd at MaxValue, so NaN is applied to every element.
                        if (i < indexLinkEnd)
                        {//before ID Link ref == not meaningful
                            physicalEvent.Deviation.Reflectance = double.NaN;
                        }
                        if (i == indexLinkEnd)
                        {
                            if (isP2MP)//reflectance at this position is not meaningful
                            {
                                physicalEvent.Deviation.Reflectance = double.NaN;
                            }
                            else if ((physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                            {
                                physicalEvent.Deviation.Reflectance = double.NaN;
                            }
                        }//end of fiber ref == high reflectance
                        if (i > lastValidIndex)
                        {//outside of fiber
                            physicalEvent.Deviation.PreviousFiberSectionLoss = double.NaN;
                            // In P2MP, elements past the cut-off keep their loss unless they are
                            // listed as skipped, in which case both loss and reflectance become
                            // NaN. Outside P2MP, their loss is always NaN.
                            if (isP2MP && skippedF2Elements != null && skippedF2Elements.Contains(element.ID))
                            {
                                //at split location there is no reflectance
                                physicalEvent.Deviation.Loss = double.NaN;
                                physicalEvent.Deviation.Reflectance = double.NaN;
                            }
                            if (!isP2MP)
                            {//Loss is meaningless
                                physicalEvent.Deviation.Loss = double.NaN;
                            }
                        }//end of fiber
                    }
                }
            }
        }

        static void ReajustFiberSectionLength(OlmMeasurement measure)
        {
            BaseLinkElement previousElement = null;
            bool nextIsGroup = false;
            foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
            {
                //if previous element was a group, then its starting position is same as current element because the group is treated like an event (contains an event)
                if (nextIsGroup)
                {
                    nextIsGroup = false;
                    continue;
                }
                bool isgroup = BaseLinkElement.IsGroup(element);
                if (previousElement != null && element.PreviousFiberSection != null)
                {
                    // The section length is the plain difference of positions. It goes negative if
                    // the enumerator ever yields elements out of position order.
                    element.PreviousFiberSection.Length = element.Position - previousElement.Position;
                    if (isgroup)
                    {
                        LinkElement group = element as LinkElement;
                        // A group is expected to have at least one sub-element. Its first
                        // sub-element gets the same preceding section length, and a section is
                        // created for it if missing.
                        SubLinkElement first = group.SubLinkElements[0];
                        if (first.PreviousFiberSection == null)
                        {
                            first.PreviousFiberSection = new OlmFiberSection();
                        }
                        first.PreviousFiberSection.Length = element.Position - previousElement.Position;
                        nextIsGroup = true;
                    }
                }
                previousElement = element;
            }
        }

        static void RemoveLinkEndStatuses(OlmMeasurement measure)
        {
            //no status is a link end at this point
            foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
            {
                // Clears LinkEnd and ForcedH5J on every element before the link end is worked out
                // again.
                element.Status &=  ~LinkElementStatus.LinkEnd;
                element.Status &= ~LinkElementStatus.None;
            }
        }

        static void ManageEndOfFiberStatuses(OlmMeasurement measure)
        {
            bool found = false;
            // The collection is replaced by a flattened copy before scanning, so callers see the
            // flattened elements afterwards.
            measure.LinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);
            // Scans from the last element so that only the highest-position EOF is kept. Every
            // earlier EOF is cleared on both the element and its events.
            for (int i = measure.LinkElements.Count - 1; i >= 0; i--)
            {
                LinkElement element = measure.LinkElements[i];
                if (!found && (element.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                {
                    found = true;
                }
                else if (found && ((element.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber ))
                {//A previous LinkElement has been deemed end of fiber. We must clear up EOF statuses
                        element.Status &= ~LinkElementStatus.EndOfFiber;

                        foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                        {
                            physicalEvent.PhysicalEvent.Status &= ~EventStatus.EndOfFiber;
                        }

                }
            }
        }

        static void SetElementAsLinkStart(OlmMeasurement measure, BaseLinkElement baseLinkStart)
        {
            bool found = false;
            foreach (BaseLinkElement baseElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                if (baseElement != baseLinkStart)
                {
                    baseElement.Status &= ~LinkElementStatus.LinkStart;
                }
                else
                {//found the element which represents the link start
                    baseElement.Status |= LinkElementStatus.LinkStart;
                    baseElement.Type = LinkElementType.LinkStart;
                    // The name is taken from the first expected element typed LinkStart. If there
                    // is none, the name stays unchanged.
                    foreach (LinkElement element in measure.ExpectedLinkElements)
                    {
                        if (element.Type == LinkElementType.LinkStart)
                        {
                            baseElement.CustomElementName = element.CustomElementName;
                            break;
                        }
                    }
                    found = true;
                }
            }
            // Thrown only when the enumerator never yields baseLinkStart. Every element visited
            // has had LinkStart cleared by then.
            if (!found)
                throw new Exception("LinkStart element not found");
        }

        static void SetElementAsTam(OlmMeasurement measure, BaseLinkElement baseLinkStart)
        {
            LinkElement tam = GetExpectedTam(measure);//Get the expected tam from measure headers
            baseLinkStart.Type = LinkElementType.LinkStart;
            if (tam != null)
            {//set the name to the tam
                baseLinkStart.CustomElementName = tam.CustomElementName;
            }
            if (BaseLinkElement.IsGroup(baseLinkStart))
            {//we must also handle sub link elements because everything is stored under group
                LinkElement group = baseLinkStart as LinkElement;
                // Only the first sub-element at the group's own position is typed LinkStart.
                for (int i = 0; i < group.SubLinkElements.Count; i++)
                {
                    if (group.Position == group.SubLinkElements[i].Position)
                    {
                        group.SubLinkElements[i].Type = LinkElementType.LinkStart;
                        return;
                    }
                }
            }
        }

        static void SetInjectionReferenceasLinkStart(OlmMeasurement measure, BaseLinkElement baseLinkStart)
        {
            bool found = false;
            LinkElement topLevelGroup = null;
            foreach (BaseLinkElement baseElement in measure.LinkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(baseElement))
                {//cache group element top level
                    topLevelGroup = baseElement as LinkElement;
                }
                else if (baseElement != baseLinkStart)
                {
                    baseElement.Status &= ~LinkElementStatus.LinkStart;
                    if (topLevelGroup != null)
                        topLevelGroup.Status &= ~LinkElementStatus.LinkStart;
                }
                else
                {//found the element which represents the link start
                    baseElement.Status |= LinkElementStatus.LinkStart;
                    if (topLevelGroup != null)
                        topLevelGroup.Status |= LinkElementStatus.LinkStart; ;
                    found = true;
                }
            }
            if (!found)
            {
                throw new Exception("LinkStart element not found");
            }
        }

        static void ComputeLinkResults(OlmMeasurement measure, double wavelength, double injectionLoss, double injectionLossError, OlmMeasurement baseline)
        {
            double positionAtIdLinkRef = Double.NaN;
            double positionAtEof1 = Double.NaN;
            double rmsError = 0;

            //compute link loss and link length and their applicability
            LinkElementPair twoWayEventPair = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.LinkStart);
            OlmPhysicalEvent linkStartEvent = twoWayEventPair.GroupElement.PhysicalEvents.FindByWavelength(wavelength);

            positionAtIdLinkRef = twoWayEventPair.LinkElement.Position;

            int indexOfIdentifiableLink = measure.LinkElements.IndexOf(twoWayEventPair.GroupElement);

            // IMPORTANT: there may be no EndOfF1 because F1 might be irrevocably out of range. In that case, we want to find the link end 
            // which will be equipped with the eUnknown type to indicate out of range, whether the type has been analytically set or whether it has been user set
            LinkElement groupEndOfF1 = GetEndOfF1(measure.LinkElements, false);

            // groupEndOfF1 may be a flattened group. There is no way to make an userdefined group from separated user linkelements
            if(groupEndOfF1.Type != LinkElementType.OutOfRange)
            {
                // only set in analysis result
                groupEndOfF1.Status |= LinkElementStatus.LinkEnd;
            }
            
            // this will position the position of the linkelement which is highest in position that has a  
            // LinkEnd type (may be a sublinkelement)
            positionAtEof1 = groupEndOfF1.Position;

            if (groupEndOfF1.SubLinkElements.Count > 0)
            {
                // When the link start and the end of F1 are the same group, sub-elements are
                // skipped until the one carrying LinkStart. That keeps the link end from being
                // placed before the link start inside that group.
                bool first = twoWayEventPair.GroupElement == groupEndOfF1;
                for (int i = 0; i < groupEndOfF1.SubLinkElements.Count; i++)
                {
                    if (!first || (groupEndOfF1.SubLinkElements[i].Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                    {
                        first = false;
                        // this will position the position of the linkelement which is highest in position that has a  
                        // LinkEnd type (may be a sublinkelement)
                        if ((groupEndOfF1.SubLinkElements[i].Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber || i == groupEndOfF1.SubLinkElements.Count - 1)
                        {
                            groupEndOfF1.SubLinkElements[i].Status |= LinkElementStatus.LinkEnd;
                            positionAtEof1 = groupEndOfF1.SubLinkElements[i].Position;
                            break;
                        }
                    }
                }
            }

            
            measure.LinkLength = double.NaN;
            // A link length is only written when the end lies at or after the link start.
            // Otherwise it stays NaN.
            if(positionAtIdLinkRef <= positionAtEof1)
            {   //there is always positiveLength because link starts before group
                // if eof1 and linkend are before idlinkref, url is not meaningful
                // but we still must report positive link lengths to comply with other software
                measure.LinkLength = positionAtEof1 - positionAtIdLinkRef;
            }

            measure.LinkLengthAccuracy = ValueAccuracy.Normal;
            // This is the end found with out-of-range elements taken into account. If it differs
            // from the end found without them, an out-of-range element comes first and the length
            // is not applicable.
            LinkElement firstLinkEnd = GetEndOfF1(measure.LinkElements, true);
            LinkElementPair pairEOF = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.LinkEnd);
            // The length accuracy is NotAvailable in two cases: no element carries LinkEnd at all,
            // or the out-of-range-aware end differs from the plain end and the plain end is not
            // Unknown.
            if ((groupEndOfF1 != firstLinkEnd && groupEndOfF1.Type != LinkElementType.Unknown) || pairEOF.LinkElement == null)
            {
                //when EOF1 == OOR1, there will be no positive LinkLength
                measure.LinkLengthAccuracy = ValueAccuracy.NotAvailable;
            }

            // IMPORTANT: there may be no EndOfF1 because F1 might be irrevocably out of range. In that case, we want to find the link end 
            // which will be equipped with the eUnknown type to indicate out of range, whether the type has been analytically set or whether it has been user set
            groupEndOfF1 = GetEndOfF1(measure.LinkElements, true);

            // This event cannot be null because validation occurs at the previous stage
            OlmPhysicalEvent twoWayEvent = groupEndOfF1.PhysicalEvents.FindByWavelength(wavelength);


            // If the end lies before the link start group, the loss at this wavelength is marked
            // not measurable and the method returns without throwing.
            if (groupEndOfF1.Position < twoWayEventPair.GroupElement.Position)
            {
                LinkResult linkResult = measure.LinkResults.FindByWavelength(wavelength);
                linkResult.Loss = double.NaN;
                linkResult.LossError = 0;
                linkResult.LossAccuracy = ValueAccuracy.Normal;
                return;
            }


            if (linkStartEvent != null && twoWayEvent != null)
            {
                LinkResult linkResult = measure.LinkResults.FindByWavelength(wavelength);
                linkResult.LossAccuracy = ValueAccuracy.Normal; ;

                // The loss reference is the curve level at the very first element, not at the link
                // start. The injection loss is subtracted separately below.
                double traceLevel1 = measure.LinkElements[0].PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel;
                double traceLevel2 = twoWayEvent.PhysicalEvent.CurveLevel;
                // When the start and the end are the same group, the end level is derived so that
                // the loss reduces to exactly injectionLoss. Example: level1 10 and injection 0.5
                // give level2 9.5, and the loss is 10 - 0.5 - 9.5 = 0.5... before the extra terms,
                // i.e. the injection loss alone.
                if (groupEndOfF1 == twoWayEventPair.GroupElement)
                {//just inject, all other events are useless
                    traceLevel2 = traceLevel1 - injectionLoss;
                }
                
                if (baseline != null && baseline.LinkElements.Count != 0)
                {
                    LinkElementPair linkEndBaselinePair = LinkElementCollectionTools.GetLinkEndElement(baseline.LinkElements);
                    // A baseline without a link end falls back to its out-of-range link end.
                    if(linkEndBaselinePair.GroupElement == null)
                    {
                        linkEndBaselinePair = LinkElementCollectionTools.GetElementByType(baseline.LinkElements, LinkElementType.OutOfRange);
                    }
                    LinkElementPair linkEndMeasurePair = LinkElementCollectionTools.GetLinkEndElement(measure.LinkElements);

                    // if a link end is OutOfRange, the loss estimation will be anticipated for him as 
                    // maxSmoothedSamplesBeforeLossLevel + baseline.HRD.LossBudget
                    // in these condition, we cannot consider the loss accuracy as applicable
                    // the call just above to FindFinalIdentifyEndMeasurement may return a group element comprising only the 
                    // OOR1 id-link reference which is off range; therefore the retrieved element's group may contain 
                    // multiple ID-LinkRef, while the measurement's id-link ref is OOR. 
                    // the ideal solution should be to create a new LinkElementType and Status on group element.
                    bool associated = true;
                    if (linkEndMeasurePair.GroupElement != null && linkEndBaselinePair.GroupElement != null)
                    {
                        List<string> associatedIds = linkEndMeasurePair.GroupElement.GetAllAssociatedIds();
                        associated = associatedIds.Contains(linkEndBaselinePair.GroupElement.ID); 
                    }
                    // The measured end is unrelated to the baseline end and lies before it. The
                    // extra loss the multipulse data estimates is added to anticipate the unseen
                    // part, so the accuracy is NotAvailable.
                    if (!associated && linkEndMeasurePair.Position < linkEndBaselinePair.Position && twoWayEvent.MultiPulseData != null)
                    {
                        linkResult.Loss = traceLevel1 - injectionLoss - traceLevel2 + twoWayEvent.MultiPulseData.EstimatedLoss;
                        linkResult.LossAccuracy = ValueAccuracy.NotAvailable;
                    }
                    else
                    {
                        linkResult.Loss = traceLevel1 - injectionLoss - traceLevel2;
                    }
                }
                else
                {
                    linkResult.Loss = traceLevel1 - injectionLoss - traceLevel2;
                }

                MultiPulseEventAttribute eventAttribute = twoWayEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                // PreviousRbs and its Lsa are both checked for null here.
                if (eventAttribute != null && eventAttribute.PreviousRbs != null && eventAttribute.PreviousRbs.Lsa != null)
                {
                    RbsLsa lsa = eventAttribute.PreviousRbs.Lsa;
                    rmsError = lsa.GetProjectedLevelError(twoWayEvent.PhysicalEvent.CursorA);
                }

                //the cumulative loss is already recursive to the injection error ==> do not take it into account twice
                //cumulative loss with InjectionLoss is a link loss using option B
                linkResult.LossError = (Math.Sqrt(Math.Pow(injectionLossError, 2) + Math.Pow(rmsError, 2)));

                bool linkEndHasNoReflectance = false;
                if (groupEndOfF1.SubLinkElements.Count > 0)
                {
                    SubLinkElement firstPartOfLinkEnd = groupEndOfF1.SubLinkElements[0];
                    // The first sub-element of the end group carries no link-end or EOF marking at
                    // all. The end is then treated as having no reflectance, which makes the loss
                    // accuracy unavailable.
                    if (firstPartOfLinkEnd.Type != LinkElementType.LinkEnd &&
                        firstPartOfLinkEnd.Type != LinkElementType.OutOfRange &&
                        (firstPartOfLinkEnd.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd &&
                        (firstPartOfLinkEnd.Status & LinkElementStatus.EndOfFiber) != LinkElementStatus.EndOfFiber)
                    {
                        linkEndHasNoReflectance = true;
                    }
                }
                // The loss accuracy is also unavailable in these cases: an out-of-range end, no
                // multipulse data, no previous trace, or an end level at or below the RMS noise of
                // that trace.
                if (linkEndHasNoReflectance || groupEndOfF1.Type == LinkElementType.OutOfRange || twoWayEvent.MultiPulseData == null ||
                    twoWayEvent.MultiPulseData.PreviousRbs == null || twoWayEvent.MultiPulseData.PreviousRbs.Trace == null ||
                    twoWayEvent.PhysicalEvent.CurveLevel <= twoWayEvent.MultiPulseData.PreviousRbs.Trace.RmsNoise)
                {
                    linkResult.LossAccuracy = ValueAccuracy.NotAvailable;
                }

                // Throws instead of returning a NaN loss, so callers only ever see a numeric loss
                // on this path.
                if (double.IsNaN(linkResult.Loss))
                    throw new UnableToMeasureException("LinkLoss computation fail");
            }
            else
            {
                throw new UnableToMeasureException("LinkLoss computation fail");
            }

        }

        //Method for matching an alogorithm that finds out the end of F1
        public static LinkElement GetEndOfF1(LinkElementCollection linkElements, bool stopForOutOfRange)
        {
            int end = Int32.MaxValue;

            //the end of F1 is the highest position LinkElement of all flagged LinkElements
            LinkElementPair elementEndPair = LinkElementCollectionTools.GetElementByType(linkElements, LinkElementType.LinkEnd);
            LinkElementPair elementOutOfRangePair = LinkElementCollectionTools.GetElementByType(linkElements, LinkElementType.OutOfRange);
            // The two statuses are OR'd into one mask here. Whether the lookup needs both bits or
            // just one of them depends on GetElementByStatus.
            LinkElementPair eofPair = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.EndOfFiber | LinkElementStatus.LinkEnd);

            // Any flag that is not found falls back to the last index, so it never pulls the end
            // earlier.
            int indexEnd = linkElements.Count - 1;
            int indexOutOfRange = linkElements.Count - 1;
            int indexEof = linkElements.Count - 1;
            
            //EOF is the most important defined flag, and it will always exist
            if (eofPair.GroupElement != null)
                indexEof = linkElements.IndexOf(eofPair.GroupElement);

            if (elementEndPair.GroupElement != null)
                indexEnd = linkElements.IndexOf(elementEndPair.GroupElement);

            if (stopForOutOfRange && elementOutOfRangePair.GroupElement != null)
                indexOutOfRange = linkElements.IndexOf(elementOutOfRangePair.GroupElement);

            // Takes the lowest index among EOF, LinkEnd and, only when stopForOutOfRange is set,
            // OutOfRange. Example: with EOF at 7, LinkEnd at 5 and OOR at 3, stopping gives
            // element 3 and not stopping gives element 5.
            end = Math.Min(indexEof, Math.Min(indexEnd, indexOutOfRange));

            // end is never larger than Count - 1, because each index starts at Count - 1. On an
            // empty collection that start is -1 and this indexer is handed -1. If a flag search
            // comes back with a group that is not in the collection, IndexOf gives -1 and that
            // value wins the Min.
            return linkElements[end];
        }

        static void AdjustLinkEndAndEofStatuses(LinkElementCollection linkElements)
        {
            bool foundFirstLinkEnd = false;
            for (int i = linkElements.Count - 1; i >= 0; i--)
            {
                LinkElement element = linkElements[i];
                LinkElementStatus eofOrLinkEnd = LinkElementStatus.EndOfFiber | LinkElementStatus.LinkEnd;

                bool link_has_normal_end = false;
                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    // The flag is overwritten on each pass, so only the last physical event of the
                    // element decides it.
                    link_has_normal_end = (physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
                }

                // Scanning from the end, the first element that has both EOF and LinkEnd and is
                // not out-of-range keeps them. Every other element loses them, together with the
                // matching event statuses.
                if ((element.Status & eofOrLinkEnd) == eofOrLinkEnd && !foundFirstLinkEnd && !link_has_normal_end)
                {
                    foundFirstLinkEnd = true;

                    //verify sub link elements
                    foreach (SubLinkElement subElem in element.SubLinkElements)
                    {
                        
                        foreach (OlmPhysicalEvent physicalEvent in subElem.PhysicalEvents)
                        {
                            link_has_normal_end = (physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem; 

                            // Within the element that is kept, sub-elements whose events are
                            // marked out-of-range lose EOF and LinkEnd.
                            if (link_has_normal_end && (subElem.Status & eofOrLinkEnd) == eofOrLinkEnd)
                            {
                                subElem.Status = subElem.Status & ~eofOrLinkEnd;
                            }
                        }

                    }
                    continue; //the actual element is ok
                }

                //removed bad EOF and LinkEnd
                element.Status = element.Status & ~eofOrLinkEnd;

                //Remove the bad analysis result event type also
                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    if(physicalEvent.PhysicalEvent != null)
                        physicalEvent.PhysicalEvent.Status = physicalEvent.PhysicalEvent.Status & ~(EventStatus.SpanEnd | EventStatus.EndOfFiber | EventStatus.HasLaunchLevelProblem);
                }

                foreach (SubLinkElement subElem in element.SubLinkElements)
                {
                    //Removed bad EOF and LinkEnd
                    subElem.Status = subElem.Status & ~eofOrLinkEnd;
                    //Remove the bad analysis result event type also
                    foreach (OlmPhysicalEvent physicalEvent in subElem.PhysicalEvents)
                    {
                        if(physicalEvent.PhysicalEvent !=null)
                            physicalEvent.PhysicalEvent.Status = physicalEvent.PhysicalEvent.Status & ~(EventStatus.SpanEnd | EventStatus.EndOfFiber | EventStatus.HasLaunchLevelProblem);
                    }
                }
            }
        }

        static void IdentifyF1positionBelowSnr(OlmMeasurement measure, OlmMeasurement baseline, double wavelength, double minSnr)
        {
            SinglePulseTraceCollection traces = OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(measure.SinglePulseTraces, wavelength);

            if (traces.Count < 1)
            {
                throw new Exception("There should be final traces at the monitoring wavelength in the measure. Otherwise, we cannot monitor (which means we cannot identify the end of F1 monitoring)");
            }

            //we consider the trace has the minimum noise
            SinglePulseTrace bestCoterie = traces[0];

            foreach (SinglePulseTrace trace in traces)
            {
                if (trace.RmsNoise < bestCoterie.RmsNoise)
                    bestCoterie = trace;
            }

            //in case of splitters, the next elements' type is not important
            bool isAfterSplitter = false;
            // Walks from the last element down to index 1, so element 0 is never tested as a
            // splitter or a signal point. Once a splitter has been passed, any later-indexed
            // element above noise plus minSnr ends the method with nothing inserted.
            for (int i = measure.LinkElements.Count - 1; i >= 1; i--)
            {
                LinkElement element = measure.LinkElements[i];

                if (IsOrContainsSplitter(element))
                {
                    isAfterSplitter = true;
                }

                if (isAfterSplitter && element.PhysicalEvents.FindByWavelength(wavelength) != null && element.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel > (bestCoterie.RmsNoise + minSnr))
                    return;
            }

            //we are not after a  last a splitter, we just search for a Label at some position that has an above-noise trace

            LinkElement andOfF1 = measure.LinkElements[0];
            // Stops at the first splitter or out-of-range element. If there is neither, the last
            // element is used.
            for (int i = 0; i < measure.LinkElements.Count; i++)
            {
                andOfF1 = measure.LinkElements[i];
                if (IsOrContainsSplitter(andOfF1) || andOfF1.Type == LinkElementType.OutOfRange)
                {
                    break;
                }
            }

            if (andOfF1 != null && andOfF1.PhysicalEvents.FindByWavelength(wavelength) != null && andOfF1.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel > (bestCoterie.RmsNoise + minSnr))
                return;

            //so at least we know that the type after the first splitter is off range
            //search in the trace to find the position of the last smoothed sample which is above the highest_label_postion
            double lastPositionAbovelabelSNR = FindLastPositionAboveSnr(bestCoterie, minSnr);

            LinkElementPair linkEndPair = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.EndOfFiber | LinkElementStatus.LinkEnd);
            // An out-of-range element is inserted only when the first below-noise position lies
            // after that element and no later than the link end. A NaN position fails both checks.
            if (lastPositionAbovelabelSNR > andOfF1.Position)
            {
                //create a new linkElement out of the most best found position.
                if (lastPositionAbovelabelSNR > andOfF1.Position && lastPositionAbovelabelSNR <= linkEndPair.Position)
                {//position must be before end of fiber AND after the higher above noise position
                    //found a new position that has higher position than a problematic position
                    
                    LinkElement element = new LinkElement();
                    element.Position = lastPositionAbovelabelSNR;

                    BaseLinkElement baseElem = InsertLinkElement(element, measure.LinkElements, measure);
                    baseElem.Type = LinkElementType.OutOfRange;
                    baseElem.ID = "EndOfF1MonitoringAnalysis";

                    // The same element object is inserted into the baseline, so both collections
                    // get an OOR end with the same ID and position.
                    if (baseline != null)
                    {
                        baseElem = InsertLinkElement(element, baseline.LinkElements, baseline);
                        baseElem.Type = LinkElementType.OutOfRange;
                        baseElem.ID = "EndOfF1MonitoringAnalysis";
                    }
                }
            }
        }

        static void AdjustOutOfRangeType(OlmMeasurement measure)
        {
            bool found = false;
            // Only the first out-of-range link end in collection order keeps its type. Any later
            // one becomes Unknown.
            foreach (LinkElement element in measure.LinkElements)
            {
                if (!found && element.Type == LinkElementType.OutOfRange)
                {
                    found = true;
                }
                else if (found && element.Type == LinkElementType.OutOfRange)
                {
                    //indicate that the first outofrange-link end is the only one
                    element.Type = LinkElementType.Unknown;
                }
            }
        }

        //from position index1 at high sample, find by iteration a new index (higher position in the trace) where
        //the sample is below the noise
        static double FindLastPositionAboveSnr(SinglePulseTrace trace, double minSnr)
        {
            double lastPositionAbovelabelSNR = Double.NaN;
            if (trace == null || trace.Samples == null)
            {
                return lastPositionAbovelabelSNR;
            }

            // Returns the position of the first sample below noise plus minSnr, counted from the
            // start of the trace. It returns NaN when every sample stays above that level.
            for (int i = 0; i < trace.Samples.Length; i++)
            {
                double positionAtIndex = trace.Samples[i];

                if (positionAtIndex < (trace.RmsNoise + minSnr))
                {
                    lastPositionAbovelabelSNR = trace.ConvertSampleIndexToPosition(i);
                    break;
                }
            }
            return lastPositionAbovelabelSNR;
        }

        static LinkElementCollection ListKnownSwitches(OlmMeasurement baseline, out SinglePulseTraceCollection allSwitchTraces)
        {
            LinkElementCollection switches = new LinkElementCollection();
            allSwitchTraces = new SinglePulseTraceCollection();
            List<int> switchIndexes = GetListOfSwitchIndexes(baseline);
            if (switchIndexes.Count < 1)
            {
                return switches;
            }

            for (int i = 0; i < switchIndexes.Count; i++)
            {
                int switchIndex = switchIndexes[i];
                SinglePulseTraceCollection switchTraces = OlmAnalysis.FilterSwitchDetectionSinglePulseTraces(baseline.SinglePulseTraces, switchIndex);
                allSwitchTraces.AddRange(switchTraces);
                OlmMeasurement switchMeasure = AnalyseSwitchTraces(switchTraces);

                LinkElement switchElement = null;
                LinkElementPair switchPair = LinkElementCollectionTools.GetElementByStatus(switchMeasure.LinkElements, LinkElementStatus.EndOfFiber | LinkElementStatus.LinkEnd);
                // Each switch index has to give an element with the EOF/LinkEnd status. Otherwise
                // the whole listing fails with an exception, and traces already added stay in
                // allSwitchTraces.
                if (switchPair.LinkElement != null)
                {
                    switchElement = new LinkElement(switchPair.LinkElement);
                }
                if (switchElement == null)
                {
                    throw new UnableToMeasureException("Could not find switch on switch detection trace");
                }
                switches.Add(switchElement);
            }
            return switches;
        }
    }
}
