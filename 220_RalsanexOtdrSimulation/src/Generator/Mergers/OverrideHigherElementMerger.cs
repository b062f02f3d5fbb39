using System;
using Ralsanex.Otdr.Complete;
using Ralsanex.Otdr.Simulation.Generator.Matchers;

namespace Ralsanex.Otdr.Simulation.Generator.Mergers
{
    /// <summary>
    /// Service in charge of merging elements in order to reduce block.
    /// </summary>
    internal class OverrideHigherElementMerger : IOpticalElementMerger
    {
        #region METHODS
        /// <summary>
        /// Merges a optical element together.
        /// </summary>
        /// <param name="opticalElement">Optical element to be merged together.</param>
        /// <param name="matcher">Value validator to check whether a minor optical element should be included.</param>
        /// <exception cref="ArgumentNullException">When the optical element is null.</exception>
        /// <exception cref="ArgumentNullException">When the matcher is null.</exception>
        /// <returns>A merged optical element.</returns>
        public OpticalElement Merge(OpticalElement opticalElement, IOpticalElementMatcher matcher)
        {
            ParametersSanitizing(opticalElement, matcher);
            // Only the name and length are copied at the start. Tags, events and port mappings
            // come from the sub-elements and the parent in later steps.
            OpticalElement mergedOpticalElement = new OpticalElement();
            mergedOpticalElement.Name = opticalElement.Name;
            mergedOpticalElement.Length = opticalElement.Length;
            mergedOpticalElement = MergeOpticalCompositeElement(opticalElement, matcher, mergedOpticalElement);
            return mergedOpticalElement;
        }
        #endregion
        #region HELPERS
        /// <summary>
        /// Merges a optical event where the optical element contains sub-element.
        /// </summary>
        /// <param name="opticalElement">Optical element to be merged together.</param>
        /// <param name="matcher">Value validator to check whether a minor optical element should be included.</param>
        /// <param name="mergedOpticalElement">Intermediary optical element to merge sub-element to.</param>
        /// <returns>A merged optical element.</returns>
        private OpticalElement MergeOpticalCompositeElement(OpticalElement opticalElement, IOpticalElementMatcher matcher, OpticalElement mergedOpticalElement)
        {
            // Builds the merged element from the parent and its matching children.
            OpticalElement.PhysicalEventCollection events;

            // Sub-elements are visited in order, and only those the matcher accepts are folded in.
            foreach (var subElement in opticalElement.Childs)
            {
                if (matcher.Match(subElement))
                {
                    OpticalElement innerSubElement = subElement;
                    // While the merged element has no events yet, a matching child replaces it
                    // outright. The child's event collection and port mappings are shared, not
                    // copied.
                    if (mergedOpticalElement.PhysicalEvents.Count < 1)
                    {
                        if (ShouldMergeLength(mergedOpticalElement, innerSubElement))
                        {
                            var tempMergedOpticalElement = new OpticalElement
                            {
                                Name = opticalElement.Name,
                                Length = innerSubElement.Length,
                                PhysicalEvents = innerSubElement.PhysicalEvents,
                                PortMappings = innerSubElement.PortMappings,
                                Tags = subElement.Tags
                            };

                            mergedOpticalElement = tempMergedOpticalElement;
                        }
                        else
                        {
                            var tempMergedOpticalElement = new OpticalElement();
                            tempMergedOpticalElement = new OpticalElement
                            {
                                Name = opticalElement.Name,
                                Length = mergedOpticalElement.Length,
                                PhysicalEvents = innerSubElement.PhysicalEvents,
                                PortMappings = innerSubElement.PortMappings,
                                Tags = subElement.Tags
                            };

                            mergedOpticalElement = tempMergedOpticalElement;
                        }
                    }
                    else
                    {
                        // Later children add only the events at new positions, and the first event
                        // at a position is kept. The collection being added to belongs to the
                        // first child that was taken, so that child is changed as well.
                        var eventToMerge = mergedOpticalElement.PhysicalEvents;
                        foreach (var subEvent in innerSubElement.PhysicalEvents)
                        {
                            bool foundEvent = false;
                            foreach (var eventToTest in mergedOpticalElement.PhysicalEvents)
                            {
                                if (subEvent.Position == eventToTest.Position)
                                {
                                    foundEvent = true;
                                }
                            }
                            if (!foundEvent)
                            {
                                eventToMerge.Add(subEvent);
                            }
                        }

                        var tempMergedOpticalElement = new OpticalElement
                        {
                            Name = opticalElement.Name,
                            Length = mergedOpticalElement.Length,
                            Tags = subElement.Tags,
                            PhysicalEvents = eventToMerge,
                            PortMappings = mergedOpticalElement.PortMappings
                        };

                        mergedOpticalElement = tempMergedOpticalElement;
                    }
                }
            }

            events = mergedOpticalElement.PhysicalEvents;
            // Parent events fill in the losses and reflectances that are missing at positions
            // already present, and parent events at new positions are appended.
            foreach (var innerEvent in opticalElement.PhysicalEvents)
            {
                bool eventFound = false;
                foreach (var mergedEvent in mergedOpticalElement.PhysicalEvents)
                {
                    if (innerEvent.Position == mergedEvent.Position)
                    {
                        eventFound = true;
                        if (!mergedEvent.Loss.HasValue)
                        {
                            mergedEvent.Loss = innerEvent.Loss;
                        }
                        if (!mergedEvent.Reflectance.HasValue)
                        {
                            mergedEvent.Reflectance = innerEvent.Reflectance;
                        }
                    }
                }

                // The collection is not changed while it is being iterated, because events is
                // added to only after the inner loop finishes.
                if (!eventFound)
                {
                    events.Add(innerEvent);
                }
            }

            // Port mappings always come from the parent. A missing length falls back to the parent
            // length, or 0 if the parent has none.
            if (mergedOpticalElement.Length.HasValue)
            {
                var tempOpticalElement = new OpticalElement();
                tempOpticalElement = new OpticalElement
                {
                    Name = opticalElement.Name,
                    Length = mergedOpticalElement.Length,
                    Tags = mergedOpticalElement.Tags,
                    PhysicalEvents = events,
                    PortMappings = opticalElement.PortMappings
                };
                mergedOpticalElement = tempOpticalElement;
            }
            else
            {
                var tempOpticalElement = new OpticalElement();
                tempOpticalElement = new OpticalElement
                {
                    Name = opticalElement.Name,
                    Length = (opticalElement.Length ?? 0.00),
                    Tags = mergedOpticalElement.Tags,
                    PhysicalEvents = events,
                    PortMappings = opticalElement.PortMappings
                };
                mergedOpticalElement = tempOpticalElement;
            }

            // Merging appends events out of order, so the list is sorted by position at the end.
            mergedOpticalElement.PhysicalEvents.Sort();

            return mergedOpticalElement;
        }
        
