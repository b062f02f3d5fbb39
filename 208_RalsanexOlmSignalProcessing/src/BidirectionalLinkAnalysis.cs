/*
 * Builds, analyses and edits a bidirectional optical link measurement made of an A-to-B and a
 * B-to-A measurement. Instance methods share one measurement, set by the constructor, the
 * Measurement property or BuildBidirectionalMeasurement, and it must be set before Analyse or any
 * edit. Edits act on top-level link elements and their sub elements, and most of them end by
 * recomputing hidden sections. GetAllowedLinkElementChanges produces candidate elements that
 * ChangeLinkElement consumes, telling a split-before from a split-after by the first sub element's
 * position. Static helpers classify whether an event's loss and reflectance come from both
 * directions or from one. They also fill per-wavelength bidirectional results with the average
 * connector loss and the cumulated loss at a distance.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm.Configurations;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Configurations;
using Ralsanex.Kernos.Geometry;
using Ralsanex.Kernos.Plan;
using Ralsanex.Otdr.AsW;
using Ralsanex.Otdr.Configurations;
using Ralsanex.Otdr.Events;
using Ralsanex.Otdr.Fibers;
using Ralsanex.Otdr.Plan;
using Ralsanex.Otdr.Reports;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds one bidirectional measurement and offers editing of its link elements; the static
    /// members work on whatever measurement is passed in and never touch the instance field.
    /// </summary>
    public class BidirectionalLinkAnalysis
    {
        #region LossType enumeration
        /// <summary>
        /// Describes the type of loss.
        /// </summary>
        public enum BidirectionalLossType
        {
            /// <summary>
            /// None is returned when the event holds no bidirectional physical event.
            /// </summary>
            None,           
            BidirectionalAverage,
            /// <summary>
            /// UnidirectionalAB means only the A-to-B value is taken, because the B-to-A value is
            /// missing or marked as noise while the combined one is not; UnidirectionalBA is the
            /// mirror case.
            /// </summary>
            UnidirectionalAB,
            UnidirectionalBA
        }
        #endregion

        #region ReflectanceType enumeration
        /// <summary>
        /// Describes the type of reflectance.
        /// </summary>
        public enum BidirectionalReflectanceType
        {
            /// <summary>
            /// Same four cases as the loss type, chosen by GetBidirectionalReflectanceType from
            /// reflectance values and the NoiseReflectance flag.
            /// </summary>
            None, 
            BidirectionalAverage,
            UnidirectionalAB,
            UnidirectionalBA
        }
        #endregion

        /// <summary>
        /// Measurement shared by every instance method; it stays null after the parameterless
        /// constructor until Measurement or BuildBidirectionalMeasurement sets it, and Analyse
        /// throws while it is null.
        /// </summary>
        private OlmBidirectionalMeasurement measurement;
        
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the BidirectionalLinkAnalysis class.
        /// </summary>
        public BidirectionalLinkAnalysis()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BidirectionalLinkAnalysis class.
        /// </summary>
        /// <param name="measurement">The measurement to process.</param>
        public BidirectionalLinkAnalysis(OlmBidirectionalMeasurement measurement)
        {
            // Rejecting null here makes the instance usable at once; the property setter below
            // does no such check.
            if (measurement == null)
                throw new ArgumentNullException("measurement");

            this.measurement = measurement;
        }
        #endregion

        #region Mesurement
        /// <summary>
        /// Gets or sets the <see cref="OlmBidirectionalMeasurement"/> to process.
        /// </summary>
        public OlmBidirectionalMeasurement Measurement
        {
            get { return this.measurement; }
            // Setting null is accepted, after which Analyse throws InvalidOperationException.
            set { this.measurement = value; }
        }
        #endregion

        #region BuildBidirectionalMeasurement
        /// <summary>
        /// Build a bidirectional link measurement.
        /// </summary>
        /// <param name="measurementAB">Measurement AB</param>
        /// <param name="measurementBA">Measurement BA</param>
        public OlmBidirectionalMeasurement BuildBidirectionalMeasurement(OlmMeasurement measurementAB, OlmMeasurement measurementBA)
        {
            // A fresh BidirectionalAnalysis pairs the two directions, and its result replaces the
            // held measurement outright, so any earlier measurement and edits made to it are
            // dropped from this instance.
            BidirectionalAnalysis bidirectionalAnalysis = new BidirectionalAnalysis();
            
            bidirectionalAnalysis.BuildBidirectionalMeasurement(measurementAB, measurementBA);
            this.measurement = bidirectionalAnalysis.OlmBidirMeasurement;
            // Stamps the assembly information of the analysis into the new measurement's software
            // versions before it is returned.
            this.measurement.SoftwareVersions.UpdateAssemblyInformation(OlmAnalysis.assemblyInformation);
            return this.measurement;
        }
        #endregion

        #region Analyse
        /// <summary>
        /// Analyse the bidirectional measurement elements.
        /// </summary>
        public void Analyse()
        {
            if (this.measurement == null)
                throw new InvalidOperationException("No measurement to analyse.");

            // The versions are stamped before the analysis runs, so they are updated even if the
            // rebuild below throws.
            this.measurement.SoftwareVersions.UpdateAssemblyInformation(OlmAnalysis.assemblyInformation);

            BidirectionalAnalysis bidirectionalAnalysis = new BidirectionalAnalysis();
            // Rebuilds from the AB and BA measurements already held, so any manual edits to link
            // elements, reports and results are replaced by a fresh analysis.
            bidirectionalAnalysis.BuildBidirectionalMeasurement(this.measurement.MeasurementAB, this.measurement.MeasurementBA);

            // Copy linkElements to this.measurement.LinkElements from bidirectionalAnalysis.OlmBidirMeasurement.LinkElements
            this.measurement.LinkElements.Clear();
            // The collections are cleared and refilled in place rather than replacing the
            // measurement object, so anything holding this measurement or its collections sees the
            // new content.
            foreach (LinkElement linkElement in bidirectionalAnalysis.OlmBidirMeasurement.LinkElements)
            {
                this.measurement.LinkElements.Add(linkElement);
            }

            // Copy linkReports to this.measurement.LinkReports from bidirectionalAnalysis.OlmBidirMeasurement.LinkReports
            this.measurement.LinkReports.Clear();
            // Link reports are replaced the same way as the elements.
            foreach (LinkReport linkReport in bidirectionalAnalysis.OlmBidirMeasurement.LinkReports)
            {
                this.measurement.LinkReports.Add(linkReport);
            }

            // Copy bidirectionalAnalysis.OlmBidirMeasurement.BidirectionalResults
            this.measurement.BidirectionalResults.Clear();
            // Per-wavelength bidirectional results are replaced the same way.
            foreach (BidirectionalResult bidirectionalResult in bidirectionalAnalysis.OlmBidirMeasurement.BidirectionalResults)
            {
                this.measurement.BidirectionalResults.Add(bidirectionalResult);
            }
        }
        #endregion

        #region GetBidirectionalLossType
        /// <summary>
        /// Returns the type of displayed loss.
        /// </summary>
        /// <param name="olmEvent">The event.</param>
        /// <returns>The type of the displayed loss.</returns>
        public static BidirectionalLossType GetBidirectionalLossType(OlmPhysicalEvent olmEvent)
        {
            // A cast with as: a non-bidirectional event yields None rather than an exception,
            // while a null olmEvent itself would throw.
            BidirectionalPhysicalEvent physicalEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;

            if (physicalEvent == null)
                return BidirectionalLossType.None;

            // Order matters: a missing combined loss is reported as BidirectionalAverage before
            // either direction is looked at, and a missing AB loss is checked before a missing BA
            // loss.
            if (double.IsNaN(physicalEvent.Loss))
                return BidirectionalLossType.BidirectionalAverage;

            // With no A-to-B loss, only the B-to-A value is left.
            if (double.IsNaN(physicalEvent.EventAB.Loss))
                return BidirectionalLossType.UnidirectionalBA;

            if (double.IsNaN(physicalEvent.EventBA.Loss))
                return BidirectionalLossType.UnidirectionalAB;

            // The noise checks apply only when the combined loss is not flagged as noise; then a
            // noisy AB direction points to BA alone, and if both directions are noisy AB is
            // checked first, so the result is UnidirectionalBA.
            if ((physicalEvent.Status & PhysicalEventStatus.NoiseLoss) == 0
                && (physicalEvent.EventAB.Status & PhysicalEventStatus.NoiseLoss) != 0)
                return BidirectionalLossType.UnidirectionalBA;

            if ((physicalEvent.Status & PhysicalEventStatus.NoiseLoss) == 0
                && (physicalEvent.EventBA.Status & PhysicalEventStatus.NoiseLoss) != 0)
                return BidirectionalLossType.UnidirectionalAB;

            // Reached when both directions have a loss and no noise case applies, which includes a
            // combined loss that is itself flagged as noise.
            return BidirectionalLossType.BidirectionalAverage;
        }
        #endregion

        #region GetBidirectionalReflectanceType
        /// <summary>
        /// Returns the type of displayed reflectance.
        /// </summary>
        /// <param name="olmEvent">The event.</param>
        /// <returns>The type of the displayed reflectance.</returns>
        public static BidirectionalReflectanceType GetBidirectionalReflectanceType( OlmPhysicalEvent olmEvent)
        {
            BidirectionalPhysicalEvent physicalEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;

            if (physicalEvent == null)
                return BidirectionalReflectanceType.None;

            if (double.IsNaN(physicalEvent.Reflectance))
                return BidirectionalReflectanceType.BidirectionalAverage;

            // EventAB is cast to PhysicalEvent to read Reflectance; the checks run in the same
            // order as for loss: combined NaN, then AB NaN, then BA NaN, then the NoiseReflectance
            // flags.
            if (double.IsNaN(((PhysicalEvent)physicalEvent.EventAB).Reflectance))
                return BidirectionalReflectanceType.UnidirectionalBA;

            if (double.IsNaN(((PhysicalEvent)physicalEvent.EventBA).Reflectance))
                return BidirectionalReflectanceType.UnidirectionalAB;

            // If the combined reflectance is flagged as noise, both noise checks are skipped and
            // the result is BidirectionalAverage.
            if ((physicalEvent.Status & PhysicalEventStatus.NoiseReflectance) == 0
                && (physicalEvent.EventAB.Status & PhysicalEventStatus.NoiseReflectance) != 0)
                return BidirectionalReflectanceType.UnidirectionalBA;

            if ((physicalEvent.Status & PhysicalEventStatus.NoiseReflectance) == 0
                && (physicalEvent.EventBA.Status & PhysicalEventStatus.NoiseReflectance) != 0)
                return BidirectionalReflectanceType.UnidirectionalAB;

            return BidirectionalReflectanceType.BidirectionalAverage;
        }
        #endregion

        #region HasBidirectionalLoss
        /// <summary>
        /// Returns true if the event has bidirectional loss.
        /// </summary>
        /// <param name="olmEvent">The event.</param>
        /// <returns>True if the event has bidirectional loss.</returns>
        public static bool HasBidirectionalLoss(OlmPhysicalEvent olmEvent)
        {
            BidirectionalPhysicalEvent physicalEvent = olmEvent.PhysicalEvent as BidirectionalPhysicalEvent;

            if (physicalEvent == null)
                return false;

            // A missing combined loss counts as bidirectional, matching GetBidirectionalLossType,
            // which reports BidirectionalAverage in the same case.
            if (double.IsNaN(physicalEvent.Loss))
                return true;

            // False when either direction lacks a loss, matching the two NaN cases of
            // GetBidirectionalLossType; noise flags are not read here, so a noisy direction still
            // counts as bidirectional.
            if (double.IsNaN(physicalEvent.EventAB.Loss) || double.IsNaN(physicalEvent.EventBA.Loss))
                return false;

            return true;
        }
        #endregion

        #region GetRevertedLinkElementPosition
        /// <summary>
        /// Returns the position of the reverted link element.
        /// </summary>
        /// <param name="baseLinkElement">The link element to revert from.</param>
        /// <param name="linkLength">The total link length.</param>
        /// <returns>The reverted position.</returns>
        public static double GetRevertedLinkElementPosition( BaseLinkElement baseLinkElement, double linkLength)
        {
            // For a group, the last sub element's position is mirrored instead of the group's own
            // position.
            if (BaseLinkElement.IsGroup(baseLinkElement))
            {
                return linkLength - ( (LinkElement)baseLinkElement).SubLinkElements[((LinkElement)baseLinkElement).SubLinkElements.Count-1].Position;
            }

            // Mirrors a position measured from A into one measured from B: with a link length of
            // 10.0 and a position of 3.2 the result is 6.8; there is no range check, so a position
            // beyond linkLength gives a negative value.
            return linkLength - baseLinkElement.Position;
        }
        #endregion

        /// <summary>
        /// Determines whether the link element can be deleted or not.
        /// </summary>
        /// <param name="linkElement">The link element to delete</param>
        public bool CanDeleteLinkElement(BaseLinkElement linkElement)
        {
            if (linkElement == null)
                throw new ArgumentNullException("linkElement");

            // Only elements carrying the Modified flag, such as those InsertLinkElement creates,
            // can be deleted.
            if ((linkElement.Status & LinkElementStatus.Modified) == 0)
                return false;

            // Even a modified element is kept when it carries StopLoss, StartLoss, Deleted or
            // GroupLinkElement.
            if ((linkElement.Status & (LinkElementStatus.StopLoss | LinkElementStatus.StartLoss | LinkElementStatus.Deleted | LinkElementStatus.GroupLinkElement)) != 0)
                    return false;
                
            return true;
        }

        /// <summary>
        /// Deletes a link element.
        /// </summary>
        public void DeleteLinkElement(BaseLinkElement linkElement)
        {
            if (linkElement == null)
                throw new ArgumentNullException("linkElement");

            // CanDeleteLinkElement is checked again so a caller that skips it still cannot remove
            // a protected element; the exception carries no message.
            bool canDelete = CanDeleteLinkElement(linkElement);
            if (!canDelete )
                throw new InvalidOperationException();

            // A top-level element is removed from the list directly, while a sub element is
            // searched for inside the groups.
            LinkElement element = linkElement as LinkElement;
            if (element != null)
            {
                // An element not found in the list is left alone, but hidden sections are still
                // recomputed at the end.
                int myindex = this.measurement.LinkElements.IndexOf(element);
                if (myindex != -1)
                {
                    // The last element has no next neighbor, so no merge is done for it before
                    // removal.
                    if (myindex < this.measurement.LinkElements.Count - 1)
                    {
                        LinkElement neighbor = this.measurement.LinkElements[myindex + 1];

                        // The deleted element's fiber section is merged into the next element and,
                        // when that one is a group, also into its first sub element, so both take
                        // over the span.
                        LinkAnalysis.MergeFiberSection(element, neighbor);

                        if (neighbor.SubLinkElements.Count > 0)
                        {
                            LinkAnalysis.MergeFiberSection(element, neighbor.SubLinkElements[0]);
                        }
                    }

                    // Removal comes after the merges because they read the element and the index
                    // still points at it.
                    this.measurement.LinkElements.RemoveAt(myindex);
                }
            }
            else
            {
                SubLinkElement subElement = linkElement as SubLinkElement;
                if (subElement != null)
                {
                    // The loop does not stop at the first match; the sub element is looked for in
                    // every group.
                    for (int index = 0; index < this.measurement.LinkElements.Count; index++)
                    {
                        int subIndex = this.measurement.LinkElements[index].SubLinkElements.IndexOf(subElement);
                        if (subIndex != -1)
                        {
                            // Merging into the next sibling happens only if one exists, so the
                            // last sub element of a group is removed without a merge.
                            if (subIndex < this.measurement.LinkElements[index].SubLinkElements.Count - 1)
                            {
                                LinkAnalysis.MergeFiberSection(subElement, this.measurement.LinkElements[index].SubLinkElements[subIndex + 1]);
                            }

                            this.measurement.LinkElements[index].SubLinkElements.RemoveAt(subIndex);

                            // A group left with one sub element is collapsed into a plain element:
                            // it takes that sub element's comment, type, custom name and its
                            // StopLoss, StartLoss, CatchAll and Modified flags, and then the sub
                            // list is emptied.
                            if (this.measurement.LinkElements[index].SubLinkElements.Count == 1)
                            {
                                this.measurement.LinkElements[index].Comment = this.measurement.LinkElements[index].SubLinkElements[0].Comment;
                                // Flags are OR-ed in, so flags the group already had are kept.
                                this.measurement.LinkElements[index].Status |= (this.measurement.LinkElements[index].SubLinkElements[0].Status & (LinkElementStatus.StopLoss | LinkElementStatus.StartLoss | LinkElementStatus.CatchAll | LinkElementStatus.Modified));
                                this.measurement.LinkElements[index].Type = this.measurement.LinkElements[index].SubLinkElements[0].Type;
                                this.measurement.LinkElements[index].CustomElementName = this.measurement.LinkElements[index].SubLinkElements[0].CustomElementName;
                                
                                this.measurement.LinkElements[index].SubLinkElements.Clear();
                            }
                            else
                            {
                                // With two or more sub elements left, the group stays and is
                                // passed to LinkAnalysis.ChangeParentType instead.
                                LinkAnalysis.ChangeParentType(this.measurement.LinkElements[index]);
                            }
                        }
                    }
                }
            }

            // This runs on every path, including when nothing was removed.
            LinkElementCollectionTools.UpdateHiddenSections(this.measurement.LinkElements);
        }

        /// <summary>
        /// Check if a specified location is acceptable to insert a link element.
        /// </summary>
        /// <param name="insertIndex">The location to check.</param>
        /// <returns>True if a link element insertion is permitted.<returns>
        public bool CanInsertLinkElement( int insertIndex)
        {
            // Valid indices run from 1 to Count - 1, so nothing can go before the first element or
            // after the last: with 3 elements only 1 and 2 pass, which fits InsertLinkElement,
            // whose index mode reads the element before and the element at the index.
            if (insertIndex <= 0 || insertIndex >= this.measurement.LinkElements.Count)
                return false;

            return true;
        }

        /// <summary>
        /// Insert a new link element.
        /// </summary>
        /// <param name="linkElement">The link element to insert.</param>
        /// <returns>The link element created.<returns>
        public BaseLinkElement InsertLinkElement(BaseLinkElement linkElement)
        {
            // An index of -1 selects placement by the element's own position rather than by index.
            return InsertLinkElement(linkElement, -1);
        }

                
        /// <summary>
        /// Insert a new link element at a specified location.
        /// </summary>
        /// <param name="linkElement">The link element to insert.<paramref name="linkElement"/>
        /// <param name="insertIndex">The location to insert.<paramref name="insertIndex"/>
        /// <returns>The link element created.<returns>
        public BaseLinkElement InsertLinkElement(BaseLinkElement linkElement, int insertIndex)
        {
            // Delegates to the static overload on this measurement's top-level collection.
            return InsertLinkElement(linkElement, insertIndex, this.measurement.LinkElements);
        }

        #region InsertLinkElement
        /// <summary>
        /// Insert a new link element at a specified location.
        /// </summary>
        /// <param name="linkElement">The link element to insert.<paramref name="linkElement"/>
        /// <param name="insertIndex">The location to insert.<paramref name="insertIndex"/>
        /// <returns>The link element created.<returns>
        internal static BaseLinkElement InsertLinkElement(BaseLinkElement linkElement, int insertIndex, LinkElementCollection linkElements)
        {
            if (linkElement == null)
                throw new ArgumentNullException("linkElement");

            if (linkElements == null)
                throw new ArgumentNullException("linkElements");

            // An empty collection has no neighbor to clone events from or to split a fiber section
            // with, so it is refused.
            if (linkElements.Count == 0)
                throw new InvalidOperationException("Cannot insert in an empty link element collection.");

            // Splitters are refused in bidirectional measurements whatever the requested place.
            if (OlmAnalysis.IsSplitterType(linkElement))
            {
                throw new InvalidOperationException("Cannot insert a splitter in a bidirectional measurement.");
            }

            // Both indices stay -1 when no place is found; then nothing is inserted and null is
            // returned.
            int addLinkElementIndex = -1;
            int addSubLinkElementIndex = -1;
            // The requested position is clamped in index mode and used as given in position mode.
            double position = linkElement.Position;

            for (int linkIndex = 0; linkIndex < linkElements.Count; linkIndex++)
            {
                LinkElement link = linkElements[linkIndex];

                // A positive insertIndex selects index mode, while zero or a negative value
                // searches by position.
                if (insertIndex > 0)
                {
                    // Index mode acts only on the matching index; an index of Count or more never
                    // matches, so nothing is inserted.
                    if (insertIndex != linkIndex)
                        continue;

                    // Clamps into the span between the previous element and the target element:
                    // with positions 1.0 and 2.5, a request of 3.0 becomes 2.5 and 0.5 becomes
                    // 1.0; linkIndex is at least 1 here, so linkIndex - 1 is valid.
                    position = Math.Max(position, linkElements[linkIndex - 1].Position);
                    position = Math.Min(position, linkElements[linkIndex].Position);
                    addLinkElementIndex = linkIndex;
                    break;
                }
                else
                {
                    // Position mode takes the first top-level element at or after the requested
                    // position, and the new element goes before it.
                    if (linkElement.Position <= link.Position)
                    {
                        addLinkElementIndex = linkIndex;
                        break;
                    }

                    // Otherwise the group's sub elements are scanned, so a position inside a group
                    // lands in front of the first sub element at or after it.
                    for (int subIndex = 0; subIndex < link.SubLinkElements.Count; subIndex++)
                    {
                        SubLinkElement subLink = link.SubLinkElements[subIndex];

                        if (linkElement.Position <= subLink.Position)
                        {
                            addLinkElementIndex = linkIndex;
                            addSubLinkElementIndex = subIndex;
                            // Setting linkIndex to Count ends the outer loop too, since break
                            // leaves only the inner one.
                            linkIndex = linkElements.Count;
                            break;
                        }
                    }
                }
            }

            BaseLinkElement newLinkElement = null;
            BaseLinkElement existingLinkElement = null;

            // A found sub element index wins: the new element becomes a sub element of that group,
            // inserted before the found sub element.
            if (addSubLinkElementIndex != -1)
            {
                newLinkElement = new SubLinkElement();

                existingLinkElement = linkElements[addLinkElementIndex].SubLinkElements[addSubLinkElementIndex];
                // Cloning the events of the element it goes in front of gives the new element an
                // event for every wavelength that element has; their values are reset further
                // down.
                newLinkElement.PhysicalEvents = (OlmPhysicalEventCollection)existingLinkElement.PhysicalEvents.Clone();

                linkElements[addLinkElementIndex].SubLinkElements.Insert(addSubLinkElementIndex, (SubLinkElement)newLinkElement);
            }
            else if (addLinkElementIndex != -1)
            {
                newLinkElement = new LinkElement();

                existingLinkElement = linkElements[addLinkElementIndex];
                newLinkElement.PhysicalEvents = (OlmPhysicalEventCollection)existingLinkElement.PhysicalEvents.Clone();

                linkElements.Insert(addLinkElementIndex, (LinkElement)newLinkElement);
            }

            if (newLinkElement != null)
            {
                // Position, Modified flag, type and custom name come from the requested element,
                // whose own events are not used.
                newLinkElement.Position = position;
                newLinkElement.Status |= LinkElementStatus.Modified;
                newLinkElement.Type = linkElement.Type;
                newLinkElement.CustomElementName = linkElement.CustomElementName;

                // existingLinkElementGroup is set whenever the element at the insertion point is a
                // top-level LinkElement, with or without sub elements.
                LinkElement existingLinkElementGroup = existingLinkElement as LinkElement;
                if (existingLinkElementGroup != null)
                {
                    double distance = 0.0;

                    // For a group whose first sub element has a fiber section before it, that
                    // section is split at the new position, and the group's own section length is
                    // read as the total.
                    if (existingLinkElementGroup.SubLinkElements.Count > 0 && existingLinkElementGroup.SubLinkElements[0].PreviousFiberSection != null)
                    {
                        distance = existingLinkElementGroup.PreviousFiberSection.Length;

                        newLinkElement.PreviousFiberSection = new OlmFiberSection();

                        // Example: a group at 5.0 with a total of 3.0 and a new element at 4.2
                        // gives the sub element a section of 0.8 and the new element one of 2.2.
                        existingLinkElementGroup.SubLinkElements[0].PreviousFiberSection.Length = existingLinkElementGroup.Position - newLinkElement.Position;
                        newLinkElement.PreviousFiberSection.Length = distance - existingLinkElementGroup.SubLinkElements[0].PreviousFiberSection.Length;
                    }

                    // The group's own section is split the same way; when both blocks run, the new
                    // element's section is replaced by the one made here.
                    if (existingLinkElementGroup.PreviousFiberSection != null)
                    {
                        distance = existingLinkElementGroup.PreviousFiberSection.Length;

                        newLinkElement.PreviousFiberSection = new OlmFiberSection();

                        existingLinkElementGroup.PreviousFiberSection.Length = existingLinkElementGroup.Position - newLinkElement.Position;
                        newLinkElement.PreviousFiberSection.Length = distance - existingLinkElementGroup.PreviousFiberSection.Length;
                    }
                }
                else
                {
                    // For a sub element at the insertion point, only its section is shortened to
                    // the gap, and the new element gets no section here.
                    if (existingLinkElement.PreviousFiberSection != null)
                    {
                        existingLinkElement.PreviousFiberSection.Length = existingLinkElement.Position - newLinkElement.Position;
                    }
                }

                // Each cloned event is moved onto the new position, fiber sections are cut against
                // the neighbor, and the loss and reflectance are then cleared so that no measured
                // value is carried over.
                foreach (OlmPhysicalEvent olmPhysicalEvent in newLinkElement.PhysicalEvents)
                {
                    if (olmPhysicalEvent.PhysicalEvent != null)
                    {
                        olmPhysicalEvent.PhysicalEvent.Position = newLinkElement.Position;
                        olmPhysicalEvent.PhysicalEvent.CursorA = newLinkElement.Position;
                        olmPhysicalEvent.PhysicalEvent.CursorB = newLinkElement.Position;

                        BidirectionalPhysicalEvent bidirectionalPhysicalEvent = olmPhysicalEvent.PhysicalEvent as BidirectionalPhysicalEvent;
                        if (bidirectionalPhysicalEvent != null)
                        {
                            PhysicalEvent physicalEventAB = bidirectionalPhysicalEvent.EventAB as PhysicalEvent;
                            if (physicalEventAB != null)
                            {
                                // The AB event moves to the new position and the BA event moves by
                                // the same amount the other way, since B-to-A positions count from
                                // the far end: AB at 5.0 moving to 4.2 gives a delta of 0.8, so BA
                                // at 3.0 becomes 3.8.
                                double deltaPosition = physicalEventAB.Position - newLinkElement.Position;

                                physicalEventAB.Position = newLinkElement.Position;
                                physicalEventAB.CursorA = newLinkElement.Position;
                                physicalEventAB.CursorB = newLinkElement.Position;

                                PhysicalEvent physicalEventBA = bidirectionalPhysicalEvent.EventBA as PhysicalEvent;
                                if (physicalEventBA != null)
                                {
                                    physicalEventBA.Position += deltaPosition;
                                    physicalEventBA.CursorA = physicalEventBA.Position;
                                    physicalEventBA.CursorB = physicalEventBA.Position;
                                }
                            }
                        }

                        if (existingLinkElement != null)
                        {
                            // The event of the same wavelength on the element the new one sits
                            // before is cut at the new element; for a group, the event on its
                            // first sub element is cut as well.
                            OlmPhysicalEvent olmExistingPhysicalEvent = existingLinkElement.PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                            if (olmExistingPhysicalEvent != null)
                            {
                                LinkAnalysis.CutFiberSection(olmPhysicalEvent, olmExistingPhysicalEvent);
                            }

                            if (existingLinkElementGroup != null && existingLinkElementGroup.SubLinkElements.Count > 0)
                            {
                                olmExistingPhysicalEvent = existingLinkElementGroup.SubLinkElements[0].PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                                if (olmExistingPhysicalEvent != null)
                                {
                                    LinkAnalysis.CutFiberSection(olmPhysicalEvent, olmExistingPhysicalEvent);
                                }
                            }
                        }

                        // The new element starts without a measured loss or reflectance.
                        olmPhysicalEvent.PhysicalEvent.ClearLoss();
                        olmPhysicalEvent.PhysicalEvent.ClearReflectance();
                    }
                }
            }

            // Hidden sections are recomputed even when nothing was inserted.
            LinkElementCollectionTools.UpdateHiddenSections(linkElements);

            // Null when no place was found.
            return newLinkElement;
        }
        #endregion

        /// <summary>
        /// Get all the link elements potsibly allowed to change an existing link element to.
        /// </summary>
        /// <param name="linkElement">The link element to change.</param>
        /// <returns>The list of the allowed link elements.</returns>
        public LinkElementCollection GetAllowedLinkElementChanges(BaseLinkElement linkElement)
        {
            // A null group element makes loss and reflectance come from the element itself.
            return GetAllowedLinkElementChanges(linkElement, null);
        }

        /// <summary>
        /// Get all the link elements potsibly allowed to change an existing link element to.
        /// </summary>
        /// <param name="linkElement">The link element to change.</param>
        /// <param name="groupElement">The group element to change.</param>
        /// <returns>The list of the allowed link elements.</returns>
        public LinkElementCollection GetAllowedLinkElementChanges(BaseLinkElement linkElement, BaseLinkElement groupElement )
        {
            if (linkElement == null)
                throw new ArgumentNullException("linkElement");

            // Candidates are only returned, never applied here; ChangeLinkElement applies the
            // chosen one.
            LinkElementCollection allowedLinkElements = new LinkElementCollection();

            // allowZero offers a plain type change. Before and after offer a split into a
            // two-element group with a new element on that side. The first element, or the first
            // sub element of the first group, cannot have anything before it and gets plain
            // changes and the split after it.
            bool allowZero = false;
            // allowType2 gates the connector option and is cleared for elements that carry
            // StopLoss or StartLoss.
            bool allowAfter = true;
            bool allowBefore = true;
            bool allowType2 = true;

            if (this.measurement.LinkElements.Count > 0)
            {
                if (linkElement == this.measurement.LinkElements[0])
                {
                    allowZero = true;
                    allowBefore = false;
                }
                else if (this.measurement.LinkElements[0].SubLinkElements.Count > 0 && linkElement == this.measurement.LinkElements[0].SubLinkElements[0])
                {
                    allowZero = true;
                    allowBefore = false;
                }
            }


            if ((linkElement.Status & (LinkElementStatus.StopLoss | LinkElementStatus.StartLoss)) != 0)
            {
                allowType2 = false;
            }

            // An element flagged CatchAll cannot have a new element put before it.
            if ((linkElement.Status & LinkElementStatus.CatchAll) != 0)
            {
                allowBefore = false;
            }

            // Groups get only the plain type change, without the connector or splice alternatives.
            if (linkElement.Type == LinkElementType.GROUP)
                allowZero = true;

            // A CATCH_ALL typed element gets only the plain change, with no split on either side.
            if (linkElement.Type == LinkElementType.CATCH_ALL)
            {
                allowAfter = false;
                allowBefore = false;
                allowZero = true;
            }


            // The plain change keeps the current type, plus one custom variant per custom splice
            // when the type is Splice.
            if (allowZero)
            {
                LinkElement allowedLinkElement = new LinkElement();
                allowedLinkElement.Type = linkElement.Type;
                allowedLinkElements.Add(allowedLinkElement);

                if (allowedLinkElement.Type == LinkElementType.Splice)
                {
                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Splice)
                        {
                            allowedLinkElement = new LinkElement();
                            allowedLinkElement.Type = LinkElementType.Splice;
                            allowedLinkElement.CustomElementName = customElement.Name;
                            allowedLinkElements.Add(allowedLinkElement);
                        }
                    }
                }
            }
            else
            {
                double totalLoss;
                double totalReflectance;
                bool allowLoss;

                // When groupElement is given, its events decide loss and reflectance instead of
                // the element's own events.
                if (groupElement == null)
                {
                    LinkAnalysis.GetLossAndReflectance(linkElement.PhysicalEvents, out totalLoss, out allowLoss, out totalReflectance);
                }
                else
                {
                    LinkAnalysis.GetLossAndReflectance(groupElement.PhysicalEvents, out totalLoss, out allowLoss, out totalReflectance);
                }
                
                // Connector is offered only when allowType2 holds and the total reflectance is
                // NaN, with each custom connector after the generic one.
                if (allowType2 && double.IsNaN(totalReflectance))
                {
                    LinkElement allowedLinkElement = new LinkElement();
                    allowedLinkElement.Type = LinkElementType.Connector;
                    allowedLinkElements.Add(allowedLinkElement);

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Connector)
                        {
                            allowedLinkElement = new LinkElement();
                            allowedLinkElement.Type = LinkElementType.Connector;
                            allowedLinkElement.CustomElementName = customElement.Name;
                            allowedLinkElements.Add(allowedLinkElement);
                        }
                    }
                }

                // Splice and every custom splice are always offered in this branch.
                LinkElement newLinkElement = new LinkElement();
                newLinkElement.Type = LinkElementType.Splice;
                allowedLinkElements.Add(newLinkElement);

                foreach (CustomElement customElement in this.measurement.CustomElements)
                {
                    if (customElement.Type == LinkElementType.Splice)
                    {
                        LinkElement lw = new LinkElement();
                        lw.Type = LinkElementType.Splice;
                        lw.CustomElementName = customElement.Name;
                        allowedLinkElements.Add(lw);
                    }
                }
            }

            // Changed marks candidates whose type differs from the current one; a different custom
            // name alone does not set it.
            foreach (LinkElement allowedLinkElement in allowedLinkElements)
            {
                if (allowedLinkElement.Type != linkElement.Type)
                    allowedLinkElement.Changed = true;
            }

            LinkElement groupLinkElement = linkElement as LinkElement;
            SubLinkElement subLinkElement = linkElement as SubLinkElement;

            // Splits are offered only for sub elements and for top-level elements without sub
            // elements, so an existing group is not split again.
            if (subLinkElement != null || (groupLinkElement != null && groupLinkElement.SubLinkElements.Count == 0))
            {
                // Split before builds a two-element group: the first sub element is a new splice
                // placed just before the current position, and the second is the current element.
                if (allowBefore)
                {
                    LinkElement newLinkElement = new LinkElement();

                    newLinkElement.Position = linkElement.Position;

                    // The new sub element starts from a copy without measured values; it loses its
                    // custom name, splitter ratio and reports, and it is flagged Modified so it
                    // can later be deleted.
                    SubLinkElement newSubLinkElement = new SubLinkElement((BaseLinkElement)linkElement.CloneWithoutMeasure());
                    // The 1e-6 offset keeps the order and lets ChangeLinkElement tell before from
                    // after by comparing the first sub element's position with the current one.
                    newSubLinkElement.Position -= 1e-6;
                    newSubLinkElement.Type = LinkElementType.Splice;
                    newSubLinkElement.CustomElementName = string.Empty;
                    newSubLinkElement.SplitterRatio = 0;
                    newSubLinkElement.Status |= LinkElementStatus.Modified;
                    
                    foreach (OlmPhysicalEvent physicalEvent in newSubLinkElement.PhysicalEvents)
                    {
                        if (physicalEvent.PhysicalEvent != null)
                        {
                            physicalEvent.PhysicalEvent.ClearLoss();
                            physicalEvent.PhysicalEvent.ClearReflectance();
                        }
                    }

                    newSubLinkElement.LinkReports.Clear();

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);
                    // The current element as second sub element gets a zero-length preceding fiber
                    // section, because the fiber before it now leads to the new element.
                    newSubLinkElement = new SubLinkElement(linkElement);
                    if (newSubLinkElement.PreviousFiberSection != null)
                        newSubLinkElement.PreviousFiberSection.Length = 0;

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);

                    newLinkElement.Changed = true;

                    allowedLinkElements.Add(newLinkElement);

                    // Each custom variant is cloned from the previous candidate, and only its
                    // first sub element's custom name changes.
                    LinkElement link = newLinkElement;

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Splice)
                        {
                            link = link.Clone() as LinkElement;
                            link.SubLinkElements[0].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(link);
                        }
                    }

                    // Connector and splitter variants start from the plain splice candidate, so
                    // they carry no custom name until the custom loops set one.
                    link = newLinkElement.Clone() as LinkElement;
                    link.SubLinkElements[0].Type = LinkElementType.Connector;
                    allowedLinkElements.Add(link);

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Connector)
                        {
                            link = link.Clone() as LinkElement;
                            link.SubLinkElements[0].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(link);
                        }
                    }

                    link = newLinkElement.Clone() as LinkElement;
                    link.SubLinkElements[0].Type = LinkElementType.Splitter;
                    allowedLinkElements.Add(link);

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Splitter)
                        {
                            link = link.Clone() as LinkElement;
                            link.SubLinkElements[0].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(link);
                        }
                    }
                }

                // Split after mirrors split before: the current element comes first, a new splice
                // 1e-6 after it comes second, and the variants change SubLinkElements[1].
                if (allowAfter)
                {
                    LinkElement newLinkElement = new LinkElement();

                    newLinkElement.Position = linkElement.Position;

                    SubLinkElement newSubLinkElement = new SubLinkElement(linkElement);

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);
                    newSubLinkElement = new SubLinkElement((BaseLinkElement)linkElement.CloneWithoutMeasure());
                    newSubLinkElement.Position += 1e-6;
                    newSubLinkElement.Type = LinkElementType.Splice;
                    newSubLinkElement.CustomElementName = string.Empty;
                    newSubLinkElement.SplitterRatio = 0;
                    newSubLinkElement.Status |= LinkElementStatus.Modified;

                    // Besides clearing values, each event's preceding fiber section is set to zero
                    // length and zero loss, since the new element sits right behind the current
                    // one.
                    foreach (OlmPhysicalEvent physicalEvent in newSubLinkElement.PhysicalEvents)
                    {
                        if (physicalEvent.PhysicalEvent != null)
                        {
                            physicalEvent.PhysicalEvent.ClearLoss();
                            physicalEvent.PhysicalEvent.ClearReflectance();
                        }

                        if (physicalEvent.PreviousFiberSection != null)
                        {
                            physicalEvent.PreviousFiberSection.Length = 0;
                            physicalEvent.PreviousFiberSection.Loss = 0;
                        }
                    }

                    newSubLinkElement.LinkReports.Clear();

                    newLinkElement.SubLinkElements.Add(newSubLinkElement);

                    newLinkElement.Changed = true;

                    allowedLinkElements.Add(newLinkElement);

                    LinkElement link = newLinkElement;

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Splice)
                        {
                            link = link.Clone() as LinkElement;
                            link.SubLinkElements[1].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(link);
                        }
                    }

                    link = newLinkElement.Clone() as LinkElement;
                    link.SubLinkElements[1].Type = LinkElementType.Connector;
                    allowedLinkElements.Add(link);

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Connector)
                        {
                            link = link.Clone() as LinkElement;
                            link.SubLinkElements[1].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(link);
                        }
                    }

                    link = newLinkElement.Clone() as LinkElement;
                    link.SubLinkElements[1].Type = LinkElementType.Splitter;
                    allowedLinkElements.Add(link);

                    foreach (CustomElement customElement in this.measurement.CustomElements)
                    {
                        if (customElement.Type == LinkElementType.Splitter)
                        {
                            link = link.Clone() as LinkElement;
                            link.SubLinkElements[1].CustomElementName = customElement.Name;
                            allowedLinkElements.Add(link);
                        }
                    }
                }
            }

            // The list holds plain changes first, then split-before and split-after candidates in
            // type order.
            return allowedLinkElements;
        }

        /// <summary>
        /// Change a link element by another link element.
        /// </summary>
        /// <param name="currentLinkElement">The link element to change.</param>
        /// <param name="newLinkElement">The new link element.</param>
        public void ChangeLinkElement(BaseLinkElement currentLinkElement, LinkElement newLinkElement)
        {
            if (currentLinkElement == null)
                throw new ArgumentNullException("currentLinkElement");

            if (newLinkElement == null)
                throw new ArgumentNullException("newLinkElement");

            // Sub element path: find its group and index, then either insert a new sibling or
            // change the type in place.
            SubLinkElement subLinkElement = currentLinkElement as SubLinkElement;
            if (subLinkElement != null)
            {
                LinkElement linkElement = null;
                SubLinkElement foundSubLinkElement = null;
                int foundIndex = 0;

                // The search stops at the first group that holds the sub element; if none holds
                // it, linkElement stays null and no sibling is inserted.
                foreach (LinkElement groupLinkElement in this.measurement.LinkElements)
                {
                    foundIndex = 0;
                    for (; foundIndex < groupLinkElement.SubLinkElements.Count; foundIndex++)
                    {
                        foundSubLinkElement = groupLinkElement.SubLinkElements[foundIndex];
                        if (foundSubLinkElement == subLinkElement)
                        {
                            linkElement = groupLinkElement;
                            break;
                        }
                    }

                    if (linkElement != null)
                        break;
                }

                // Two or more sub elements in the candidate mean a split offered by
                // GetAllowedLinkElementChanges; otherwise only the type and custom name are
                // copied.
                if (newLinkElement.SubLinkElements.Count >= 2)
                {
                    if (linkElement != null)
                    {
                        SubLinkElement newLinkElement2;
                        int newIndex;

                        // Thanks to the 1e-6 offset, the first candidate sub element lies before
                        // the current position only for a split before.
                        if (newLinkElement.SubLinkElements[0].Position < foundSubLinkElement.Position)
                        {
                            // Split before: the new sibling goes at the current index and takes
                            // over the current sub element's preceding fiber section, leaving it
                            // an empty one with per-event lengths and losses zeroed.
                            newIndex = foundIndex;
                            newLinkElement2 = newLinkElement.SubLinkElements[0];

                            newLinkElement2.PreviousFiberSection = foundSubLinkElement.PreviousFiberSection;
                            foundSubLinkElement.PreviousFiberSection = new OlmFiberSection();

                            foreach (OlmPhysicalEvent physicalEvent in foundSubLinkElement.PhysicalEvents)
                            {
                                if (physicalEvent.PreviousFiberSection != null)
                                {
                                    physicalEvent.PreviousFiberSection.Length = 0;
                                    physicalEvent.PreviousFiberSection.Loss = 0;
                                }
                            }
                        }
                        else
                        {
                            // Split after: the new sibling goes right behind the current one and
                            // starts with an empty fiber section.
                            newIndex = foundIndex + 1;
                            newLinkElement2 = newLinkElement.SubLinkElements[1];

                            newLinkElement2.PreviousFiberSection = new OlmFiberSection();
                        }


                        // A fresh sub element is built at the current element's exact position,
                        // which drops the 1e-6 offset, and takes the candidate's type, custom
                        // name, Modified flag and events.
                        SubLinkElement fullyNewSubLinkElement = new SubLinkElement();
                        fullyNewSubLinkElement.Position = foundSubLinkElement.Position;
                        fullyNewSubLinkElement.Type = newLinkElement2.Type;
                        fullyNewSubLinkElement.CustomElementName = newLinkElement2.CustomElementName;
                        fullyNewSubLinkElement.Status |= (newLinkElement2.Status & (LinkElementStatus.Modified | LinkElementStatus.None));
                        fullyNewSubLinkElement.PhysicalEvents = newLinkElement2.PhysicalEvents;
                        fullyNewSubLinkElement.PreviousFiberSection = newLinkElement2.PreviousFiberSection;
                        linkElement.SubLinkElements.Insert(newIndex, fullyNewSubLinkElement);

                        linkElement.Changed = true;
                    }
                }
                else
                {
                    // A plain change sets only the type and the custom name, leaving loss,
                    // reflectance and fiber sections as they were.
                    currentLinkElement.Type = newLinkElement.Type;
                    currentLinkElement.CustomElementName = newLinkElement.CustomElementName;
                    currentLinkElement.Changed = true;
                }

                if (linkElement != null)
                {
                    // The parent group is handed to LinkAnalysis.ChangeParentType after either
                    // kind of change.
                    LinkAnalysis.ChangeParentType(linkElement);
                }
            }

            // Top-level path: a split turns the element into a group by adding two sub elements,
            // while the element keeps its own values.
            LinkElement currentTypedLinkElement = currentLinkElement as LinkElement;
            if (currentTypedLinkElement != null)
            {
                if (newLinkElement.SubLinkElements.Count >= 2)
                {
                    // Split before: the new sub element goes first and takes the element's
                    // preceding fiber section, and a copy of the element follows with an empty
                    // one.
                    if (newLinkElement.SubLinkElements[0].Position < currentTypedLinkElement.Position)
                    {
                        SubLinkElement subLink1 = new SubLinkElement();
                        subLink1.Position = currentTypedLinkElement.Position;
                        subLink1.Type = newLinkElement.SubLinkElements[0].Type;
                        subLink1.CustomElementName = newLinkElement.SubLinkElements[0].CustomElementName;
                        subLink1.Status |= (newLinkElement.SubLinkElements[0].Status & (LinkElementStatus.Modified | LinkElementStatus.None));
                        subLink1.PhysicalEvents = newLinkElement.SubLinkElements[0].PhysicalEvents;
                        subLink1.PreviousFiberSection = currentTypedLinkElement.PreviousFiberSection;
                        currentTypedLinkElement.SubLinkElements.Add(subLink1);

                        currentTypedLinkElement.SubLinkElements.Add(new SubLinkElement(currentTypedLinkElement));
                        currentTypedLinkElement.SubLinkElements[1].PreviousFiberSection = new OlmFiberSection();
                    }
                    else
                    {
                        // Split after: a copy of the element goes first, then the new sub element
                        // with an empty section.
                        currentTypedLinkElement.SubLinkElements.Add(new SubLinkElement(currentTypedLinkElement));

                        SubLinkElement subLink2 = new SubLinkElement();
                        subLink2.Position = currentTypedLinkElement.Position;
                        subLink2.Type = newLinkElement.SubLinkElements[1].Type;
                        subLink2.CustomElementName = newLinkElement.SubLinkElements[1].CustomElementName;
                        subLink2.Status |= (newLinkElement.SubLinkElements[1].Status & (LinkElementStatus.Modified | LinkElementStatus.None));
                        subLink2.PhysicalEvents = newLinkElement.SubLinkElements[1].PhysicalEvents;
                        subLink2.PreviousFiberSection = new OlmFiberSection();
                        
                        currentTypedLinkElement.SubLinkElements.Add(subLink2);
                    }
                }
                else
                {
                    currentLinkElement.Type = newLinkElement.Type;
                    currentLinkElement.CustomElementName = newLinkElement.CustomElementName;
                }

                // Changed is set in both top-level cases.
                currentLinkElement.Changed = true;
            }
        }

        /// <summary>
        /// Determines whether the link element can be hidden or not.
        /// </summary>
        /// <param name="linkElement">The link element to hide</param>
        public bool CanHideLinkElement(BaseLinkElement linkElement)
        {
            // The decision is delegated to LinkAnalysis against this measurement's elements.
            return LinkAnalysis.CanHideLinkElement(linkElement, this.measurement.LinkElements);
        }

        /// <summary>
        /// Set a link element to hidden state.
        /// </summary>
        /// <param name="linkElement">The link element to hide.</param>
        public void HideLinkElement(BaseLinkElement linkElement)
        {
            if (linkElement == null)
                throw new ArgumentNullException("linkElement");

            // A refusal here throws ArgumentException, while DeleteLinkElement throws
            // InvalidOperationException.
            if (!CanHideLinkElement(linkElement))
                throw new ArgumentException("Hidding of the element is not allowed.");

            // Hidden sections are recomputed right after the flag is set, so the collection
            // reflects the new state.
            linkElement.Hidden = true;
            LinkElementCollectionTools.UpdateHiddenSections(this.measurement.LinkElements);
        }

        /// <summary>
        /// Set a link element from hidden state to visible state.
        /// </summary>
        /// <param name="linkElement">The link element to unhide.</param>
        public void UnhideLinkElement(BaseLinkElement linkElement)
        {
            // There is no null check here; the whole work is done by LinkElementCollectionTools.
            LinkElementCollectionTools.UnhideLinkElement(linkElement, this.measurement.LinkElements);
        }

        /// <summary>
        /// Set all link elements from hidden state to visible state.
        /// </summary>
        public void UnhideAllLinkElements()
        {
            // Unhides the elements returned by GetLinkElementsEnumerator one at a time.
            foreach (BaseLinkElement linkElement in this.measurement.LinkElements.GetLinkElementsEnumerator())
            {
                UnhideLinkElement(linkElement);
            }
        }

        #region GetBidirectionalResult
        /// <summary>
        /// Instance shortcut to the static find-or-create below, using the held measurement.
        /// </summary>
        private BidirectionalResult GetBidirectionalResult(double wavelength)
        {
            return GetBidirectionalResult(this.measurement, wavelength);
        }

        internal static BidirectionalResult GetBidirectionalResult(OlmBidirectionalMeasurement olmBidirectionalMeasurement, double wavelength )
        {
            // Find or create: a missing result for the wavelength is created with NaN loss and ORL
            // and Normal accuracy and added to the measurement, so repeated calls return the same
            // object for the measure methods to fill.
            BidirectionalResult linkResult = olmBidirectionalMeasurement.BidirectionalResults.FindByWavelength(wavelength);
            if (linkResult == null)
            {
                linkResult = new BidirectionalResult();
                linkResult.Wavelength = wavelength;
                linkResult.Loss = double.NaN;
                linkResult.LossAccuracy = ValueAccuracy.Normal;
                linkResult.Orl = double.NaN;
                linkResult.OrlAccuracy = ValueAccuracy.Normal;

                olmBidirectionalMeasurement.BidirectionalResults.Add(linkResult);
            }

            return linkResult;
        }
        #endregion

        #region MeasureAverageSpliceLoss
        internal static void MeasureAverageSpliceLoss(OlmBidirectionalMeasurement olmBidirectionalMeasurement)
        {
            // An empty element list leaves the results untouched.
            if (olmBidirectionalMeasurement.LinkElements.Count == 0)
            {
                return;
            }

            // One pass is made per wavelength analysed on the link elements.
            List<double> wavelengths = LinkAnalysis.GetAnalysedWavelengths( olmBidirectionalMeasurement.LinkElements );

            foreach (double wavelength in wavelengths)
            {
                double loss = 0.0;
                int number = 0;
                ValueAccuracy accuracy = ValueAccuracy.Normal;
                BidirectionalLossType? lossType = null;

                // Counting begins at the element flagged StopLoss, which itself counts, and ends
                // before the element flagged StartLoss; without a StopLoss flag nothing is
                // counted.
                bool startLoss = false;

                foreach (LinkElement linkElement in olmBidirectionalMeasurement.LinkElements)
                {
                    if (linkElement != null)
                    {
                        if ((linkElement.Status & LinkElementStatus.StopLoss) != 0)
                        {
                            startLoss = true;
                        }

                        if ((linkElement.Status & LinkElementStatus.StartLoss) != 0)
                        {
                            break;
                        }

                        // Only top-level Connector elements inside that span are counted, and sub
                        // elements are not looked at; number grows for each such connector even
                        // when it has no event at this wavelength.
                        if (startLoss && linkElement.Type == LinkElementType.Connector)
                        {
                            number++;

                            OlmPhysicalEvent olmPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);
                            if (olmPhysicalEvent != null)
                            {
                                loss += olmPhysicalEvent.PhysicalEvent.Loss;
                                if ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventStatus.NoiseLoss) != 0)
                                {
                                    // A noise flag on any counted event makes the whole average
                                    // Uncertain.
                                    accuracy = ValueAccuracy.Uncertain;
                                }

                                BidirectionalLossType eventLossType = BidirectionalLinkAnalysis.GetBidirectionalLossType(olmPhysicalEvent);
                                if (lossType == null || lossType == BidirectionalLossType.BidirectionalAverage)
                                {
                                    lossType = eventLossType;
                                }
                                else if (lossType == BidirectionalLossType.UnidirectionalAB || lossType == BidirectionalLossType.UnidirectionalBA)
                                {
                                    if (eventLossType != BidirectionalLossType.BidirectionalAverage)
                                    {
                                        if (lossType != eventLossType)
                                        {
                                            lossType = BidirectionalLossType.None;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                BidirectionalResult bidirectionalResult = GetBidirectionalResult(olmBidirectionalMeasurement, wavelength);

                // With no counted connector the average is 0.0 rather than NaN; losses of 0.2 and
                // 0.4 on two connectors give 0.3.
                if (number == 0)
                {
                    bidirectionalResult.AverageSpliceLoss = 0.0;
                }
                else
                {
                    bidirectionalResult.AverageSpliceLoss = loss / number;
                }

                // Accuracy is written even when the average falls back to 0.0.
                bidirectionalResult.AverageSpliceLossAccuracy = accuracy;
            }
        }
        #endregion

        #region MeasureCumulatedLoss
        internal static void MeasureCumulatedLoss(OlmBidirectionalMeasurement olmBidirectionalMeasurement)
        {
            if (olmBidirectionalMeasurement.LinkElements.Count == 0)
            {
                return;
            }

            // The distance is taken from the AB measurement; a NaN distance or one past the link
            // length returns before anything is changed.
            double distance = olmBidirectionalMeasurement.MeasurementAB.CumulatedLossDistance;
            double linkLength = olmBidirectionalMeasurement.LinkLength;

            if (double.IsNaN(distance))
            {
                return;
            }

            if (distance > linkLength)
            {
                return;
            }

            OlmMeasurement measureAB = olmBidirectionalMeasurement.MeasurementAB;
            OlmMeasurement measureBA = olmBidirectionalMeasurement.MeasurementBA;

            // Both directions' settings are saved so they can be restored after the temporary runs
            // below.
            bool allowShorterLinkAB = measureAB.CumulatedLossAllowShorterLink;
            bool allowShorterLinkBA = measureBA.CumulatedLossAllowShorterLink;

            double distanceAB = measureAB.CumulatedLossDistance;
            double distanceBA = measureBA.CumulatedLossDistance;

            // Shorter links are not allowed during the runs.
            measureAB.CumulatedLossAllowShorterLink = false;
            measureBA.CumulatedLossAllowShorterLink = false;

            measureAB.CumulatedLossDistance = distance;
            // The BA run measures at the mirrored point: with a link length of 20.0 and a distance
            // of 7.0, the BA distance is 13.0.
            measureBA.CumulatedLossDistance = linkLength - distance;

            // Both runs must finish before the link results below are read.
            OlmAnalysis.MeasureCumulatedLoss(measureAB);
            OlmAnalysis.MeasureCumulatedLoss(measureBA);

            List<double> wavelengths = LinkAnalysis.GetAnalysedWavelengths( olmBidirectionalMeasurement.LinkElements );

            foreach (double wavelength in wavelengths)
            {
                BidirectionalResult bidirectionalResult = GetBidirectionalResult(olmBidirectionalMeasurement, wavelength);
                // The result records the distance from A even when the loss ends up NaN.
                bidirectionalResult.CumulatedLossDistance = distance;

                LinkResult linkResultAB = OlmAnalysis.GetLinkResult( measureAB, wavelength );
                LinkResult linkResultBA = OlmAnalysis.GetLinkResult( measureBA, wavelength );

                // AB gives the loss from A up to the distance directly, and BA gives its total
                // loss minus the loss up to the mirrored point, which covers the same stretch: a
                // BA total of 6.0 and 4.5 up to 13.0 gives 1.5.
                double cumulatedLossAB = linkResultAB.CumulatedLoss;
                double cumulatedLossBA = linkResultBA.Loss - linkResultBA.CumulatedLoss;

                // A NaN sum means at least one side is missing; the available side is used with
                // its own accuracy, or NaN with Normal accuracy when both are missing.
                if ( double.IsNaN( cumulatedLossAB + cumulatedLossBA ) )
                {
                    if (double.IsNaN(cumulatedLossAB) && double.IsNaN(cumulatedLossBA))
                    {
                        bidirectionalResult.CumulatedLoss = double.NaN;
                        bidirectionalResult.CumulatedLossAccuracy = ValueAccuracy.Normal;
                    }
                    else if (!double.IsNaN(cumulatedLossBA))
                    {
                        bidirectionalResult.CumulatedLoss = cumulatedLossBA;
                        bidirectionalResult.CumulatedLossAccuracy = linkResultBA.CumulatedLossAccuracy;
                    }
                    else
                    {
                        bidirectionalResult.CumulatedLoss = cumulatedLossAB;
                        bidirectionalResult.CumulatedLossAccuracy = linkResultAB.CumulatedLossAccuracy;
                    }
                }
                else if (linkResultAB.CumulatedLossAccuracy == ValueAccuracy.Uncertain && linkResultBA.CumulatedLossAccuracy == ValueAccuracy.Uncertain)
                {
                    // When both sides are uncertain, they are combined through GetMinValue and the
                    // result is kept Uncertain.
                    bidirectionalResult.CumulatedLoss = BidirectionalAnalysis.GetMinValue(cumulatedLossAB, cumulatedLossBA);
                    bidirectionalResult.CumulatedLossAccuracy = ValueAccuracy.Uncertain;
                }
                else if (linkResultAB.CumulatedLossAccuracy == ValueAccuracy.Uncertain && linkResultBA.CumulatedLossAccuracy != ValueAccuracy.Uncertain)
                {
                    // When only one side is uncertain, the other side is used alone with its own
                    // accuracy.
                    bidirectionalResult.CumulatedLoss = cumulatedLossBA;
                    bidirectionalResult.CumulatedLossAccuracy = linkResultBA.CumulatedLossAccuracy;
                }
                else if (linkResultAB.CumulatedLossAccuracy != ValueAccuracy.Uncertain && linkResultBA.CumulatedLossAccuracy == ValueAccuracy.Uncertain)
                {
                    bidirectionalResult.CumulatedLoss = cumulatedLossAB;
                    bidirectionalResult.CumulatedLossAccuracy = linkResultAB.CumulatedLossAccuracy;
                }
                else
                {
                    // When both sides are certain, they are combined through GetMeanValue and the
                    // accuracy is Normal.
                    bidirectionalResult.CumulatedLoss = BidirectionalAnalysis.GetMeanValue(cumulatedLossAB, cumulatedLossBA);
                    bidirectionalResult.CumulatedLossAccuracy = ValueAccuracy.Normal;
                }
            }

            // Reset original state
            measureAB.CumulatedLossAllowShorterLink = allowShorterLinkAB;
            // Restoration happens once after every wavelength is done, and the early returns above
            // come before any setting was changed.
            measureBA.CumulatedLossAllowShorterLink = allowShorterLinkBA;

            measureAB.CumulatedLossDistance = distanceAB;
            measureBA.CumulatedLossDistance = distanceBA;
        }
        #endregion

    }
}
