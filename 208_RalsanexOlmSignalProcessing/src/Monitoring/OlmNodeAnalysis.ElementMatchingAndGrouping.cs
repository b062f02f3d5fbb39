/*
 * Reconciles a new OLM measurement with its reference link elements, then regroups the result.
 * MatchElements copies IDs, names, types and HRD data from reference elements onto the flattened
 * measured elements, using the marker matches from MultiPulseEventMatching where they exist and a
 * position search within a tolerance otherwise. InsertUnmatchedRefEvents then adds reference
 * elements whose IDs are still absent from the measurement, through InsertLinkElement. The
 * grouping methods merge measured elements with GroupElementManager: up to the first splitter, by
 * shared reference IDs, or by RBS fit quality. AdjustIdsOfGroupElements renames grouped elements
 * with a "G-" prefix, and the remaining methods scale reference positions or widen their
 * tolerances for dilatation and compute advisor ratings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.SignalProcessing;



namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {
         /// <summary>
         /// Labels measured elements with reference identities and writes the flattened result back
         /// to currentMeasure.LinkElements. Each measured index is handled once. If the marker
         /// matcher paired it with a reference element, that element's ID, name, hidden flag and,
         /// selectively, type, splitter ratio and HRD are copied. Otherwise a reference element
         /// within twice the measured event tolerance is looked up by position.
         /// allowMatchingWithMultipleMesElems lets one reference element label several measured
         /// elements. matchOnlyUnusedIds leaves already-labelled measured elements and
         /// already-present reference IDs alone.
         /// </summary>
         private static void MatchElements(LinkElementCollection referenceElements, OlmMeasurement currentMeasure, bool allowMatchingWithMultipleMesElems, 
                                           bool identifySwitches, bool identifyHrds, bool matchOnlyUnusedIds)
         {
             // A null or empty reference, or a null measurement, leaves the measurement untouched,
             // including its LinkElements collection.
             if (referenceElements == null || referenceElements.Count < 1
                 || currentMeasure == null)
             {
                 return;
             }

             // The measurement's collection is replaced by this flattened one at the end of the
             // method, so the labels set below are written into this collection.
             LinkElementCollection measureElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(currentMeasure, true);
             
             // olmEvents is indexed in step with measureElements: the strict position check below
             // reads olmEvents[i] for measureElements[i].
             OlmPhysicalEventCollection olmEvents = LinkElementCollectionTools.ConvertLinkElementCollectionToOlmEventCollection(measureElements, 0.0, 0.0);
             // An empty measurement returns before any matching and keeps its original collection.
             if (measureElements.Count < 1)
             {
                 return;
             }

             // The splitter is read only in the position-based branch, where it limits when a
             // reference element may label a second measured element.
             BaseLinkElement splitter = GetSplitterFromMeasure(currentMeasure, true);


             int lastSwitchIndex = GetLastSwitchIndex(referenceElements);
             // An index of 0 or below yields an empty ID, which disables the last-switch handling
             // because lastSwitchIsMatched requires a non-empty ID.
             string idOfLastSwitch = lastSwitchIndex > 0 ? referenceElements[lastSwitchIndex].ID : "";
             
             MultiPulseEventMatching macthing = new MultiPulseEventMatching();
             // matchingRef is read entry by entry against measureElements and olmEvents, so the
             // loop relies on it holding one entry per measured element, with null where no
             // reference element matched.
             LinkElementCollection matchingRef = macthing.IdentifyMatchingElements(referenceElements, olmEvents);
             LinkElementCollection refElementsWithMatches = new LinkElementCollection();



             //Check for existing IDs in the measured reference file to avoid duplicates
              List<string> idsAlreadyExisting = new List<string>();
              // With matchOnlyUnusedIds, each non-empty reference ID that already appears on some
              // measured element is recorded so no second measured element receives it; without
              // the flag the list stays empty and never blocks a match.
              if (matchOnlyUnusedIds)
              {
                  List<string> idsInMeasureFile = measureElements.Select(element => element.ID).ToList();
                  
                  foreach (LinkElement refLe in matchingRef)
                  {
                      if (refLe != null && refLe.ID != "" && idsInMeasureFile.Contains(refLe.ID))
                      {
                          idsAlreadyExisting.Add(refLe.ID);
                      }
                  }
              }


             // Each measured index goes down exactly one of two branches: the marker branch when
             // matchingRef has an entry there, the position branch otherwise.
             for (int i = 0; i < matchingRef.Count; i++)
             {
                 LinkElement refEl = matchingRef[i];
                 LinkElement measEl = measureElements[i];

                 if (refEl != null)
                 {
                     // The second test can only be true under matchOnlyUnusedIds, because the list
                     // is filled only then; so without the flag no marker match is skipped here
                     // for ID reasons.
                     bool idIsAlreadyAssociatedToAnotherElement = (matchOnlyUnusedIds && measEl.ID != "") || idsAlreadyExisting.Contains(refEl.ID);

                     // Reference elements carrying an HRD are ignored entirely when identifyHrds
                     // is false.
                     if (  (refEl.Hrd != null && !identifyHrds) || idIsAlreadyAssociatedToAnotherElement )
                     {
                         continue;
                     }

                     bool lastSwitchIsMatched = idOfLastSwitch != "" && refEl.ID == idOfLastSwitch;

                     // An HRD that the measured element does not already have, and the last
                     // switch, must also pass a strict position check before anything is copied;
                     // other marker matches are accepted without it.
                     if (   (refEl.Hrd != null && measEl.Hrd == null) || lastSwitchIsMatched )
                     {
                         // The check uses the largest position tolerance among the reference
                         // element's events; with no events the tolerance passed is 0.0.
                         double cumulMaxPosTol = 0.0;
                        
                         foreach (OlmPhysicalEvent olmPhysEvent in refEl.PhysicalEvents)
                         {
                             cumulMaxPosTol = Math.Max(cumulMaxPosTol, olmPhysEvent.PositionTolerance);
                         }
                        
                         bool posMatches = MultiPulseEventMatching.CheckEventPositionStrictMatch(olmEvents[i], refEl.Position, cumulMaxPosTol);

                         //remove the hrd if it is not matching its position and the current element is not marked as last switch (which is often out of spec)
                         if (!posMatches)
                         {
                             // A last switch that fails the check hides its measured element; an
                             // HRD that fails leaves its measured element unlabelled and visible
                             // as it was.
                             if (lastSwitchIsMatched)
                             {
                                 measEl.Hidden = true;
                             }
                             continue;
                         }
                     }


                     // From here on the identity follows the reference: ID, custom name and hidden
                     // flag overwrite whatever the measured element had.
                     measEl.ID = refEl.ID;
                     measEl.CustomElementName = refEl.CustomElementName;
                     measEl.Hidden = refEl.Hidden;

                     // Type is copied only for splitters, switches (when identifySwitches is set)
                     // and add/drop elements; other measured elements keep the type they were
                     // detected with.
                     if(refEl.Type == LinkElementType.Splitter)
                     {
                         measEl.Type = refEl.Type;
                         measEl.SplitterRatio = refEl.SplitterRatio;
                         measEl.Status |= LinkElementStatus.None;
                     }

                     // The ID above is copied for a switch either way; only its type depends on
                     // identifySwitches.
                     if (identifySwitches && refEl.Type == LinkElementType.Switch)
                     {
                         measEl.Type = refEl.Type;

                         // Keep position for last switch matched to preserve precision
                         if (lastSwitchIsMatched)
                         {
                             measEl.Position = refEl.Position;
                         }
                     } 

                     if (refEl.Type == LinkElementType.AddDrop)
                     {
                         measEl.Type = refEl.Type;
                     }

                     // The HRD is rebuilt field by field from the reference but placed at the
                     // measured element's position rather than the reference position; a measured
                     // element that already has an HRD keeps it unchanged.
                     if (refEl.Hrd != null && measEl.Hrd == null)
                     {
                         measEl.Hrd = new Hrd();

                         measEl.Hrd.ID = refEl.Hrd.ID;
                         measEl.Hrd.Position = measEl.Position;
                         measEl.Hrd.InitialLoss = refEl.Hrd.InitialLoss;
                         measEl.Hrd.ReferenceLoss = refEl.Hrd.ReferenceLoss;
                         measEl.Hrd.LossBudget = refEl.Hrd.LossBudget;
                         measEl.Hrd.ReferenceLossAccuracy = refEl.Hrd.ReferenceLossAccuracy;
                         measEl.Hrd.ReflectiveWavelength = refEl.Hrd.ReflectiveWavelength;
                         measEl.Hrd.Status = refEl.Hrd.Status;
                         measEl.Hrd.NominalOnReflectance = refEl.Hrd.NominalOnReflectance;
                     }
                 }
                 //when no match in markers, use position and tolerance to find a match in reference file
                 else  
                 {
                     // Starting at Double.MinValue means any event tolerance replaces it; each
                     // replacement stores twice the tolerance, so with tolerances 1.0 and 1.5 the
                     // result is 2.0 for the first, then 3.0 for the second, since the doubled
                     // 3.0 exceeds the stored 2.0. With no events the tolerance
                     // stays at Double.MinValue.
                     double cumulMaxPosTol = Double.MinValue;
                     foreach (OlmPhysicalEvent olmPhysEvent in measEl.PhysicalEvents)
                     {
                         if (2 * olmPhysEvent.PositionTolerance > cumulMaxPosTol)
                         {
                             cumulMaxPosTol = 2 * olmPhysEvent.PositionTolerance; //faulty HRD have typically ~ 6.6 m of pos diff - increase tol to match them
                         }
                     }


                     SubLinkElement refSle = null;
                     LinkElement refLe = null;
                     // Looks up a reference element matching measEl.Position within the doubled
                     // tolerance; when none is found, refLe stays null and the measured element
                     // keeps its current labels.
                     MultiPulseEventMatching.FindMatchingEvent(referenceElements, measEl.Position, cumulMaxPosTol, out refLe, out refSle);
                     if (refLe != null)
                     {
                         // A reference element counts as taken if the marker matcher paired it
                         // with any measured element, or if an earlier position match in this loop
                         // already used it.
                         bool matchJustWithSwitch = matchingRef.Contains(refLe) || refElementsWithMatches.Contains(refLe);
                         bool doubleMatchIsPossibleBecauseFiberIsBroken = true;
                         // Without a splitter in the measurement a second match is always
                         // permitted; with one, only for measured elements at or beyond the
                         // splitter position or when the reference element is itself the splitter.
                         if (splitter != null)
                         {
                             doubleMatchIsPossibleBecauseFiberIsBroken = measEl.Position >= splitter.Position || refLe.Type == LinkElementType.Splitter; //avoid the case where there was a switch, now fiber is broken and we should simply add the event of the ref
                         }
                         

                         // A taken reference element is reused only when multiple matching is
                         // allowed and the broken-fibre condition above permits a second match; an
                         // untaken one is always accepted.
                         if ((allowMatchingWithMultipleMesElems && doubleMatchIsPossibleBecauseFiberIsBroken) || matchJustWithSwitch == false)
                         {
                             // The identity is copied even for a reused reference element, so two
                             // measured elements can then carry the same ID.
                             measEl.ID = refLe.ID;
                             measEl.CustomElementName = refLe.CustomElementName;
                             measEl.Hidden = refLe.Hidden;

                             // Recording the reference element here makes later measured elements
                             // see it as taken.
                             if (!refElementsWithMatches.Contains(refLe))
                             {
                                 refElementsWithMatches.Add(refLe);
                             }


                             // Type and splitter ratio come across only on a first use of the
                             // reference element, so a reused splitter or switch lends its ID but
                             // not its type.
                             if (!matchJustWithSwitch && refLe.Type == LinkElementType.Splitter)
                             {
                                 measEl.Type = refLe.Type;
                                 measEl.SplitterRatio = refLe.SplitterRatio;
                                 measEl.Status |= LinkElementStatus.None;
                             }

                             if (identifySwitches && !matchJustWithSwitch && refLe.Type == LinkElementType.Switch)
                             {
                                 measEl.Type = refLe.Type;
                             }
                         }
                     }
                 }
             }

             // Replaces the measurement's previous element collection with the flattened,
             // relabelled one.
             currentMeasure.LinkElements = measureElements;
         } // MatchElements

         /// <summary>
         /// Runs the insertion with keepOtherElementsUnchanged false, so only the tail-start
         /// position decides which insertion path is taken.
         /// </summary>
         private static void InsertUnmatchedRefEvents(LinkElementCollection referenceElements, OlmMeasurement currentMeasure)
         {
             InsertUnmatchedRefEvents(referenceElements, currentMeasure, false);
         }

         /// <summary>
         /// Adds to currentMeasure each reference element that has a non-empty ID and no element
         /// with the same ID in the measurement. Elements whose events report a launch-level
         /// problem are skipped unless they are switches. Each added element is a stripped clone.
         /// It is either measured directly into the live collection or, past the tail start or
         /// beyond the splitter when keepOtherElementsUnchanged is set, measured on a copy of the
         /// collection. In the second case the live collection only gains one new element, placed
         /// by position.
         /// </summary>
         private static void InsertUnmatchedRefEvents(LinkElementCollection referenceElements, OlmMeasurement currentMeasure, bool keepOtherElementsUnchanged)
         {
             // The tail starts at the later of the found element's position and the CursorB of its
             // events, e.g. position 1000 with cursors ending at 1003 and 1005 gives 1005. If no
             // element is found it stays NaN; every comparison with NaN is false, so the position
             // test at the insertion step then never selects the copy-based path.
             double cuttableTailStart = Double.NaN;
             LinkElementPair cuttableTail = LinkElementCollectionTools.GetElementByStatus(currentMeasure.LinkElements, LinkElementStatus.None);
             if (cuttableTail.LinkElement != null)
             {
                 cuttableTailStart = cuttableTail.LinkElement.Position;
                 foreach (OlmPhysicalEvent ope in cuttableTail.LinkElement.PhysicalEvents)
                 {
                     cuttableTailStart = Math.Max(cuttableTailStart, ope.PhysicalEvent.CursorB);
                 }
             }

             foreach (LinkElement le in referenceElements)
             {
                 bool leIsMissing = true;
                 string leId = le.ID;
                 // Reference elements without an ID are never inserted, since presence in the
                 // measurement is decided by ID.
                 if (!String.IsNullOrEmpty(leId))
                 {
                     bool elementHasPointingError = false;
                     foreach (OlmPhysicalEvent ope in le.PhysicalEvents)
                     {
                         if ((ope.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                         {
                             elementHasPointingError = true;
                             break;
                         }
                     }

                     // Elements whose events carry a launch-level problem are reinserted only when
                     // they are switches.
                     if (!elementHasPointingError || le.Type == LinkElementType.Switch)
                     {
                         foreach (BaseLinkElement leBis in currentMeasure.LinkElements.GetLinkElementsEnumerator())
                         {
                             if (leBis.ID == leId)
                             {
                                 leIsMissing = false;
                                 break;
                             }
                         }

                         if (leIsMissing)
                         {
                             // The copy has its per-event deviation, multi-pulse and
                             // previous-section data, its sub-elements and its reports cleared
                             // before insertion, and any HRD gets an Unknown loss accuracy.
                             LinkElement leWithoutMatch = (LinkElement)le.Clone();
                             foreach (OlmPhysicalEvent ope in leWithoutMatch.PhysicalEvents)
                             {
                                 ope.Deviation = null;
                                 ope.RawDeviation = null;
                                 ope.MultiPulseData = null; 
                                 ope.MultiPulseDataBA = null;
                                 ope.PreviousFiberSection = null;
                                 ope.PreviousFiberSectionShown = null;
                             }

                             leWithoutMatch.SubLinkElements.Clear();
                             leWithoutMatch.LinkReports.Clear();

                             if (leWithoutMatch.Hrd != null)
                             {
                                 leWithoutMatch.Hrd.LossAccuracy = ValueAccuracy.Unknown;
                             }

                             // With keepOtherElementsUnchanged, elements positioned beyond the
                             // measurement's splitter take the copy-based insertion path.
                             bool filterMergingAlgo = false;
                             if (keepOtherElementsUnchanged)
                             {
                                 BaseLinkElement splitter = GetSplitterFromMeasure(currentMeasure, true);
                                 if ((splitter != null) && (leWithoutMatch.Position > splitter.Position))
                                 {
                                     filterMergingAlgo = true;
                                 }
                             }

                             // A reinserted switch is pulled in front of the broken-fibre element.
                             // If the reference's first element with a launch-level problem also
                             // exists in the measurement at a smaller position, the switch and all
                             // its events move to 0.001 before it, e.g. to 1499.999 for a
                             // broken-fibre element at 1500.
                             if (leWithoutMatch.Type == LinkElementType.Switch)
                             {
                                 LinkElementPair brokenFiberEl = LinkElementCollectionTools.GetElementByEventStatus(referenceElements, EventStatus.HasLaunchLevelProblem);
                                 if (brokenFiberEl.LinkElement != null)
                                 {
                                     LinkElementPair brokenFiberMeasure = LinkElementCollectionTools.GetElementById(currentMeasure.LinkElements, brokenFiberEl.LinkElement.ID);
                                     if (brokenFiberMeasure.LinkElement != null && brokenFiberMeasure.Position < leWithoutMatch.Position)
                                     {
                                         leWithoutMatch.Position = brokenFiberMeasure.Position - 0.001;
                                         foreach (OlmPhysicalEvent ope in leWithoutMatch.PhysicalEvents)
                                         {
                                             ope.PhysicalEvent.Position = brokenFiberMeasure.Position - 0.001;
                                         }
                                     }
                                 }
                             }

                             // If the measurement already has an add/drop element, the inserted
                             // copy becomes a connector, so the add/drop type is not duplicated.
                             if (leWithoutMatch.Type == LinkElementType.AddDrop)
                             {
                                 if (LinkElementCollectionTools.GetElementByType(currentMeasure.LinkElements, LinkElementType.AddDrop).LinkElement != null)
                                 {
                                     leWithoutMatch.Type = LinkElementType.Connector;
                                 }
                             }
                             else if (leWithoutMatch.Type == LinkElementType.Splitter)
                             {
                                 LinkElementPair splitter = LinkElementCollectionTools.GetElementByType(currentMeasure.LinkElements, LinkElementType.Splitter);
                                 if ((splitter.LinkElement != null) 
                                     && (leWithoutMatch.SplitterRatio == splitter.LinkElement.SplitterRatio)
                                     && (leWithoutMatch.CustomElementName == splitter.LinkElement.CustomElementName))
                                 {
                                     leWithoutMatch.Type = LinkElementType.Connector;
                                     leWithoutMatch.SplitterRatio = 0;
                                     leWithoutMatch.CustomElementName = "";
                                     leWithoutMatch.Status &= ~LinkElementStatus.None;
                                 }
                             }

                             // ValidateInsertionPosition runs before the path choice below, which
                             // reads leWithoutMatch.Position.
                             ValidateInsertionPosition(leWithoutMatch, currentMeasure);
                             BaseLinkElement leWithoutMatchPositioned = null;
                             // Copy-based path: InsertLinkElement works on a clone of the
                             // collection, and only a new LinkElement built from its result enters
                             // the live collection. It goes before the first element with a
                             // greater position, or at the end, so equal positions go after
                             // existing elements.
                             if (filterMergingAlgo || leWithoutMatch.Position > cuttableTailStart)
                             {
                                 bool eventIsInsertedInAMiddle = false;
                                 leWithoutMatchPositioned = InsertLinkElement(leWithoutMatch, (LinkElementCollection)currentMeasure.LinkElements.Clone(), currentMeasure);
                                 // A null result means insertion failed; this reference element is
                                 // skipped, including the tolerance update at the end.
                                 if (leWithoutMatchPositioned == null)
                                 {
                                     continue;
                                 }
                                 foreach (OlmPhysicalEvent ope in leWithoutMatchPositioned.PhysicalEvents)
                                 {
                                     // Only Type3 events of the inserted element lose the
                                     // launch-level-problem flag and are marked Added.
                                     if (ope.PhysicalEvent.Type == EventType.Type3)
                                     {
                                         ope.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                                         ope.PhysicalEvent.Status |= EventStatus.Added;
                                     }
                                 }

                                 for (int i = 0; i < currentMeasure.LinkElements.Count; i++)
                                 {
                                     if (currentMeasure.LinkElements[i].Position > leWithoutMatchPositioned.Position)
                                     {
                                         eventIsInsertedInAMiddle = true;
                                         currentMeasure.LinkElements.Insert(i, new LinkElement(leWithoutMatchPositioned));
                                         break;
                                     }
                                 }

                                 if (!eventIsInsertedInAMiddle)
                                 {
                                     currentMeasure.LinkElements.Insert(currentMeasure.LinkElements.Count, new LinkElement(leWithoutMatchPositioned));
                                 }
                             }
                             else
                             {
                                 leWithoutMatchPositioned = InsertLinkElement(leWithoutMatch, currentMeasure.LinkElements, currentMeasure);
                                 // Direct path: the live collection is passed, so the insertion
                                 // and any merging it performs act on the measurement itself; a
                                 // null result skips this reference element.
                                 if (leWithoutMatchPositioned == null)
                                 {
                                     continue;
                                 }
                                 foreach (OlmPhysicalEvent ope in leWithoutMatchPositioned.PhysicalEvents)
                                 {
                                     if (ope.PhysicalEvent.Type == EventType.Type3)
                                     {
                                         ope.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                                         ope.PhysicalEvent.Status |= EventStatus.Added;
                                     }
                                 }
                             }

                             // Every event of the inserted element gets the largest tolerance
                             // among the original reference element's events; the start value is
                             // negative infinity, which is what remains when the reference element
                             // has no events.
                             double cumulMaxPosTol = double.NegativeInfinity;
                             foreach (OlmPhysicalEvent ope in le.PhysicalEvents)
                             {
                                 cumulMaxPosTol = Math.Max(cumulMaxPosTol, ope.PositionTolerance);
                             }
                             foreach (OlmPhysicalEvent ope in leWithoutMatchPositioned.PhysicalEvents)
                             {
                                 ope.PositionTolerance = cumulMaxPosTol;
                             }
                         }
                     }
                 }
             }
         } // InsertUnmatchedRefEvents

        /// <summary>
        /// Inserts with merging disabled.
        /// </summary>
        private static BaseLinkElement InsertLinkElement(LinkElement linkElementToInsert, LinkElementCollection linkElements, OlmMeasurement olmMeasurement)
        {
            return InsertLinkElement(linkElementToInsert, linkElements, olmMeasurement, false);
        }

        // Will insert the link element in the link element collection, after having performed position/loss adjustments
        private static BaseLinkElement InsertLinkElement(LinkElement linkElementToInsert, LinkElementCollection linkElements, 
                                                       OlmMeasurement olmMeasurement, bool allowMerging)
        {
            // Three modes: elements flagged AddedByUser go through LinkAnalysis with index -1;
            // with single-pulse traces the element is measured on the traces; without traces it is
            // placed by position as given. Callers use the returned element, which may differ from
            // linkElementToInsert; null means the measurement step returned no element.
            BaseLinkElement leOut;
            if ((linkElementToInsert.Status & LinkElementStatus.AddedByUser) != 0)
            {
                leOut = LinkAnalysis.InsertLinkElement(linkElementToInsert, -1, linkElements, null);
            }
            else
            {
                if (olmMeasurement.SinglePulseTraces != null)
                {
                    // A clone is measured, so linkElementToInsert keeps its own cursors, which are
                    // read below to restore position information.
                    BaseLinkElement ble = OlmAnalysis.InsertAndMeasureElement(linkElements, (LinkElement)linkElementToInsert.Clone(), olmMeasurement, allowMerging).LinkElement;
                    if (ble == null)
                    {
                        return ble;
                    }

                    foreach (OlmPhysicalEvent ope in ble.PhysicalEvents)
                    {
                        // Status is reset rather than combined, so any flag from the measurement
                        // step is replaced by Added alone.
                        ope.PhysicalEvent.Status = EventStatus.None;
                        ope.PhysicalEvent.Status |= EventStatus.Added;
                    }

                    foreach (OlmPhysicalEvent ope in ble.PhysicalEvents)
                    {
                        // Reflectance is cleared on every event that is not Type3.
                        if (ope.PhysicalEvent.Type != EventType.Type3)
                        {
                            ope.PhysicalEvent.Reflectance = Double.NaN;
                        }
                    }


                    //Conserve good pos info from input ref
                    foreach (OlmPhysicalEvent ope in linkElementToInsert.PhysicalEvents)
                    {
                        double opeWavelength = ope.Wavelength;
                        if (ble.PhysicalEvents.FindByWavelength(opeWavelength) != null)
                        {
                            // For each wavelength present on both, the measured event's CursorB
                            // moves 80% of the way from the input's CursorA to its CursorB, e.g.
                            // cursors 100 and 110 give 108, and the tolerance becomes the larger
                            // of the two.
                            double cursorForPosition = ope.PhysicalEvent.CursorA + 0.8 * (ope.PhysicalEvent.CursorB - ope.PhysicalEvent.CursorA);
                            OlmPhysicalEvent opeBle = ble.PhysicalEvents.FindByWavelength(opeWavelength);
                            opeBle.PhysicalEvent.CursorB = cursorForPosition;
                            opeBle.PositionTolerance = Math.Max(opeBle.PositionTolerance, ope.PositionTolerance);
                        }
                    }

                    leOut = ble;
                }
                else
                {
                    // Without traces the element itself goes before the first element with a
                    // greater position, or at the end when none is greater; equal positions
                    // therefore go after existing ones.
                    int insertionPosition = linkElements.Count;
                    foreach (LinkElement le in linkElements)
                    {
                        if (le.Position > linkElementToInsert.Position)
                        {
                            insertionPosition = linkElements.IndexOf(le);
                            break;
                        }
                    }
                    
                    linkElements.Insert(insertionPosition, linkElementToInsert);
                    leOut = linkElementToInsert;
                }
            }

            return leOut;
        }

        /// <summary>
        /// Groups unqualified events only in the first section of the link. That section ends at
        /// whichever comes first: the first element that is or contains a splitter, or the first
        /// line end or end-of-fiber element. The element that ends the section is still part of it.
        /// A splitter that ends it is ORed with LinkElementStatus.None, the status that
        /// InsertUnmatchedRefEvents and ComputeAdvisorRatingForFms look up. Later elements are
        /// appended unchanged after grouping, and the rebuilt collection replaces
        /// measure.LinkElements.
        /// </summary>
        private static void GroupUnqualifiedF1Events(OlmMeasurement measure)
        {
            // Works on a copy of the collection; grouping happens in f1Events, which then becomes
            // the measurement's collection.
            LinkElementCollection leCol = (LinkElementCollection)measure.LinkElements.Clone();

            LinkElementCollection f1Events = new LinkElementCollection();
            LinkElementCollection other = new LinkElementCollection();

            bool f1IsOver = false;
            foreach (LinkElement le in leCol)
            {
                if (!f1IsOver)
                {
                    f1Events.Add(le);
                }
                else
                {
                    other.Add(le);
                }
                
                
                if (IsOrContainsSplitter(le) && (f1IsOver == false))
                {
                    f1IsOver = true;
                    le.Status |= LinkElementStatus.None;
                }

                if (le.Type == LinkElementType.LineEnd || (le.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                {
                    if (!f1IsOver)
                    {
                        f1IsOver = true;
                    }
                }
            }

            GroupElementManager grpMgr = new GroupElementManager(f1Events);
            grpMgr.GroupUnqualifiedEvents();

            foreach (LinkElement le in other)
            {
                f1Events.Add(le);
            }

            measure.LinkElements = f1Events;
        }

        /// <summary>
        /// Walks measured elements from the last down to index 1. For each one sharing an
        /// associated ID with a reference element, the first such reference element is taken. The
        /// element is then grouped with the first measured element, scanning from index 0 and
        /// excluding the last index, that shares an ID with that reference element. Whenever such
        /// an ID match is found, i is set to its index, so the walk continues just below it.
        /// </summary>
        private static void GroupElementsBasedOnReference(LinkElementCollection measureLinkElements, LinkElementCollection referenceLinkElements)
        {
            for (int i = measureLinkElements.Count - 1; i > 0; i--)
            {
                LinkElement le = measureLinkElements[i];
                List<string> leIds = le.GetAllAssociatedIds();

                LinkElement leRef = null;
                foreach (LinkElement refLe in referenceLinkElements)
                {
                    foreach (string id in leIds)
                    {
                        if (refLe.GetAllAssociatedIds().Contains(id))
                        {
                            leRef = refLe;
                        }
                    }
                    if (leRef != null)
                    {
                        break;
                    }
                }

                LinkElement leToGroupWith = le;

                if (leRef != null)
                {
                    for (int j = 0; j < measureLinkElements.Count - 1; j++)
                    {
                        LinkElement measEl = measureLinkElements[j];
                        foreach (string id in leRef.GetAllAssociatedIds())
                        {
                            if (measEl.GetAllAssociatedIds().Contains(id))
                            {
                                leToGroupWith = measEl;
                                i = j;
                                break;
                            }
                        }
                        if (leToGroupWith != le)
                        {
                            break;
                        }
                    }
                }

                if (leToGroupWith != le)
                {
                    GroupElementManager grpMgr = new GroupElementManager(measureLinkElements);
                    
                    // Before grouping, each event of the partner gets a newly constructed next
                    // single-pulse RBS attribute, as GroupF1ElementsToMaximizeLossPrecision also
                    // does before grouping.
                    foreach (OlmPhysicalEvent ope in leToGroupWith.PhysicalEvents)
                    {
                        MultiPulseEventAttribute attr = ope.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        attr.NextRbsSinglePulse = new RbsAttribute();
                    }


                    grpMgr.GroupElements(leToGroupWith, le);
                }
            }
        }
       

        /// <summary>
        /// Nothing happens from the end of the collection down to lastLinkElementToGroup; if that
        /// element is absent, nothing happens at all. From it down to index 0, each element is
        /// tested on the previous RBS fits of its events. Passing indexes queue in descending
        /// order, and when a failing element is reached each queued index is grouped with the
        /// element just before it. Indexes still queued after index 0 are not grouped.
        /// </summary>
        private static void GroupF1ElementsToMaximizeLossPrecision(LinkElementCollection linkElements, LinkElement lastLinkElementToGroup)
        {
            bool last = false;

            GroupElementManager grpMgr = new GroupElementManager(linkElements);

            List<int> indexes = new List<int>();
            for (int i = linkElements.Count - 1; i >= 0; i--)
            {
                LinkElement le = linkElements[i];

                if (le == lastLinkElementToGroup)
                {
                    last = true;
                }

                if (last)
                {
                    // An element fails if any event has a previous-RBS fit that is outside noise
                    // and needs no extension, or is in noise while the event is marked Added;
                    // events without such a fit leave the result unchanged, so an element with
                    // none passes.
                    bool isLast = true;
                    foreach (OlmPhysicalEvent ope in le.PhysicalEvents)
                    {
                        bool neededEndingRbs = (ope.PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added;
                        MultiPulseEventAttribute multiPulseAttr = ope.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        RbsLsa previousRbsLsa = null;
                        if ((multiPulseAttr != null) && (multiPulseAttr.PreviousRbs != null))
                        {
                            previousRbsLsa = multiPulseAttr.PreviousRbs.Lsa;
                        }

                        if (previousRbsLsa != null)
                        {
                            // needExtension1 holds when the fit is shorter than the larger of 2.0
                            // and the pulse width, e.g. 1.5 against pulse width 1.0.
                            // needExtension2 holds when the fit is under 10.0 and there are fewer
                            // than 10 samples or the crossing density is below 0.2, e.g. 3
                            // crossings over 20 samples gives 0.15. Extension is tried only when
                            // the fit uses the mean level.
                            int LSASampleCount = multiPulseAttr.PreviousRbs.Trace.ConvertPositionToSampleIndex(previousRbsLsa.EndPosition) -
                                                 multiPulseAttr.PreviousRbs.Trace.ConvertPositionToSampleIndex(previousRbsLsa.StartPosition);
                            // A zero sample count makes the density infinite or NaN, but the
                            // sample-count test in needExtension2 still holds in that case.
                            double densityOfCrossings = (double)previousRbsLsa.Crossings / LSASampleCount;
                            bool needExtension1 = previousRbsLsa.FitLength < Math.Max(2.0, multiPulseAttr.PreviousRbs.PulseWidth);
                            bool needExtension2 = (previousRbsLsa.FitLength < 10.0) && ((densityOfCrossings < 0.2 ) || (LSASampleCount < 10));
                            bool tryExtendingRbs = ((previousRbsLsa != null) && previousRbsLsa.UseMeanLevel) && (needExtension1 || needExtension2);



                            if ((previousRbsLsa != null) && (!previousRbsLsa.IsInNoise && !tryExtendingRbs))
                            {
                                isLast = false;
                                break;
                            }
                            
                            if (((previousRbsLsa != null) && (previousRbsLsa.IsInNoise)) && neededEndingRbs)
                            {
                                isLast = false;
                                break;
                            }
                        }
                    }
                    // Each queued index k > 0 is grouped as the pair (k-1, k), after giving k-1's
                    // events a new next single-pulse RBS attribute; index 0 has no predecessor and
                    // is skipped.
                    if (!isLast && indexes.Count > 0)
                    {
                        for (int j = 0; j < indexes.Count; j++)
                        {
                            if (indexes[j] > 0)
                            {
                                LinkElement le1 = linkElements[indexes[j] - 1];
                                LinkElement le2 = linkElements[indexes[j]];
                                foreach (OlmPhysicalEvent ope in le1.PhysicalEvents)
                                {
                                    MultiPulseEventAttribute multiPulseAttr = ope.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    multiPulseAttr.NextRbsSinglePulse = new RbsAttribute();
                                }

                                grpMgr.GroupElements(le1, le2);
                            }
                        }
                        indexes = new List<int>(); //reinitialize
                    }

                    if (isLast)
                    {
                        indexes.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Normalises IDs after grouping. A single element still carrying a "G-" prefix gets its ID
        /// without the first two characters, e.g. "G-A12" becomes "A12". A grouped element gets
        /// "G-" plus the ID of its first sub-element. Both go through AddSingleLinkElementId with
        /// true as last argument.
        /// </summary>
        private static void AdjustIdsOfGroupElements(LinkElementCollection linkElements)
        {
            foreach (LinkElement le in linkElements)
            {
                if (le.SubLinkElements.Count < 1)
                {
                    if (le.ID.StartsWith("G-"))
                    {
                        AddSingleLinkElementId(le, linkElements, le.ID.Substring(2), true);
                    }                    
                }
                else
                {
                    // Only the first sub-element's ID is used, e.g. sub-elements "7" and "8" give
                    // "G-7".
                    List<string> newIdPossibilities = new List<string>();
                    foreach (SubLinkElement subLe in le.SubLinkElements)
                    {
                        newIdPossibilities.Add(subLe.ID);
                    }
                    AddSingleLinkElementId(le, linkElements, "G-" + newIdPossibilities[0], true);
                    
                }
                
            }
        }


        /// <summary>
        /// Adjusts reference positions or tolerances for dilatation between reference and
        /// measurement. The stored compensation offset and slope are applied from the first
        /// compensation element onward, and the method returns, when three conditions hold: a
        /// reference trace is flagged for HRD detection, compensation elements exist, and its link
        /// result has a non-zero offset. Otherwise, reference event tolerances are widened in
        /// proportion to position and HoughLite estimates a scaling factor for all reference
        /// positions. When no factor is found, the tolerances are widened further instead.
        /// </summary>
        private static void AdjustInputBaselineForDilatation(OlmMeasurement reference, OlmMeasurement measure, bool isMonitorAnalysis)
        {
            double monQuality = Double.NaN;

            bool monTraceIsNHrd = false;

            // The first trace flagged for HRD detection decides; monQuality holds that trace's
            // wavelength and selects the link result and compensation elements below.
            foreach (SinglePulseTrace trc in reference.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trc))
                {
                    monQuality = trc.Wavelength;
                    monTraceIsNHrd = true;
                    break;
                }
            }

            if (monTraceIsNHrd)
            {
                //Get an approximation of LpConn to limit elements considered
                List<BaseLinkElement> posCompensElements = GetElementsUsedForPositionCompensation(reference, monQuality, 7.0);

                // CorrectDilatation runs on the nulling measurement before the reference link
                // result's offset is read below.
                OlmMeasurement meas = CreateNullingMeasurement(measure);

                CorrectDilatation(meas, reference, false);

                // The compensated path needs at least one compensation element and a non-zero
                // offset; an offset of exactly zero falls through to the Hough-based scaling.
                if ((posCompensElements.Count > 0) && (Math.Abs(reference.LinkResults.FindByWavelength(monQuality, true).PositionCompensationOffset - 0.0) > Double.Epsilon))
                {
                    //Actually apply algo
                    double monBase = 0;
                    double monSlope = 0;
                    if (Math.Abs(reference.LinkResults.FindByWavelength(monQuality, true).PositionCompensationOffset - 0.0) > Double.Epsilon)
                    {
                        monBase = reference.LinkResults.FindByWavelength(monQuality, true).PositionCompensationOffset;
                        monSlope = reference.LinkResults.FindByWavelength(monQuality, true).PositionCompensationSlope;
                    }

                    List<BaseLinkElement> linkElementsForRefScaling = new List<BaseLinkElement>();
                    List<BaseLinkElement> posCompensElements2 = GetElementsUsedForPositionCompensation(reference, monQuality, Double.NaN);
                    //Apply dilatation and ref baseline correction on all elements after splitter
                    foreach (BaseLinkElement refBle in reference.LinkElements.GetLinkElementsEnumerator(true))
                    {
                        
                        // Scaled elements are those after the first element of the 7.0-limited set
                        // that are not in the unlimited compensation set, so compensation elements
                        // keep their positions.
                        if (!posCompensElements2.Contains(refBle) && (refBle.Position > posCompensElements[0].Position))
                        {
                            linkElementsForRefScaling.Add(refBle);
                        }
                    }

                    CompensateForDilatation(linkElementsForRefScaling, posCompensElements[0].Position, monSlope, monBase);
                    return;
                }
            }

            // Each reference event tolerance is widened by position times 0.0001, e.g. +2.0 for an
            // element at 20000; this widening stays in effect whatever HoughLite returns.
            double maxSlopeErrorToTry = 0.0001;
            foreach (LinkElement le in reference.LinkElements)
            {
                foreach (OlmPhysicalEvent ope in le.PhysicalEvents)
                {
                    ope.PositionTolerance += le.Position * maxSlopeErrorToTry;
                }
            }

            IEnumerable<BaseLinkElement> lesMes = measure.LinkElements.GetLinkElementsEnumerator(false);
            IEnumerable<BaseLinkElement> lesFref = reference.LinkElements.GetLinkElementsEnumerator(false);

            double scalingFactor = HoughLite(lesFref, lesMes, maxSlopeErrorToTry);

            // No factor found: tolerances grow by a further position times 0.0009, giving 0.001
            // times position in total, e.g. +20.0 at 20000, and positions stay unscaled.
            if (Double.IsNaN(scalingFactor)) //One last try
            {
                maxSlopeErrorToTry = 9 * 0.0001;
                foreach (LinkElement le in reference.LinkElements)
                {
                    foreach (OlmPhysicalEvent ope in le.PhysicalEvents)
                    {
                        ope.PositionTolerance += le.Position * maxSlopeErrorToTry;
                    }
                }
            }
            else
            {
                
                List<BaseLinkElement> linkElementsForRefScaling = new List<BaseLinkElement>();
                // The factor is applied to every element yielded by the enumerator with true,
                // while HoughLite saw the enumerators with false.
                foreach (BaseLinkElement refBle in reference.LinkElements.GetLinkElementsEnumerator(true))
                {
                    linkElementsForRefScaling.Add(refBle);
                }

                OlmNodeAnalysis.ApplyFactorToPositions(linkElementsForRefScaling, scalingFactor);
            }            
        }
        /// <summary>
        /// Runs only in advisor mode with advisor version "AdvisorForFms". The F1 length is the
        /// position of the element found by LinkElementStatus.None. The effective length is its
        /// distance to the end of F1, e.g. 300 for that element at 1200 and an end at 1500. It is
        /// 0.0 when the pair's group element is the end element itself, and stays NaN when the
        /// element lies beyond the end. The loss rating uses that length and becomes Invalid for a
        /// loss of exactly 0.0. ORL is then integrated before user RBS are applied, followed by the
        /// return-loss and global ratings.
        /// </summary>
        private static void ComputeAdvisorRatingForFms(OlmMeasurement measure, double wavelength)
        {
            double advisorOnlyLengthF1 = Double.NaN;
            double advisorEffectiveLength = Double.NaN;
            if (measure.AdvisorMode && (measure.AdvisorVersion == "AdvisorForFms"))
            {
                 // LossAdvisor rating

                LinkElementPair splitterF1LastPair = LinkElementCollectionTools.GetElementByStatus(measure.LinkElements, LinkElementStatus.None);
                LinkElement splitterF1Last = splitterF1LastPair.LinkElement as LinkElement;

                advisorOnlyLengthF1 = splitterF1Last.Position;

                LinkElement cuttableTail = GetEndOfF1(measure.LinkElements, true);

                if (splitterF1LastPair.GroupElement != cuttableTail)
                {
                    if (advisorOnlyLengthF1 <= cuttableTail.Position)
                    {
                        advisorEffectiveLength = cuttableTail.Position - advisorOnlyLengthF1;
                    }
                }
                else
                {
                    advisorEffectiveLength = 0.0;
                }

                OlmAnalysis.ComputeAdvisorLossRating(measure, wavelength, advisorEffectiveLength);


                // MultiPulse ORL with reliability

                LinkResult lr = measure.LinkResults.FindByWavelength(wavelength);

                if (lr.Loss == 0.0)
                {
                    lr.LossAdvisorRating = AdvisorRating.Invalid;
                }

                MultiPulseOrlIntegration mpOrl = new MultiPulseOrlIntegration(measure, null);
                mpOrl.ComputeOrl(measure.SinglePulseTraces, wavelength);
                OlmAnalysis.ApplyUserRbs(measure, measure.SinglePulseTraces, mpOrl, wavelength);
                
                OlmAnalysis.ComputeAdvisorReturnLossRating(measure, mpOrl);

                OlmAnalysis.ComputeAdvisorGlobalRating(measure);
            }
        }

        /// <summary>
        /// Throws a plain Exception for both a null and an empty collection, with the same message
        /// in either case.
        /// </summary>
        private static void CheckGeneralEditionConditions(LinkElementCollection linkElements)
        {
            if ((linkElements == null) || (linkElements.Count < 1))
            {
                throw new Exception("LinkElement collection to edit cannot be null");
            }
        }


    }
}