        /// <summary>
        /// Determines whether the lengths should be merged together.
        /// </summary>
        /// <param name="mergedOpticalElement">Resulting optical element.</param>
        /// <param name="newEvents">New elements to merge.</param>
        /// <returns>A value indicating whether the should be merged together.</returns>
        private bool ShouldMergeLength(OpticalElement mergedOpticalElement, OpticalElement newEvents)
        {
            if (newEvents.Length.HasValue)
            {
                // The coalescing here only applies to the merged element, because the child length
                // is known to have a value. For example, a child of 5 against a merged length of 3
                // returns true.
                return (newEvents.Length ?? 0.00) >= (mergedOpticalElement.Length ?? 0.00);
            }
            return false;
        }

        /// <summary>
        /// Checks the sanity of the parameters and checks for exceptions.
        /// </summary>
        /// <param name="opticalElement">Optical element to be merged.</param>
        /// <param name="matcher">Value validator to check whether a minor optical element should be included.</param>
        /// <exception cref="ArgumentNullException">When the optical element is null.</exception>
        /// <exception cref="ArgumentNullException">When the matcher is null.</exception>
        private void ParametersSanitizing(OpticalElement opticalElement, IOpticalElementMatcher matcher)
        {
            if (opticalElement == null)
            {
                throw new ArgumentNullException("opticalElement", "OPTICAL LINK GENERATOR: The optical element to be merge cannot be null.");
            }

            if (matcher == null)
            {
                throw new ArgumentNullException("matcher", "OPTICAL LINK GENERATOR: The matching method cannot null.");
            }
        }
        #endregion
    }
}
